// Stand-in for the Unity engine: GameObject (active state, tag, layer, components, Find by name or path).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfRaw = true, isAsset, keepOnLoad;
        readonly Transform myTransform;

        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool active)
        {
            this.name = name;
            activeSelfRaw = active;
            myTransform = new Transform();
            AddRaw(myTransform);
            EngineHost.Register(this);
        }

        internal static GameObject CreateInactive(string name) { return new GameObject(name, false); }

        public Transform transform { get { return myTransform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any layer value is stored as given here, whereas Unity logs an error for a layer outside
        /// 0 to 31.
        /// </summary>
        public int layer { get; set; }

        /// <summary>An asset (prefab): given to EngineHost.MakeAsset, or under one.</summary>
        internal bool IsAsset { get { for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.isAsset) return true; return false; } }

        // ---- active state ----
        public bool activeSelf { get { return activeSelfRaw; } }
        public bool activeInHierarchy { get { return activeSelfRaw && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeSelfRaw == value) return;
            activeSelfRaw = value;
            UpdateState();
        }
        internal void SetActiveRaw(bool value) { activeSelfRaw = value; }

        /// <summary>Awake/OnEnable/OnDisable for this subtree after its active state may have changed.</summary>
        internal void UpdateState()
        {
            if (EngineHost.building || destroyed || IsAsset) return;
            bool on = activeInHierarchy;
            foreach (Component c in components.ToArray())
            {
                if (destroyed) return;
                if (!c.destroyed) c.UpdateState(on);
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.UpdateState();
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = AddComponentRaw(type);
            if (c is MonoBehaviour) ApplySerializedDefaults(c, typeof(MonoBehaviour), 0);
            c.Added();
            if (!EngineHost.building && !destroyed && !IsAsset) c.UpdateState(activeInHierarchy);
            return c;
        }

        internal Component AddComponentRaw(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            AddRaw(c);
            return c;
        }

        void AddRaw(Component c)
        {
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour) EngineHost.behaviours.Add((MonoBehaviour)c);
        }

        public T GetComponent<T>() { foreach (Component c in components) if (c is T && !c.destroyed) return (T)(object)c; return default(T); }
        public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }

        public T[] GetComponents<T>() { List<T> list = new List<T>(); foreach (Component c in components) if (c is T && !c.destroyed) list.Add((T)(object)c); return list.ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(list, includeInactive);
            return list.Count > 0 ? list[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { List<T> list = new List<T>(); Collect(list, includeInactive); return list.ToArray(); }

        /// <summary>Self first, then children depth first; inactive objects skipped unless asked for.</summary>
        void Collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components) if (c is T && !c.destroyed) list.Add((T)(object)c);
            foreach (Transform child in transform.children) child.gameObject.Collect(list, includeInactive);
        }

        // ---- finding ----
        /// <summary>An active scene object by name, or by a path "A/B/C" matched at the end of its hierarchy path
        /// (a leading '/' anchors it at the root).</summary>
        public static GameObject Find(string name) { return EngineHost.FindPath(name, false); }

        /// <summary>
        /// A tag that was never defined just yields an empty array in this stub, whereas Unity
        /// throws an exception for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in EngineHost.AllObjects) if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }
    }
}
