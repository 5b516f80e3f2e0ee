// Stand-in for the Unity engine: Object (a destroyed object equals null), Instantiate (deep copy of a
// hierarchy, references into it pointing at the copies), Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal bool destroyed;
        int id = ++lastId;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o == null ? IsNull(this) : o is Object && this == (Object)o; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // ---- Destroy ----
        public static void Destroy(Object obj) { if (!IsNull(obj)) EngineHost.QueueDestroy(obj); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) EngineHost.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        /// <summary>The first component of that type on a live, active scene object (in creation order), or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineHost.objects)
            {
                if (go.destroyed || go.IsAsset || !go.activeInHierarchy) continue;
                T found = go.GetComponent<T>();
                if (!IsNull(found)) return found;
            }
            return null;
        }

        // ---- Instantiate ----
        public static Object Instantiate(Object original) { return Clone(original, null, null); }
        /// <summary>
        /// No overload takes a parent Transform here, unlike Unity's Instantiate.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

        static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
            // A non-GameObject original is copied shallowly here, so its lists, arrays and nested
            // objects stay shared with the original; Unity's Instantiate of a ScriptableObject,
            // for example, copies its serialized fields in depth.
            if (source == null) return original.CloneAsset();
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyHierarchy(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetLocal(position ?? source.transform.position, rotation ?? source.transform.rotation, source.transform.localScale);
            copy.SetActive(source.activeSelf);  // awakes it, as Unity does when the copy enters the scene
            return map[original];
        }

        /// <summary>Copy of a non-GameObject asset (a material, a clip...): a shallow copy.</summary>
        internal virtual Object CloneAsset() { Object o = (Object)MemberwiseClone(); o.id = ++lastId; o.name = name + "(Clone)"; return o; }

        static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = GameObject.CreateInactive(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            Transform t = source.transform;
            copy.transform.SetLocal(t.localPosition, t.localRotation, t.localScale);
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = copy.AddComponentRaw(c.GetType());
            foreach (Transform child in t.children)
            {
                GameObject childCopy = CopyHierarchy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.SetActiveRaw(child.gameObject.activeSelf);
            }
            return copy;
        }

        static readonly Assembly StubAssembly = typeof(Object).Assembly;
        static readonly HashSet<Type> EngineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

        /// <summary>Copies what Unity's serializer would: a game script's public and [SerializeField] fields (the
        /// stand-ins' own components: every field), references into the copied hierarchy mapped to the copies.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour) ((Behaviour)to).enabledRaw = ((Behaviour)from).enabledRaw;
            for (Type type = from.GetType(); !EngineBases.Contains(type); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool copyAll = type.Assembly == StubAssembly;
                    if (copyAll ? f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly : !IsSerialized(f)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, copyAll, 0));
                }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
        }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t != typeof(string)
                && !t.IsArray && !t.IsGenericType && (IsUserSerializable(t) || t.Assembly == StubAssembly);
        }

        /// <summary>As Unity's serializer: the parameterless constructor if there is one, else a blank instance.</summary>
        static object New(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
        }

        static bool IsUserSerializable(Type t) { return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"); }

        static object CopyValue(object value, Dictionary<Object, Object> map, bool copyAll, int depth)
        {
            if (value == null || depth > 7) return value;
            if (value is Object)
            {
                Object mapped;
                return map.TryGetValue((Object)value, out mapped) ? mapped : value;
            }
            Type t = value.GetType();
            if (t.IsArray)
            {
                Array a = (Array)((Array)value).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map, copyAll, depth + 1), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) list.Add(CopyValue(item, map, copyAll, depth + 1));
                return list;
            }
            if (IsSerializableClass(t))
            {
                object copy = New(t);
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, CopyValue(f.GetValue(value), map, copyAll, depth + 1));
                return copy;
            }
            // Any other reference value, such as a Dictionary, ends up in the copy as the very
            // same object. Unity does not serialize dictionaries, so in Unity the copy keeps
            // whatever value its own field initializer gave.
            return value;
        }

        /// <summary>Unity's serializer defaults for a new script: null strings "", null lists and arrays empty,
        /// null [Serializable] class fields a new instance (recursively).</summary>
        internal static void ApplySerializedDefaults(object target, Type stopAt, int depth)
        {
            if (depth > 7) return;
            for (Type type = target.GetType(); type != stopAt && type != null && type != typeof(object); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f) || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (IsSerializableClass(ft) && IsUserSerializable(ft))
                    {
                        object value = New(ft);
                        ApplySerializedDefaults(value, typeof(object), depth + 1);
                        f.SetValue(target, value);
                    }
                }
        }
    }
}
