// Stand-in for the Unity engine's Application: level loading by name or index through the host's level builders.
namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; } = -1;
        public static bool isLoadingLevel { get { return Host.pendingLevel >= 0 || Host.pendingAsync != null; } }
        /// <summary>
        /// Always true here; in the Unity editor this is false outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        public static void LoadLevel(int index) { if (Known(index, "")) Host.pendingLevel = index; }
        public static void LoadLevel(string name) { int i = Host.LevelIndex(name); if (Known(i, name)) Host.pendingLevel = i; }
        public static AsyncOperation LoadLevelAsync(string name) { return Async(Host.LevelIndex(name), name); }
        static AsyncOperation Async(int index, string name) { return Known(index, name) ? Host.pendingAsync = new AsyncOperation { level = index } : null; }

        static bool Known(int index, string name)
        {
            if (index >= 0 && index < Host.levels.Count) return true;
            Debug.LogError("Level '" + name + "' (" + index + ") couldn't be loaded because it has not been added to the build settings.");
            return false;
        }
    }
}
