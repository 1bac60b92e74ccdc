// Stand-in for the Unity engine's AsyncOperation: a level loading in the background; with allowSceneActivation
// false it waits at progress 0.9.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal int level;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
