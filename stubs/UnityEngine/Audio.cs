// Stand-in for the Unity engine: AudioClip, AudioSource, AudioListener; they keep state, nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
        // A RIFF/WAVE file: the length is the data chunk's size over the header's bytes per second.
        internal static AudioClip FromWav(string name, byte[] b)
        {
            AudioClip c = new AudioClip { name = name };
            int rate = System.BitConverter.ToInt32(b, 28);
            for (int i = 12; i + 8 <= b.Length; i += 8 + System.BitConverter.ToInt32(b, i + 4))
                if (System.Text.Encoding.ASCII.GetString(b, i, 4) == "data" && rate > 0) c.length = (float)System.BitConverter.ToInt32(b, i + 4) / rate;
            return c;
        }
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
