// Stand-in for the Unity engine: MonoBehaviour (Invoke, coroutines) and the yield instructions.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_started;

        public static void print(object message) { Debug.Log(message); }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.s_invokes.Add(new Host.InvokeEntry { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }
        public void CancelInvoke() { Host.s_invokes.RemoveAll(e => e.owner == (object)this); }
        public void CancelInvoke(string methodName) { Host.s_invokes.RemoveAll(e => e.owner == (object)this && e.method == methodName); }
        public bool IsInvoking() { return Host.s_invokes.Exists(e => e.owner == (object)this); }
        public bool IsInvoking(string methodName) { return Host.s_invokes.Exists(e => e.owner == (object)this && e.method == methodName); }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName, value != null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object r = Host.InvokeMethod(this, m, value);
            return r == null ? null : Start((IEnumerator)r, methodName);
        }
        Coroutine Start(IEnumerator routine, string name)
        {
            if (routine == null) throw new System.NullReferenceException("routine is null");
            if (m_go == null || !m_go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (m_go == null ? "" : m_go.name) + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_owner = this, m_root = routine, m_name = name };
            c.m_stack.Push(routine);
            Host.s_coroutines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(IEnumerator routine) { StopWhere(c => c.m_root == routine); }
        public void StopCoroutine(string methodName) { StopWhere(c => c.m_name == methodName); }
        public void StopCoroutine(Coroutine routine) { StopWhere(c => c == (object)routine); }
        public void StopAllCoroutines() { StopWhere(c => true); }
        void StopWhere(System.Predicate<Coroutine> match)
        {
            foreach (Coroutine c in Host.s_coroutines.ToArray())
                if (c.m_owner == (object)this && match(c)) c.Finish();
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_root;
        internal string m_name;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal float m_until;
        internal int m_frame;
        internal bool m_done;

        internal Coroutine() { }

        // Runs until the next yield; a yielded IEnumerator runs nested, in place.
        internal void Step()
        {
            while (!m_done)
            {
                IEnumerator top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (System.Exception e) { Debug.LogException(e); Finish(); return; }
                if (m_done) return;
                if (!more)
                {
                    m_stack.Pop();
                    if (m_stack.Count == 0)
                    {
                        Finish();
                        foreach (Coroutine p in Host.s_coroutines.ToArray()) if (p.m_wait == this && !p.m_done) p.Step();
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { m_stack.Push(nested); continue; }
                m_wait = y;
                m_frame = Time.frameCount;
                if (y is WaitForSeconds w) m_until = Time.time + w.m_seconds;
                return;
            }
        }

        internal void Finish()
        {
            m_done = true;
            Host.s_coroutines.Remove(this);
        }

        // phase 0: after Update; 1: after FixedUpdate; 2: end of frame.
        internal bool Ready(int phase)
        {
            if (m_done) return false;
            object y = m_wait;
            if (y is WaitForFixedUpdate) return phase == 1;
            if (y is WaitForEndOfFrame) return phase == 2;
            if (phase != 0) return false;
            if (y is WaitForSeconds) return Time.time >= m_until - 1E-05f;
            if (y is Coroutine c) return c.m_done;
            if (y is AsyncOperation op) return op.isDone;
            if (y is WWW www) return www.isDone;
            return m_frame < Time.frameCount;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
