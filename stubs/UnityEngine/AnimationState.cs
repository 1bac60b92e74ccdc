// Stand-in for the Unity engine's AnimationState: play state of one clip on an Animation (time, speed, wrap mode).
namespace UnityEngine
{
    public sealed class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public bool enabled;
        public float time;
        public float speed = 1f;
        public WrapMode wrapMode;

        public float length { get { return clip != null ? clip.length : 1f; } }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }

        internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
    }
}
