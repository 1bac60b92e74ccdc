// Stand-in for the Unity engine's RenderTexture: a render target of a given size; nothing is drawn into it.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public int depth;

        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }
}
