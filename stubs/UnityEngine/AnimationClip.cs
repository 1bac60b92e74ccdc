// Stand-in for the Unity engine's AnimationClip: a named clip with a length (1 s unless set); no curves.
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        public float length = 1f;
    }
}
