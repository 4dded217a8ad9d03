// Stand-in for the Unity engine (Application, Screen, SystemInfo): they report this machine.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17
    }

    public static class Application
    {
        /// <summary>The folder the player keeps its files in: UNITY_PERSISTENT_DATA_PATH, else a folder under the user's home.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "game-client");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The StreamingAssets folder: UNITY_STREAMING_ASSETS_PATH, else StreamingAssets beside the program.</summary>
        public static string streamingAssetsPath =>
            Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH") is string s && s.Length > 0 ? s : Path.Combine(AppContext.BaseDirectory, "StreamingAssets");


        public static bool isPlaying => true;



        public static RuntimePlatform platform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static string systemLanguage => "English";

        public static int targetFrameRate { get; set; } = -1;


        public static bool QuitRequested { get; private set; }

        public static void Quit()
        {
            QuitRequested = true;
        }

        /// <summary>The engine shut down: a new start runs until it is asked to quit again.</summary>
        internal static void ResetQuit()
        {
            QuitRequested = false;
        }

        /// <summary>No browser is opened here; the URL is logged.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static string deviceModel => RuntimeInformation.OSArchitecture + " " + Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static int processorCount => Environment.ProcessorCount;
        public static int processorFrequency => 0;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        /// <summary>No graphics device: reports none, unless UNITY_GRAPHICS_MEMORY gives megabytes.</summary>
        public static int graphicsMemorySize => int.TryParse(Environment.GetEnvironmentVariable("UNITY_GRAPHICS_MEMORY"), out var mb) ? mb : 0;
        public static int graphicsShaderLevel => 0;
    }
}
