// Stand-in for the Unity engine's Texture2D: a texture of a given size; no pixels.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
}
