// Stand-in for UnityEngine.GUI (immediate-mode GUI): nothing is drawn. A button answers true once
// for each click that the host names by its caption with Click; text fields keep their text.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        private static readonly List<string> _clicks = new List<string>();

        public static void Click(string caption) { _clicks.Add(caption); }

        internal static bool TakeClick(string caption) => _clicks.Remove(caption);

        public static bool Button(Rect position, string text) => TakeClick(text);
        public static void Label(Rect position, string text) { }
        public static string TextField(Rect position, string text) => text;
        public static string TextArea(Rect position, string text) => text;

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            func(id);
            return clientRect;
        }

        internal static void ResetHost() { _clicks.Clear(); }
    }
}
