// Stand-in for the Unity engine's Graphics: Blit draws nothing.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat = null, int pass = -1) { }
    }
}
