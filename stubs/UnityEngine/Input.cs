// Stand-in for UnityEngine.Input: touches, axes and keys as the host sets them. They stay as set
// until the host changes them: GetKeyDown answers true while the host holds the key down, so a
// host that wants one press sets it down for a frame and then up.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static Touch[] _touches = new Touch[0];
        private static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        private static readonly HashSet<KeyCode> _keys = new HashSet<KeyCode>();

        public static int touchCount => _touches.Length;
        public static Touch[] touches => (Touch[])_touches.Clone();
        public static Touch GetTouch(int index) => _touches[index];
        public static float GetAxis(string axisName) => _axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetKeyDown(KeyCode key) => _keys.Contains(key);

        public static void SetTouches(params Touch[] touches) { _touches = (Touch[])touches.Clone(); }
        public static void SetAxis(string axisName, float value) { _axes[axisName] = value; }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
                _keys.Add(key);
            else
                _keys.Remove(key);
        }

        internal static void ResetHost()
        {
            _touches = new Touch[0];
            _axes.Clear();
            _keys.Clear();
        }
    }
}
