// Stand-in for the Unity engine's Screen: a 960x640 screen; cursor settings are kept.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 960;
        public static int height { get; internal set; } = 640;
        public static bool showCursor { get; set; } = true;
        public static bool lockCursor { get; set; }
    }
}
