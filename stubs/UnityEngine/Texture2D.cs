// Stand-in for the Unity engine's Texture2D: a named 2D image; no pixels.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
    }
}
