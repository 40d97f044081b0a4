// Stand-in for UnityEngine.Object: naming, Unity's null rules on destroyed objects, Destroy, Instantiate, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value; } }
        public int GetInstanceID() { return id; }
        /// <summary>
        /// Gives the bare type name, so a GameObject prints as "Cube (GameObject)"; Unity prints
        /// the namespace-qualified type, "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && IsNull(this)); }
        public override int GetHashCode() { return id; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineHost.QueueDestroy(obj, Time.time + t); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) EngineHost.DestroyNow(obj); }
        public static void DestroyImmediate(Object obj, bool allowAssets) { DestroyImmediate(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type t)
        {
            var r = new List<Object>();
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (!go || !go.activeInHierarchy) continue;
                if (t.IsInstanceOfType(go)) r.Add(go);
                foreach (Component c in go.components) if (t.IsInstanceOfType(c)) r.Add(c);
            }
            return r.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, position, rotation); }
        public static Object Instantiate(Object original) { return Clone(original, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, position, rotation); }

        static Object Clone(Object original, Transform parent, Vector3? pos = null, Quaternion? rot = null)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object o = (Object)original.MemberwiseClone();
                o.m_name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (pos.HasValue) { copy.transform.position = pos.Value; copy.transform.rotation = rot.Value; }
            if (parent == null || !parent.gameObject.asset) copy.Register();
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true);
            map[src] = go;
            go.activeSelf0 = src.activeSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = n;
                go.Attach(n);
                if (c is Behaviour b) ((Behaviour)n).enabled0 = b.enabled;
            }
            foreach (Transform ch in st.children) CopyTree(ch.gameObject, map).transform.SetParent(t, false);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] CopiedFields(Type t)
        {
            if (fieldCache.TryGetValue(t, out var fs)) return fs;
            var l = new List<FieldInfo>();
            for (Type x = t; x != typeof(MonoBehaviour) && x != typeof(Behaviour) && x != typeof(Component); x = x.BaseType)
                foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || x.Assembly == typeof(Object).Assembly))
                        l.Add(f);
            return fieldCache[t] = l.ToArray();
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in CopiedFields(from.GetType()))
            {
                object v = f.GetValue(from);
                // Only nulls, strings, value types, engine objects, arrays and lists are copied. A
                // field holding any other object, such as an instance of a [Serializable] class,
                // keeps what the new component's constructor gave it, where Unity deep-copies
                // serializable class fields.
                if (v == null || v is string || v.GetType().IsValueType || v is Object || v is Array || v is IList)
                    f.SetValue(to, Remap(v, map));
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a)
            {
                var c = (Array)a.Clone();
                for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
                return c;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var c = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) c.Add(Remap(e, map));
                return c;
            }
            return v;
        }
    }
}
