// Stand-in for UnityEngine.Screen: the screen size in pixels, which the host may set.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 480;
    }
}
