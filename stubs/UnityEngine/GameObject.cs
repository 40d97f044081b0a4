// Stand-in for UnityEngine.GameObject: the node of the hierarchy, its components, active state and messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf0 = true, asset, keep;
        public int layer;
        /// <summary>
        /// Any string can be set here; Unity throws when a tag that is not defined in the project
        /// is assigned.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        internal GameObject(string name, bool asAsset)
        {
            this.name = name;
            asset = asAsset;
            transform = new Transform();
            Attach(transform);
            if (!asset) EngineHost.objects.Add(this);
        }
        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelf0; } }
        public bool activeInHierarchy { get { return activeSelf0 && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeSelf0 == value) return;
            bool was = activeInHierarchy;
            activeSelf0 = value;
            if (!asset && was != activeInHierarchy) EngineHost.ActiveChanged(this, !was);
        }

        internal void Register()
        {
            foreach (GameObject g in Tree(true).ToArray()) { g.asset = false; EngineHost.objects.Add(g); }
            if (activeInHierarchy) EngineHost.ActiveChanged(this, true);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            var c = (Component)Activator.CreateInstance(t, true);
            Attach(c);
            if (!asset) EngineHost.Added(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type t) { return components.Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToArray(); }

        internal IEnumerable<GameObject> Tree(bool inactive)
        {
            if (!inactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform ch in transform.children.ToArray())
                foreach (GameObject g in ch.gameObject.Tree(inactive)) yield return g;
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Tree(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
        }
        public Component[] GetComponentsInChildren(Type t, bool includeInactive = false)
        {
            return Tree(includeInactive).SelectMany(g => g.GetComponents(t)).ToArray();
        }
        /// <summary>
        /// Inactive parents are searched too; Unity's form without arguments skips components on
        /// inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform p = transform; p != null; p = p.parent)
            {
                T c = p.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool got = false;
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                foreach (MethodInfo m in Receivers(c.GetType(), methodName))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
                    object arg = value ?? (ps.Length == 1 && ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
                    EngineHost.Call(c, m, ps.Length == 0 ? null : new[] { arg });
                    got = true;
                    break;
                }
            }
            if (!got && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        static readonly Dictionary<(Type, string), MethodInfo[]> receivers = new Dictionary<(Type, string), MethodInfo[]>();
        internal static MethodInfo[] Receivers(Type t, string name)
        {
            if (receivers.TryGetValue((t, name), out var ms)) return ms;
            var l = new List<MethodInfo>();
            for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
                l.AddRange(x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
            return receivers[(t, name)] = l.ToArray();
        }

        public static GameObject Find(string name)
        {
            string[] path = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (go.name != path[0] || !go.activeInHierarchy || name.StartsWith("/") && go.transform.parent != null) continue;
                Transform t = path.Length == 1 ? go.transform : go.transform.Find(path[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return EngineHost.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
    }
}
