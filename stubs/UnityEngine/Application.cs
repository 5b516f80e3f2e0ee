// Stand-in for the Unity engine: Application (level loading through EngineHost's scene table at the end of
// the frame, the save folder, OpenURL logged), AsyncOperation, QualitySettings.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The save folder; the host and the tests set it.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "save");
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; } = -1;
        public static int targetFrameRate { get; set; } = -1;

        public static void LoadLevel(string name) { EngineHost.RequestLoad(name, -1, false); }
        public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.RequestLoad(name, -1, true); }
        public static AsyncOperation LoadLevelAsync(int index) { return EngineHost.RequestLoad(null, index, true); }

        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    /// <summary>A level load under way: done at the end of the frame.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
