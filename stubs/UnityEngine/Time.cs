// Stand-in for the Unity engine's Time: clocks advanced by the host's frames (deterministic).
namespace UnityEngine
{
    public static class Time
    {
        internal static double now, real, fixedNow, sinceLoad;
        internal static float dt, raw, smooth, scale = 1f, fixedStep = 0.02f;
        internal static int frames;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get { return dt; } }
        public static float smoothDeltaTime { get { return smooth; } }
        /// <summary>
        /// Advances only with the host's frame steps, not with wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)real; } }
        public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
        public static int frameCount { get { return frames; } }
        public static float timeScale { get { return scale; } set { scale = value; } }
        public static float fixedDeltaTime { get { return fixedStep; } set { fixedStep = value; } }

        internal static void Advance(float unscaled)
        {
            frames++;
            real += unscaled;
            raw = unscaled;
            dt = unscaled * scale;
            now += dt;
            sinceLoad += dt;
            smooth = frames == 1 ? dt : smooth + (dt - smooth) * 0.2f;
        }
        internal static void Reset()
        {
            now = real = fixedNow = sinceLoad = 0;
            dt = raw = smooth = 0f;
            scale = 1f;
            fixedStep = 0.02f;
            frames = 0;
        }
    }
}
