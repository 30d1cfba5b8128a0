// Stand-in for the Unity engine: GameObject (components, active state, tags and layers, messages, Find).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_keep;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Host.s_objects.Add(this);
            Host.s_owner = this;
            m_components.Add(new Transform());
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return (Transform)m_components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is accepted; Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is taken as a tag, and null becomes Untagged; Unity throws for a tag not
        /// defined in the Tag Manager.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value ?? "Untagged"; } }
        public bool CompareTag(string t) { return m_tag == t; }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_parent)
                    if (!t.gameObject.m_activeSelf) return false;
                return true;
            }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (was != activeInHierarchy) Host.ActiveChanged(this, !was);
        }

        // ---- components ----
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            Host.s_owner = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { Host.s_owner = null; Debug.LogException(e.InnerException); return null; }
            c.m_go = this;
            m_components.Add(c);
            if (c is MonoBehaviour mb) Host.Added(mb);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (Alive(c) && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return GetComponent(typeof(T)) is T r ? r : default(T); }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (Alive(c) && c.GetType().Name == type) return c;
            return null;
        }
        public Component[] GetComponents(Type type) { return Collect(type, false, false, false); }
        public T[] GetComponents<T>() { return (T[])CollectArr(typeof(T), false, false, false); }
        public Component GetComponentInChildren(Type type) { return First(Collect(type, true, false, false)); }
        public Component GetComponentInChildren(Type type, bool includeInactive) { return First(Collect(type, true, false, includeInactive)); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentInChildren(typeof(T), includeInactive) is T r ? r : default(T); }
        public Component[] GetComponentsInChildren(Type type) { return Collect(type, true, false, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return Collect(type, true, false, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return (T[])CollectArr(typeof(T), true, false, includeInactive); }
        public Component GetComponentInParent(Type type) { return First(Collect(type, false, true, false)); }
        public T GetComponentInParent<T>() { return GetComponentInParent(typeof(T)) is T r ? r : default(T); }
        public Component[] GetComponentsInParent(Type type, bool includeInactive = false) { return Collect(type, false, true, includeInactive); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return (T[])CollectArr(typeof(T), false, true, includeInactive); }

        static Component First(Array a) { return a.Length > 0 ? (Component)a.GetValue(0) : null; }

        // Self first, then the children depth-first (or the parents upwards); the array's element type is the asked type.
        internal Array CollectArr(Type type, bool children, bool parents, bool includeInactive)
        {
            List<object> found = new List<object>();
            if (children) Walk(this, type, includeInactive, found);
            else
                for (GameObject g = this; g != null; g = parents && g.transform.m_parent != null ? g.transform.m_parent.gameObject : null)
                    if (!parents || includeInactive || g.activeInHierarchy) AddOf(g, type, found);
            Array arr = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
            return arr;
        }
        Component[] Collect(Type type, bool children, bool parents, bool includeInactive)
        {
            Array a = CollectArr(type, children, parents, includeInactive);
            if (a is Component[] cs) return cs;
            Component[] r = new Component[a.Length];
            Array.Copy(a, r, a.Length);
            return r;
        }
        static void AddOf(GameObject g, Type type, List<object> found)
        {
            foreach (Component c in g.m_components)
                if (Alive(c) && type.IsInstanceOfType(c)) found.Add(c);
        }
        static void Walk(GameObject g, Type type, bool includeInactive, List<object> found)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            AddOf(g, type, found);
            foreach (Transform c in g.transform.m_children.ToArray()) Walk(c.gameObject, type, includeInactive, found);
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Host.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool got = false;
            foreach (Component t in Collect(typeof(Transform), true, false, false))
                got |= Host.Send(t.gameObject, methodName, parameter);
            if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool got = false;
            for (Transform t = transform; t != null; t = t.m_parent) got |= Host.Send(t.gameObject, methodName, value);
            if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }

        // ---- finding ----
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in Host.s_objects)
            {
                if (!Alive(go) || go.name != parts[0] || !go.activeInHierarchy) continue;
                if (rooted && go.transform.m_parent != null) continue;
                if (parts.Length == 1) return go;
                Transform t = go.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object carries gives an empty array here, while Unity throws when the
            // tag is not defined.
            return Host.s_objects.FindAll(go => Alive(go) && go.m_tag == tag && go.activeInHierarchy).ToArray();
        }

        // Deep copy of the tree; component fields are copied by reflection with references inside the tree remapped.
        internal override Object CloneObject(Dictionary<Object, Object> map, bool root)
        {
            map = new Dictionary<Object, Object>();
            GameObject copy = Host.CloneTree(this, null, map);
            copy.name = name + "(Clone)";
            Host.CopyFields(map);
            if (copy.activeInHierarchy) Host.ActiveChanged(copy, true);
            return copy;
        }
    }
}
