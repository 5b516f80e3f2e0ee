// Stand-in for the Unity engine: Component and Behaviour (enabled).
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

        /// <summary>Just added (before any Awake): components that bring another one with them add it here.</summary>
        internal virtual void Added() { }

        /// <summary>Called when the object's active state may have changed; the first time it is active: awake.</summary>
        internal virtual void UpdateState(bool objectActive)
        {
            if (objectActive && !awoken) { awoken = true; EngineAwake(); }
        }

        /// <summary>What an engine component does when its object first becomes active (play on awake...).</summary>
        internal virtual void EngineAwake() { }

        /// <summary>Before the component is destroyed (OnDisable/OnDestroy for scripts).</summary>
        internal virtual void BeforeDestroy() { }
    }

    public class Behaviour : Component
    {
        internal bool enabledRaw = true;

        public bool enabled
        {
            get { return enabledRaw; }
            set
            {
                if (enabledRaw == value) return;
                enabledRaw = value;
                if (!EngineHost.building && !destroyed && !owner.IsAsset) UpdateState(owner.activeInHierarchy);
            }
        }
    }
}
