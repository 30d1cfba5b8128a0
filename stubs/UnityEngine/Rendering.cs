// Stand-in for the Unity engine: Camera, Light, Renderer, Material, Shader, Texture, ParticleSystem; they keep state, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.s_objects)
                    if (Alive(go) && go.CompareTag("MainCamera") && go.activeInHierarchy)
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        public float aspect { get { Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; } }

        Matrix4x4 Projection
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                float n = nearClipPlane, f = farClipPlane;
                if (orthographic)
                {
                    float s = orthographicSize;
                    m.m00 = 1f / (s * aspect); m.m11 = 1f / s; m.m22 = -2f / (f - n); m.m23 = -(f + n) / (f - n); m.m33 = 1f;
                }
                else
                {
                    float c = 1f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
                    m.m00 = c / aspect; m.m11 = c; m.m22 = -(f + n) / (f - n); m.m23 = -2f * f * n / (f - n); m.m32 = -1f;
                }
                return m;
            }
        }
        // Camera space looks down -z, as in Unity.
        Matrix4x4 View
        {
            get
            {
                Matrix4x4 flip = Matrix4x4.identity;
                flip.m22 = -1f;
                return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
            }
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 v = View.MultiplyPoint3x4(p);
            Vector4 c = Projection * new Vector4(v.x, v.y, v.z, 1f);
            float w = c.w == 0f ? 1f : c.w;
            return new Vector3((c.x / w + 1f) * 0.5f, (c.y / w + 1f) * 0.5f, -v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            float z = p.z, x = p.x * 2f - 1f, y = p.y * 2f - 1f;
            Vector3 v;
            if (orthographic) v = new Vector3(x * orthographicSize * aspect, y * orthographicSize, -z);
            else
            {
                float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
                v = new Vector3(x * t * aspect, y * t, -z);
            }
            return View.inverse.MultiplyPoint3x4(v);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreen(WorldToViewportPoint(p)); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            Rect r = pixelRect;
            return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z);
        }
        public Vector3 ViewportToScreen(Vector3 p)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z);
        }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Find gives a new shader carrying the requested name for any name; Unity gives null when
        /// no shader of that name exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (KeyValuePair<string, object> p in source.m_props) m_props[p.Key] = p.Value;
        }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public bool HasProperty(string n) { return m_props.ContainsKey(n); }
        public void SetColor(string n, Color c) { m_props[n] = c; }
        public Color GetColor(string n) { object v; return m_props.TryGetValue(n, out v) && v is Color c ? c : Color.white; }
        public void SetFloat(string n, float f) { m_props[n] = f; }
        public float GetFloat(string n) { object v; return m_props.TryGetValue(n, out v) && v is float f ? f : 0f; }
        public void SetTexture(string n, Texture t) { m_props[n] = t; }
        public void SetVector(string n, Vector4 v) { m_props[n] = v; }
        public void SetTextureScale(string n, Vector2 scale) { m_props[n + "_ST.scale"] = scale; }
        public void SetTextureOffset(string n, Vector2 offset) { m_props[n + "_ST.offset"] = offset; }
        public Texture GetTexture(string n) { object v; return m_props.TryGetValue(n, out v) ? v as Texture : null; }
    }

    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        public bool enabled { get; set; } = true;
        /// <summary>
        /// This is always false in this stub, where nothing is drawn; in Unity it is true while any
        /// camera renders the object.
        /// </summary>
        public bool isVisible { get { return false; } }
        public Material[] sharedMaterials { get { return m_materials; } set { m_materials = value ?? new Material[0]; } }
        public Material sharedMaterial
        {
            get { return m_materials.Length > 0 ? m_materials[0] : null; }
            set { if (m_materials.Length == 0) m_materials = new Material[1]; m_materials[0] = value; }
        }
        // As in Unity, reading material(s) gives this renderer its own copies.
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_materials.Length; i++)
                    if (m_materials[i] != null && !m_materials[i].name.EndsWith(" (Instance)"))
                        m_materials[i] = new Material(m_materials[i]) { name = m_materials[i].name + " (Instance)" };
                return m_materials;
            }
            set { sharedMaterials = value; }
        }
        public Material material
        {
            get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
            set { sharedMaterial = value; }
        }
        /// <summary>
        /// This stub gives a zero-size box at the transform's position; Unity's bounds enclose the
        /// renderer's geometry in world space.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer
    {
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
    }

    public class ParticleSystem : Component
    {
        bool m_playing, m_paused;
        float m_time;
        public bool isPlaying { get { return m_playing; } }
        public bool isStopped { get { return !m_playing; } }
        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float playbackSpeed { get; set; } = 1f;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startDelay { get; set; }
        public float gravityModifier { get; set; }
        public bool isPaused { get { return m_paused; } }
        public Color startColor { get; set; } = Color.white;
        public float time { get { return m_time; } set { m_time = value; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) { if (!p.m_paused) p.m_time = 0f; p.m_playing = true; p.m_paused = false; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.m_playing = p.m_paused = false; }
        /// <summary>
        /// This pauses only this system, whereas Unity's Pause() also pauses its child systems.
        /// </summary>
        public void Pause() { m_paused = m_playing; m_playing = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { m_time += t; }
        /// <summary>
        /// Both overloads report only whether the system is playing, and the withChildren argument
        /// is ignored; Unity also counts particles still alive after Stop.
        /// </summary>
        public bool IsAlive() { return m_playing; }
        public bool IsAlive(bool withChildren) { return m_playing; }
        ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
        internal override void EngineUpdate()
        {
            if (!m_playing) return;
            m_time += Time.deltaTime * playbackSpeed;
            if (!loop && m_time >= duration + startLifetime) m_playing = false;
        }
    }
}
