// Stand-in for the Unity engine: legacy Animation, AnimationState, AnimationClip, AnimationEvent; states keep their clocks, nothing moves.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; } = "";
        public float time { get; set; }
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public SendMessageOptions messageOptions { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> m_events = new List<AnimationEvent>();
        public float length { get; set; }
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public void AddEvent(AnimationEvent evt) { m_events.Add(evt); m_events.Sort((a, b) => a.time.CompareTo(b.time)); }
        public AnimationEvent[] events { get { return m_events.ToArray(); } set { m_events.Clear(); m_events.AddRange(value); } }
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float length { get { return clip == null ? 0f : clip.length; } }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float normalizedTime { get { return length > 0f ? time / length : 1f; } set { time = value * length; } }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        // A copied Animation (Instantiate) gets its own states.
        internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();
        AnimationClip m_clip;

        public AnimationClip clip
        {
            get { return m_clip; }
            set { m_clip = value; if (value != null && this[value.name] == null) AddClip(value, value.name); }
        }
        public WrapMode wrapMode { get; set; }
        public AnimationState this[string name] { get { return m_states.Find(s => s.name == name); } }
        public bool isPlaying { get { return m_states.Exists(s => s.enabled); } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
        public int GetClipCount() { return m_states.Count; }
        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }
        public void AddClip(AnimationClip c, string newName)
        {
            m_states.RemoveAll(s => s.name == newName);
            m_states.Add(new AnimationState { name = newName, clip = c, wrapMode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode });
        }
        public bool Play() { return m_clip != null && Play(m_clip.name); }
        public bool Play(string animation)
        {
            AnimationState st = this[animation];
            if (st == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState s in m_states) if (s != st && s.layer == st.layer) { s.enabled = false; s.weight = 0f; }
            st.enabled = true;
            st.weight = 1f;
            st.time = 0f;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        /// <summary>
        /// Unlike Unity, which blends from the playing states into this one over fadeLength
        /// seconds, this stub ignores fadeLength and switches at once through Play.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { foreach (AnimationState s in m_states) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
        public IEnumerator GetEnumerator() { return m_states.ToArray().GetEnumerator(); }

        // Playing states' clocks run; events on the way are sent to this GameObject; a clip that does not loop ends.
        internal override void EngineUpdate()
        {
            if (!enabled) return;
            foreach (AnimationState s in m_states.ToArray())
            {
                if (!s.enabled) continue;
                float from = s.time, to = from + Time.deltaTime * s.speed, len = s.length;
                WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (s.clip != null)
                    foreach (AnimationEvent e in s.clip.m_events.ToArray())
                        if ((e.time > from || (from == 0f && e.time == 0f)) && e.time <= to) Fire(e);
                s.time = to;
                // A PingPong state wraps forward here just as a looping one does, unlike Unity,
                // where it plays backward on every second pass.
                if (to >= len && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever)
                {
                    s.enabled = false;
                    s.time = 0f;
                }
                else if (to >= len && len > 0f && (w == WrapMode.Loop || w == WrapMode.PingPong)) s.time = to - len;
            }
        }
        void Fire(AnimationEvent e)
        {
            bool got = false;
            foreach (Component c in gameObject.m_components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !Alive(mb)) continue;
                MethodInfo m = Host.FindMethod(mb.GetType(), e.functionName, true);
                if (m == null) continue;
                got = true;
                ParameterInfo[] ps = m.GetParameters();
                System.Type t = ps.Length == 0 ? null : ps[0].ParameterType;
                object arg = t == null ? null : t == typeof(string) ? e.stringParameter : t == typeof(float) ? e.floatParameter
                    : t == typeof(int) ? e.intParameter : t == typeof(AnimationEvent) ? e : (object)e.objectReferenceParameter;
                Host.InvokeMethod(mb, m, arg);
            }
            if (!got && e.messageOptions == SendMessageOptions.RequireReceiver)
                Debug.LogError("AnimationEvent '" + e.functionName + "' has no receiver!");
        }
    }
}
