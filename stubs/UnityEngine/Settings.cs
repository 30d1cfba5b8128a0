// Stand-in for the Unity engine: QualitySettings, RenderSettings, Handheld, Gizmos, GUI; they keep what scripts set.
namespace UnityEngine
{
    public static class QualitySettings
    {
        static int s_level;
        public static int vSyncCount { get; set; }
        public static int GetQualityLevel() { return s_level; }
        public static void SetQualityLevel(int index) { s_level = index; }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
    }

    public static class Handheld
    {
        /// <summary>
        /// Vibrate does nothing in this stub; on a handheld device Unity makes it vibrate.
        /// </summary>
        public static void Vibrate() { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) { }
    }
}
