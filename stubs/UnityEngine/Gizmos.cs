// Stand-in for the Unity engine's Gizmos (editor-only drawing): does nothing.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static void DrawIcon(Vector3 center, string name) { }
    }
}
