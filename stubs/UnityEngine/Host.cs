// Stand-in for the Unity engine: Host, the one entry Unity lacks; it registers scenes and runs frames (the player loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class InvokeEntry { public MonoBehaviour owner; public string method; public float due, rate; }

        internal static GameObject s_owner;
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        internal static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        internal static readonly List<string> s_sceneOrder = new List<string>();
        internal static string s_pendingScene;
        internal static bool s_pendingAdditive;
        internal static AsyncOperation s_pendingOp;
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

        /// <summary>Set by Application.Quit; the host stops running frames when it sees it.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Run at the start of each frame, before the scripts.</summary>
        public static Action FrameHook;

        /// <summary>Registers the builder of a scene name: it creates the scene's root objects and their components.</summary>
        public static void RegisterScene(string name, Action build)
        {
            if (!s_scenes.ContainsKey(name)) s_sceneOrder.Add(name);
            s_scenes[name] = build;
        }

        internal static readonly Dictionary<string, Action<GameObject>> s_prefabs = new Dictionary<string, Action<GameObject>>();

        /// <summary>Registers a prefab under its Resources path (missing art: build gives the blank root its parts and components).</summary>
        public static void RegisterPrefab(string path, Action<GameObject> build) { s_prefabs[path] = build; }

        // The asset Resources.Load hands out: built inactive so its components never wake, and kept out of the scene.
        internal static GameObject LoadPrefab(string path)
        {
            Action<GameObject> build;
            if (path == null || !s_prefabs.TryGetValue(path, out build)) return null;
            // Each call builds a new object, so two loads of one path give two different objects;
            // Unity hands back the same loaded asset.
            GameObject go = new GameObject(System.IO.Path.GetFileName(path));
            go.m_activeSelf = false;
            build(go);
            go.m_activeSelf = true;
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                s_objects.Remove(t.gameObject);
                s_behaviours.RemoveAll(mb => mb.m_go == t.gameObject);
            }
            return go;
        }

        /// <summary>The key is down during the next frame and released in the frame after.</summary>
        public static void PressKey(KeyCode key) { Input.s_down = key; }

        /// <summary>The scene's root objects (active or not).</summary>
        public static GameObject[] Roots() { return s_objects.FindAll(go => Object.Alive(go) && go.transform.m_parent == null).ToArray(); }

        /// <summary>Loads the scene now (destroying what is not kept) instead of at the next frame.</summary>
        public static void LoadFirstScene(string name)
        {
            RequestLoad(name, false);
            DoPendingLoad();
        }

        /// <summary>One frame: scene load, FixedUpdate, triggers, Start, Update, Invoke, coroutines, LateUpdate, end of frame, destroys, then time advances.</summary>
        public static void Frame()
        {
            FrameHook?.Invoke();
            DoPendingLoad();
            // FixedUpdate runs exactly once per frame here; Unity runs it as many times as whole
            // fixed timesteps fit into the elapsed time, possibly zero.
            foreach (MonoBehaviour mb in Live()) if (mb.m_started) Call(mb, "FixedUpdate");
            Physics.Triggers();
            StepCoroutines(1);
            foreach (MonoBehaviour mb in Live())
                if (!mb.m_started && mb.m_awoken)
                {
                    mb.m_started = true;
                    object r = Call(mb, "Start");
                    if (r is IEnumerator e && mb.isActiveAndEnabled) mb.StartCoroutine(e);
                }
            foreach (MonoBehaviour mb in Live()) if (mb.m_started) Call(mb, "Update");
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(e) || e.due > Time.time + 1E-05f) continue;
                if (e.rate > 0f) e.due += e.rate; else s_invokes.Remove(e);
                if (!Object.Alive(e.owner)) { s_invokes.Remove(e); continue; }
                MethodInfo m = FindMethod(e.owner.GetType(), e.method, false);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                else InvokeMethod(e.owner, m, null);
            }
            StepCoroutines(0);
            foreach (MonoBehaviour mb in Live()) if (mb.m_started) Call(mb, "LateUpdate");
            foreach (GameObject go in s_objects.ToArray())
                if (Object.Alive(go) && go.activeInHierarchy)
                    foreach (Component c in go.m_components.ToArray())
                        if (!(c is MonoBehaviour) && Object.Alive(c)) c.EngineUpdate();
            StepCoroutines(2);
            Input.s_up = Input.s_down;
            Input.s_down = KeyCode.None;
            foreach (KeyValuePair<Object, float> d in s_destroyQueue.ToArray())
                if (d.Value <= Time.time + 1E-05f) { s_destroyQueue.Remove(d); DestroyNow(d.Key); }
            Time.Advance();
        }

        /// <summary>Runs frames until done() or until maxSeconds of simulated (unscaled) time have passed; returns done().
        /// The simulated clock is kept from running ahead of the wall clock, so replies from other threads have their time.</summary>
        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            float start = Time.realtimeSinceStartup;
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                if (Time.realtimeSinceStartup - start >= maxSeconds) return done();
                Frame();
                double ahead = (Time.realtimeSinceStartup - start) - sw.Elapsed.TotalSeconds;
                if (ahead > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(ahead));
            }
            return true;
        }

        /// <summary>Destroys everything (kept objects too) and clears scene registrations, time, queues and settings.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray())
                if (Object.Alive(go) && go.transform.m_parent == null) DestroyNow(go);
            s_objects.Clear(); s_behaviours.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroyQueue.Clear();
            s_scenes.Clear(); s_sceneOrder.Clear(); s_prefabs.Clear();
            s_pendingScene = null; s_pendingOp = null; s_owner = null;
            QuitRequested = false;
            FrameHook = null;
            Input.s_down = Input.s_up = KeyCode.None;
            Application.s_loadedLevelName = "";
            Time.ResetClock();
            Random.seed = 0;
            PlayerPrefs.s_values = null;
            Physics.Reset();
        }

        // ---- scenes ----
        internal static AsyncOperation RequestLoad(string name, bool additive)
        {
            s_pendingScene = name;
            s_pendingAdditive = additive;
            s_pendingOp = new AsyncOperation();
            return s_pendingOp;
        }
        static void DoPendingLoad()
        {
            if (s_pendingScene == null || !s_pendingOp.allowSceneActivation) return;
            string name = s_pendingScene;
            AsyncOperation op = s_pendingOp;
            s_pendingScene = null;
            s_pendingOp = null;
            Action build;
            if (!s_scenes.TryGetValue(name, out build))
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
            else
            {
                if (!s_pendingAdditive)
                    foreach (GameObject go in s_objects.ToArray())
                        if (Object.Alive(go) && go.transform.m_parent == null && !go.m_keep) DestroyNow(go);
                Application.s_loadedLevelName = name;
                try { build(); } catch (Exception e) { Debug.LogException(e); }
                // The level number passed is the scene's position in registration order; Unity
                // passes the build-settings index of the loaded scene.
                foreach (MonoBehaviour mb in Live()) if (mb.m_awoken) Call(mb, "OnLevelWasLoaded", s_sceneOrder.IndexOf(name));
            }
            op.m_done = true;
        }

        // ---- object life ----
        static MonoBehaviour[] Live() { return s_behaviours.FindAll(mb => Object.Alive(mb) && mb.isActiveAndEnabled).ToArray(); }

        internal static void Added(MonoBehaviour mb)
        {
            s_behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy) Wake(mb);
        }
        static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                Call(mb, "Awake");
            }
            if (Object.Alive(mb) && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        // The tree under go became active (or inactive): Awake/OnEnable or OnDisable, and coroutines stop.
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !Object.Alive(mb)) continue;
                if (nowActive) Wake(mb);
                else
                {
                    if (mb.enabled && mb.m_awoken) Call(mb, "OnDisable");
                    StopAll(mb);
                }
            }
            foreach (Transform t in go.transform.m_children.ToArray())
                if (t.gameObject.m_activeSelf) ActiveChanged(t.gameObject, nowActive);
        }
        static void StopAll(MonoBehaviour mb)
        {
            foreach (Coroutine c in s_coroutines.ToArray()) if (c.m_owner == (object)mb) c.Finish();
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) ActiveChanged(go, false);
                DestroyTree(go);
                Transform t = go.transform;
                if (t.m_parent != null) t.m_parent.m_children.Remove(t);
                t.m_parent = null;
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.m_awoken && mb.isActiveAndEnabled) Call(mb, "OnDisable");
                    StopAll(mb);
                    if (mb.m_awoken) Call(mb, "OnDestroy");
                    s_behaviours.Remove(mb);
                    s_invokes.RemoveAll(e => e.owner == (object)mb);
                }
                c.m_destroyed = true;
                if (c.m_go != null) c.m_go.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }
        static void DestroyTree(GameObject go)
        {
            foreach (Transform t in go.transform.m_children.ToArray()) DestroyTree(t.gameObject);
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    StopAll(mb);
                    if (mb.m_awoken) Call(mb, "OnDestroy");
                    s_behaviours.Remove(mb);
                    s_invokes.RemoveAll(e => e.owner == (object)mb);
                }
                c.m_destroyed = true;
            }
            go.m_destroyed = true;
            s_objects.Remove(go);
        }

        // ---- Instantiate ----
        internal static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(src.name);
            copy.m_activeSelf = src.m_activeSelf;
            copy.layer = src.layer;
            copy.tag = src.tag;
            map[src] = copy;
            Transform st = src.transform, ct = copy.transform;
            map[st] = ct;
            ct.m_parent = parent;
            if (parent != null) parent.m_children.Add(ct);
            ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || !Object.Alive(c)) continue;
                s_owner = copy;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_go = copy;
                copy.m_components.Add(cc);
                if (cc is MonoBehaviour mb) s_behaviours.Add(mb);
                map[c] = cc;
            }
            foreach (Transform child in st.m_children) CloneTree(child.gameObject, ct, map);
            return copy;
        }
        // As Unity serializes: public or [SerializeField] fields of serializable types; engine components copy all their state.
        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (KeyValuePair<Object, Object> p in map)
            {
                if (!(p.Key is Component) || p.Key is Transform) continue;
                for (Type t = p.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (t.Assembly == typeof(Host).Assembly || Serialized(f))
                            f.SetValue(p.Value, CopyValue(f.GetValue(p.Key), map));
                if (p.Key is Behaviour b) ((Behaviour)p.Value).m_enabled = b.m_enabled;
            }
        }
        static bool Serialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType);
        }
        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType && t.Assembly == typeof(Host).Assembly) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
        }
        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) { Object m; return o != null && map.TryGetValue(o, out m) ? m : v; }
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Array a)
            {
                Array r = (Array)a.Clone();
                for (int i = 0; i < r.Length && r.Rank == 1; i++) r.SetValue(CopyValue(a.GetValue(i), map), i);
                return r;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList r = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) r.Add(CopyValue(e, map));
                return r;
            }
            if (v is AnimationState st) return st.Copy();
            if (!Serializable(t)) return v;
            object copy = t.IsValueType ? v : t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(copy, CopyValue(f.GetValue(v), map));
            return copy;
        }

        // ---- messages by reflection ----
        internal static MethodInfo FindMethod(Type type, string name, bool withArg, Type argType = null)
        {
            string key = type.FullName + ":" + name + ":" + withArg + ":" + argType;
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 1 && withArg && (argType == null || m.GetParameters()[0].ParameterType.IsAssignableFrom(argType))) { found = m; break; }
                    // Called without an argument, the overload without one wins, as Invoke("Name") calls it.
                    if (n == 0 && !withArg) { found = m; break; }
                    if (n == 0 && found == null) found = m;
                    if (n == 1 && found == null) found = m;
                }
            s_methods[key] = found;
            return found;
        }
        internal static object InvokeMethod(MonoBehaviour mb, MethodInfo m, object arg)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }
        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, arg != null, arg?.GetType());
            return m == null ? null : InvokeMethod(mb, m, arg);
        }
        internal static bool Send(GameObject go, string name, object arg)
        {
            if (!go.activeInHierarchy) return false;
            bool got = false;
            foreach (Component c in go.m_components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !Object.Alive(mb)) continue;
                MethodInfo m = FindMethod(mb.GetType(), name, arg != null, arg?.GetType());
                if (m == null) continue;
                got = true;
                InvokeMethod(mb, m, arg);
            }
            return got;
        }

        static void StepCoroutines(int phase)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
                if (c.Ready(phase)) c.Step();
        }
    }
}
