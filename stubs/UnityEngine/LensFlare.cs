// Stand-in for the Unity engine's LensFlare: keeps its brightness; draws nothing.
namespace UnityEngine
{
    public sealed class LensFlare : Behaviour
    {
        public float brightness = 1f;
    }
}
