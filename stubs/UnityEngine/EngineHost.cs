// Stand-in for the Unity engine: the runtime itself (scene table and loading, the frame loop, destruction,
// triggers, input feed, world reset), driven by the host program and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();   // creation order, assets included
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<WWW> downloads = new List<WWW>();
        internal static readonly HashSet<string> loadedBundles = new HashSet<string>();
        internal static bool building;

        class Scene { public string name, bundle; public Action build; }
        static readonly List<Scene> scenes = new List<Scene>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static Scene pendingLoad;
        static AsyncOperation pendingOperation;
        static Dictionary<(Collider, Collider), bool> overlaps = new Dictionary<(Collider, Collider), bool>(new PairComparer());

        public static event Action AfterUpdate;
        public static event Action Resetting;
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");

        // ---- scenes ----
        public static void RegisterScene(string name, Action build) { RegisterScene(name, build, null); }

        /// <summary>A scene carried by an asset bundle: Application.LoadLevel refuses it until that bundle is loaded.</summary>
        public static void RegisterScene(string name, Action build, string bundle)
        {
            scenes.RemoveAll(s => s.name == name);
            scenes.Add(new Scene { name = name, build = build, bundle = bundle });
        }

        /// <summary>Loads now: destroys what was not kept with DontDestroyOnLoad, builds the scene, then
        /// Awake/OnEnable on its active objects in creation order, then OnLevelWasLoaded(index) to every
        /// active script, the kept ones included.</summary>
        public static void LoadScene(string name)
        {
            Scene scene = scenes.Find(s => s.name == name);
            if (scene == null) { Debug.LogError("Scene '" + name + "' is not in the scene table"); return; }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.IsAsset && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            Application.loadedLevelName = name;
            Application.loadedLevel = scenes.IndexOf(scene);
            int first = objects.Count;
            building = true;
            try { scene.build(); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).ToArray())
            {
                if (go.destroyed || go.IsAsset || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (go.destroyed || !go.activeInHierarchy) break;
                    if (!c.destroyed) c.UpdateState(true);
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) b.Call("OnLevelWasLoaded", Application.loadedLevel);
        }

        /// <summary>Application.LoadLevel(Async): checked now, done at the end of the frame.</summary>
        internal static AsyncOperation RequestLoad(string name, int index, bool async)
        {
            Scene scene = name != null ? scenes.Find(s => s.name == name) : index >= 0 && index < scenes.Count ? scenes[index] : null;
            if (scene == null)
            {
                Debug.LogError("Level '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            if (scene.bundle != null && !loadedBundles.Contains(scene.bundle))
            {
                Debug.LogError("Level '" + scene.name + "' couldn't be loaded because its asset bundle '" + scene.bundle + "' is not loaded.");
                return null;
            }
            pendingLoad = scene;
            pendingOperation = async ? new AsyncOperation() : null;
            return pendingOperation;
        }

        // ---- frames ----
        /// <summary>One frame of dt real seconds: Start, Update, coroutines, AfterUpdate, LateUpdate, triggers,
        /// OnGUI, then the end of frame (Destroy, pending level load) and the input of this frame is cleared.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            Input.BeginFrame();
            foreach (WWW w in downloads.ToArray()) w.Tick();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.isOn && !b.started && !b.destroyed) { b.started = true; b.Call("Start"); }
            Each("Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.owner && c.Ready) c.Step(false);
            if (AfterUpdate != null)
            {
                try { AfterUpdate(); }
                catch (Exception e) { LogException(e, "AfterUpdate"); }
            }
            Each("LateUpdate");
            CheckTriggers();
            GUI.labels.Clear();
            Gizmos.drawn.Clear();
            Each("OnGUI");
            Each("OnDrawGizmos");
            EndOfFrame();
            Input.EndFrame();
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.isOn && b.started && !b.destroyed) b.Call(method);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 30.0);
            for (int i = 0; i < frames; i++) Step(1f / 30f);
        }

        static void EndOfFrame()
        {
            for (int i = 0; i < pendingDestroy.Count; i++)
                if (!pendingDestroy[i].destroyed) DestroyNow(pendingDestroy[i]);
            pendingDestroy.Clear();
            if (pendingLoad == null) return;
            AsyncOperation op = pendingOperation;
            string name = pendingLoad.name;
            pendingLoad = null;
            pendingOperation = null;
            LoadScene(name);
            if (op != null) op.isDone = true;
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        /// <summary>The app closes: OnApplicationQuit to every live script, as Unity sends it.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.awoken && !b.destroyed) b.Call("OnApplicationQuit");
        }

        // ---- destruction ----
        internal static void QueueDestroy(Object o) { pendingDestroy.Add(o); }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Transform) { Debug.LogError("Can't destroy Transform component of '" + o.name + "'."); return; }
            if (o is Component)
            {
                Component c = (Component)o;
                c.BeforeDestroy();
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
                return;
            }
            GameObject go = o as GameObject;
            if (go == null) { o.destroyed = true; return; }
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            foreach (GameObject g in tree)
                foreach (Component c in g.components.ToArray()) if (!c.destroyed) c.BeforeDestroy();
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component c in g.components) { c.destroyed = true; if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c); }
                objects.Remove(g);
            }
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
        }

        // ---- triggers ----
        class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) a, (Collider, Collider) b) { return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2); }
            public int GetHashCode((Collider, Collider) p) { return p.Item1.GetHashCode() * 31 + p.Item2.GetHashCode(); }
        }

        /// <summary>Enter/exit when a trigger's bounds start/stop overlapping another collider and one of the two
        /// has a Rigidbody; sent to the scripts of both objects.</summary>
        static void CheckTriggers()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject go in objects)
                if (!go.IsAsset && go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is Collider && ((Collider)c).enabled) all.Add((Collider)c);
            Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>(new PairComparer());
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject) continue;
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra == rb) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    var key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                    now[key] = true;
                }
            Dictionary<(Collider, Collider), bool> before = overlaps;
            overlaps = now;
            foreach (var pair in now.Keys)
                if (!before.ContainsKey(pair)) SendPair(pair.Item1, pair.Item2, "OnTriggerEnter");
            foreach (var pair in before.Keys)
                if (!now.ContainsKey(pair) && Alive(pair.Item1) && Alive(pair.Item2)) SendPair(pair.Item1, pair.Item2, "OnTriggerExit");
        }

        // As in Unity, a collider disabled, deactivated or destroyed while overlapping gets no exit.
        static bool Alive(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

        static void SendPair(Collider a, Collider b, string message)
        {
            Send(a.gameObject, message, b);
            if (a && b) Send(b.gameObject, message, a);
        }

        static void Send(GameObject go, string message, Collider other)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (go.destroyed) return;
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.awoken && !b.destroyed) b.Call(message, other);
            }
        }

        // ---- assets, finding ----
        /// <summary>Marks go (and all under it) as a prefab: outside every scene, never awoken, not found by Find,
        /// kept through scene loads; Instantiate makes live scene copies of it.</summary>
        public static GameObject MakeAsset(GameObject go) { go.isAsset = true; return go; }

        /// <summary>Live scene objects (assets excluded), inactive ones included, in creation order.</summary>
        public static List<GameObject> AllObjects { get { return objects.Where(g => !g.destroyed && !g.IsAsset).ToList(); } }

        /// <summary>GameObject.Find's rule: a name, or a path "A/B/C" matched at the end of the hierarchy path.</summary>
        public static GameObject FindPath(string path, bool includeInactive)
        {
            return FindPaths(path, includeInactive).FirstOrDefault();
        }

        /// <summary>Every object that FindPath's rule matches, in creation order.</summary>
        public static List<GameObject> FindPaths(string path, bool includeInactive)
        {
            List<GameObject> found = new List<GameObject>();
            if (string.IsNullOrEmpty(path)) return found;
            string[] parts = path.Split('/');
            foreach (GameObject go in objects)
            {
                if (go.destroyed || go.IsAsset || !includeInactive && !go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                for (; i >= 0 && t != null && t.name == parts[i]; i--) t = t.parent;
                if (i < 0) found.Add(go);
            }
            return found;
        }

        // ---- input, screen ----
        /// <summary>The single finger, from the next frame on (Ended/Canceled: removed after that frame). The finger
        /// also drives mouse button 0 and the mouse position, as on a phone.</summary>
        public static void Touch(float x, float y, TouchPhase phase) { Input.Queue(x, y, phase, true, false); }

        /// <summary>down: button 0 goes down in the next frame; up: released in the next frame.</summary>
        public static void Mouse(float x, float y, bool down) { Input.Queue(x, y, TouchPhase.Began, false, down); }

        /// <summary>Key down for the next frame only.</summary>
        public static void Key(KeyCode key) { Input.QueueKey(key); }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        // ---- reset ----
        /// <summary>Destroys everything (kept objects and assets too) without callbacks; clears input, time, GUI
        /// records, pending loads and loaded bundles; fires Resetting. The scene table is kept.</summary>
        public static void ResetWorld()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            downloads.Clear();
            loadedBundles.Clear();
            pendingDestroy.Clear();
            pendingLoad = null;
            pendingOperation = null;
            overlaps.Clear();
            building = false;
            Input.Reset();
            Time.Reset();
            SetScreen(1280, 720);
            GUI.labels.Clear();
            Gizmos.drawn.Clear();
            Resources.Clear();
            Application.loadedLevelName = "";
            Application.loadedLevel = -1;
            if (Resetting != null) Resetting();
        }

        internal static void LogException(Exception e, string where)
        {
            string at = e.StackTrace == null ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + where + ")" + at);
        }
    }
}
