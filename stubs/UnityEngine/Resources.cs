// Stand-in for the Unity engine: Resources.Load over placeholder files under EngineHost.ResourcesRoot
// (<path>.<any extension>): a ".prefab" placeholder (lines "tag=<RootTag>", "child=<ChildName>",
// optionally "scale=<root scale>") loads as a
// blank model asset: a root with that tag and a child holding an Animator and a MeshRenderer; an audio file
// an AudioClip; any other file nothing. The same asset object is returned each time for a path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static Object Load(string path)
        {
            Object asset;
            if (cache.TryGetValue(path, out asset) && asset) return asset;
            string dir = Path.Combine(EngineHost.ResourcesRoot, Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir))
            {
                if (Path.GetFileNameWithoutExtension(file) != name) continue;
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext == ".prefab") asset = LoadPrefab(name, File.ReadAllLines(file));
                else if (ext == ".wav" || ext == ".ogg" || ext == ".mp3") asset = LoadClip(name, File.ReadAllBytes(file));
                else continue;
                return cache[path] = asset;
            }
            return null;
        }

        static GameObject LoadPrefab(string name, string[] lines)
        {
            GameObject root = EngineHost.MakeAsset(new GameObject(name));
            foreach (string line in lines)
            {
                string[] kv = line.Split(new[] { '=' }, 2);
                if (kv.Length < 2) continue;
                string key = kv[0].Trim(), value = kv[1].Trim();
                if (key == "tag") root.tag = value;
                if (key == "scale") root.transform.localScale = Vector3.one * float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                if (key != "child") continue;
                GameObject child = new GameObject(value);
                child.transform.SetParent(root.transform, false);
                child.AddComponent<Animator>();
                child.AddComponent<MeshRenderer>();
            }
            return root;
        }

        /// <summary>A clip as long as a WAV file's data says (placeholders of other formats: one second).</summary>
        static AudioClip LoadClip(string name, byte[] data)
        {
            int rate = 44100, channels = 1, samples = rate;
            if (data.Length >= 44 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF")
            {
                channels = BitConverter.ToInt16(data, 22);
                rate = BitConverter.ToInt32(data, 24);
                int bytesPerFrame = Math.Max(1, (int)BitConverter.ToInt16(data, 32));
                samples = (data.Length - 44) / bytesPerFrame;
            }
            return AudioClip.Create(name, samples, channels, rate, false);
        }

        internal static void Clear() { cache.Clear(); }
    }
}
