// Stand-in for UnityEngine.Application: level loads, links and quitting are recorded for the host
// to read; the host may set systemLanguage.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; private set; } = "";
        // -1 once a level was loaded by name: the build's level list is not known here.
        public static int loadedLevel { get; private set; }
        public static readonly List<string> OpenedURLs = new List<string>();
        public static bool HasQuit { get; private set; }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            loadedLevel = -1;
        }

        public static void LoadLevel(int index)
        {
            loadedLevelName = "";
            loadedLevel = index;
        }

        // The load is recorded at once, so the operation is already done.
        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return new AsyncOperation();
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            LoadLevel(index);
            return new AsyncOperation();
        }

        public static void OpenURL(string url) { OpenedURLs.Add(url); }
        public static void Quit() { HasQuit = true; }

        internal static void ResetHost()
        {
            loadedLevelName = "";
            loadedLevel = 0;
            OpenedURLs.Clear();
            HasQuit = false;
            systemLanguage = SystemLanguage.English;
        }
    }
}
