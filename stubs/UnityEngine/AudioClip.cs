// Stand-in for the Unity engine's AudioClip: a named sound with a length (1 s unless set); no samples.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length = 1f;
    }
}
