// Stand-in for the Unity engine's immediate-mode GUI: nothing is drawn, no text is typed.
namespace UnityEngine
{
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        public static string TextField(Rect position, string text) { return text; }
    }
}
