// Stand-in for the Unity engine's RenderTexture: a render target; nothing is drawn into it.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
    }
}
