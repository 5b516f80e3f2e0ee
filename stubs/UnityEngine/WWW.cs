// Stand-in for the Unity engine: WWW (a real download: file:// read from disk, http(s):// through HttpClient;
// a file "arrives" over four frames so progress can be seen) and AssetBundle (placeholder: loading it lets
// Application.LoadLevel load the scenes EngineHost registered with that bundle's name).
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Unity detects a clash from the bundle's own contents; this stub compares only the URL's file
    /// name without its extension.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> download;   // http(s)
        byte[] data;
        string failure;
        long received, total;
        float fileProgress;
        AssetBundle bundle;

        public string url { get; private set; }
        public bool isDone { get; private set; }
        public string error { get { return isDone ? failure : null; } }

        public float progress
        {
            get
            {
                if (isDone) return 1f;
                if (download == null) return fileProgress;
                long t = Interlocked.Read(ref total);
                return t > 0 ? Math.Min(0.99f, Interlocked.Read(ref received) / (float)t) : 0f;
            }
        }

        public WWW(string url)
        {
            this.url = url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) failure = "Unsupported URL: " + url;
            else if (uri.IsFile)
            {
                try { data = File.ReadAllBytes(uri.LocalPath); }
                catch (Exception) { failure = "Couldn't open file " + uri.LocalPath; }
            }
            else if (uri.Scheme == "http" || uri.Scheme == "https") download = Fetch(uri);
            else failure = "Unsupported URL: " + url;
            EngineHost.downloads.Add(this);
        }

        async Task<byte[]> Fetch(Uri uri)
        {
            using (HttpResponseMessage response = await http.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                Interlocked.Exchange(ref total, response.Content.Headers.ContentLength ?? 0);
                using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                using (MemoryStream memory = new MemoryStream())
                {
                    byte[] buffer = new byte[16384];
                    int n;
                    while ((n = await stream.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false)) > 0)
                    {
                        memory.Write(buffer, 0, n);
                        Interlocked.Add(ref received, n);
                    }
                    return memory.ToArray();
                }
            }
        }

        /// <summary>Once a frame, before the scripts' Update.</summary>
        internal void Tick()
        {
            if (download != null)
            {
                if (!download.IsCompleted) return;
                if (download.IsFaulted) failure = download.Exception.GetBaseException().Message;
                else data = download.Result;
            }
            else if (failure == null && (fileProgress += 0.25f) < 1f) return;
            isDone = true;
            EngineHost.downloads.Remove(this);
        }

        /// <summary>The downloaded bundle; null (with an error logged) while one of the same name is loaded.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (!isDone || failure != null) return null;
                if (bundle != null) return bundle;
                string name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath);
                if (EngineHost.loadedBundles.Contains(name))
                {
                    Debug.LogError("The AssetBundle '" + url + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
                EngineHost.loadedBundles.Add(name);
                return bundle = new AssetBundle(name);
            }
        }
    }

    /// <summary>
    /// In this stub an AssetBundle holds only its name; Unity's AssetBundle also loads and unloads
    /// the assets it carries.
    /// </summary>
    public class AssetBundle : Object
    {
        internal AssetBundle(string name) { this.name = name; }
    }
}
