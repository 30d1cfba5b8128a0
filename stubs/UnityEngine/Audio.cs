// Stand-in for the Unity engine: AudioClip, AudioSource, AudioListener; they keep state, nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        bool m_playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public float time { get; set; }
        public bool isPlaying { get { return m_playing; } }
        public void Play() { m_playing = clip != null; time = 0f; }
        public void Stop() { m_playing = false; time = 0f; }
        public void Pause() { m_playing = false; }
        // The clip's clock runs, and a clip that does not loop ends.
        internal override void EngineUpdate()
        {
            if (!m_playing || !enabled) return;
            float len = clip != null ? clip.length : 0f;
            time += Time.deltaTime * pitch;
            if (time >= len) { if (loop && len > 0f) time -= len; else { m_playing = false; time = 0f; } }
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
