// Stand-in for the Unity engine's Texture: a named image; no pixels.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
