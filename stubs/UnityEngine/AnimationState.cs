// Stand-in for the Unity engine's AnimationState: play state of one clip on an Animation (time, wrap mode).
namespace UnityEngine
{
    public sealed class AnimationState
    {
        public string name;
        internal AnimationClip clip;
        public bool enabled;
        public float time;
        public WrapMode wrapMode;

        public float length { get { return clip != null ? clip.length : 1f; } }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
    }
}
