// Stand-in for the Unity engine: colliders, Rigidbody and Physics queries on colliders' bounds (boxes around the shapes):
// a raycast hits them, and once a frame triggers that start, keep or stop touching get OnTriggerEnter/Stay/Exit; no forces, no contacts.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return new Bounds(transform.localToWorldMatrix.MultiplyPoint3x4(center), Vector3.Scale(size, transform.lossyScale)); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public override Bounds bounds { get { return Round(transform, center, radius, -1, 0f); } }

        // The box around a sphere (axis -1) or a capsule along its axis, in world space.
        internal static Bounds Round(Transform t, Vector3 center, float radius, int axis, float height)
        {
            Vector3 s = t.lossyScale;
            float[] k = { System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z) };
            float r = radius * System.Math.Max(k[0], System.Math.Max(k[1], k[2]));
            Vector3 size = new Vector3(r * 2f, r * 2f, r * 2f);
            float along = axis >= 0 ? System.Math.Max(height * k[axis], r * 2f) : 0f;
            if (axis == 0) size.x = along; else if (axis == 1) size.y = along; else if (axis == 2) size.z = along;
            return new Bounds(t.localToWorldMatrix.MultiplyPoint3x4(center), size);
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        public override Bounds bounds { get { return SphereCollider.Round(transform, center, radius, direction, height); } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        // The nearest enabled collider of an active object whose bounds the ray enters within maxDistance
        // (a ray starting inside a collider does not hit it; "Ignore Raycast" objects are skipped).
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (GameObject go in Host.s_objects.ToArray())
            {
                if (!Object.Alive(go) || !go.activeInHierarchy || go.layer == 2) continue;
                foreach (Component c in go.m_components)
                {
                    Collider col = c as Collider;
                    float t;
                    if (col != null && col.enabled && Enters(col.bounds, origin, d, out t) && t <= best)
                    {
                        best = t;
                        hitInfo = new RaycastHit { collider = col, distance = t, point = origin + d * t, normal = -d };
                    }
                }
            }
            return hitInfo.collider != null;
        }

        static bool Enters(Bounds b, Vector3 o, Vector3 d, out float t)
        {
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { b.min.x, b.min.y, b.min.z }, maxs = { b.max.x, b.max.y, b.max.z };
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (System.Math.Abs(ds[i]) < 1e-6f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { t = 0f; return false; }
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            }
            t = enter;
            return enter <= exit && enter >= 0f;
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }

        // The layer collision matrix: pairs of layers that never meet (the project's physics settings).
        static readonly System.Collections.Generic.HashSet<int> s_ignored = new System.Collections.Generic.HashSet<int>();
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            int key = System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2);
            if (ignore) s_ignored.Add(key); else s_ignored.Remove(key);
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2)
        {
            return s_ignored.Contains(System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2));
        }

        static readonly System.Collections.Generic.HashSet<(Collider, Collider)> s_touching = new System.Collections.Generic.HashSet<(Collider, Collider)>();

        internal static void Reset() { s_ignored.Clear(); s_touching.Clear(); }

        // Once a frame: enabled colliders of active objects whose bounds overlap, one of them a trigger and one
        // of them on a Rigidbody (not the same one), on layers that meet, get OnTriggerEnter the first frame,
        // OnTriggerStay while they keep touching and OnTriggerExit when they part; both sides are told, on the
        // collider's object and on its Rigidbody's. A pair of which one is disabled or gone is dropped unheard.
        internal static void Triggers()
        {
            var cols = new System.Collections.Generic.List<Collider>();
            var bodies = new System.Collections.Generic.List<Rigidbody>();
            foreach (GameObject go in Host.s_objects.ToArray())
            {
                if (!Object.Alive(go) || !go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                    if (c is Collider col && col.enabled && Object.Alive(col))
                    {
                        cols.Add(col);
                        bodies.Add(col.attachedRigidbody);
                    }
            }
            var now = new System.Collections.Generic.HashSet<(Collider, Collider)>();
            var events = new System.Collections.Generic.List<(string, Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j]) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer) || !a.bounds.Intersects(b.bounds)) continue;
                    var pair = (a, b);
                    now.Add(pair);
                    events.Add((s_touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", a, b));
                }
            foreach (var pair in s_touching)
                if (!now.Contains(pair) && cols.Contains(pair.Item1) && cols.Contains(pair.Item2)) events.Add(("OnTriggerExit", pair.Item1, pair.Item2));
            s_touching.Clear();
            s_touching.UnionWith(now);
            foreach (var e in events)
            {
                Tell(e.Item2, e.Item1, e.Item3);
                Tell(e.Item3, e.Item1, e.Item2);
            }
        }
        static void Tell(Collider self, string message, Collider other)
        {
            if (!Object.Alive(self) || !Object.Alive(other)) return;
            Host.Send(self.gameObject, message, other);
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) Host.Send(rb.gameObject, message, other);
        }
    }

    public struct LayerMask
    {
        static readonly string[] s_builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        static readonly System.Collections.Generic.List<string> s_user = new System.Collections.Generic.List<string>();
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        // Unity's built-in layers; other names get the user layers 8.. in the order they are first asked for.
        public static int NameToLayer(string layerName)
        {
            int i = System.Array.IndexOf(s_builtin, layerName);
            if (i >= 0 && layerName != "") return i;
            if (string.IsNullOrEmpty(layerName)) return -1;
            if (!s_user.Contains(layerName) && s_user.Count < 24) s_user.Add(layerName);
            i = s_user.IndexOf(layerName);
            return i < 0 ? -1 : 8 + i;
        }
    }
}
