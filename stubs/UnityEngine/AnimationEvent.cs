// Stand-in for the Unity engine's AnimationEvent: a function sent to the animated object when its clip reaches time.
namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public string functionName;
        public float time;
    }
}
