using System.IO;
using UnityEngine;

namespace EpicEditorTools
{
    /// <summary>
    /// Plain text files for options and developer settings.
    /// </summary>
    public static class DevTool
    {
        /// <summary>
        /// bOverwrite replaces the file; otherwise the text is added at its end.
        /// </summary>
        public static void Write(string path, string text, bool bOverwrite)
        {
            if (bOverwrite)
                File.WriteAllText(path, text);
            else
                File.AppendAllText(path, text);
        }

        /// <summary>
        /// False, with text null, when the file does not exist.
        /// </summary>
        public static bool Read(string path, out string text)
        {
            text = null;
            if (!File.Exists(path))
                return false;
            text = File.ReadAllText(path);
            return true;
        }

        public static void ShowDevModeLog()
        {
            Debug.Log("DevTool: developer quick start, the stage ends without a result.");
        }
    }
}
