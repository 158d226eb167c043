// Stand-in for the Unity engine: the application, its platform and its writable data folder.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Answers Unity's Application queries with fixed values.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android,
        LinuxPlayer,
        WebGLPlayer
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        French,
        German,
        Japanese,
        Korean,
        Russian,
        Spanish,
        Unknown
    }

    public static class Application
    {
        private static string dataFolder = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        public static bool quitRequested;

        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;

        /// <summary>
        /// Unlike Unity's read-only platform path, this one can be set, and each read creates the
        /// folder.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataFolder);
                return dataFolder;
            }
            set { dataFolder = value; }
        }

        /// <summary>
        /// Only sets a flag and logs, where Unity's Quit closes a built player.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("Application.Quit");
        }

        public static bool isWebPlayer { get { return false; } }
        public static bool isLoadingLevel { get { return false; } }
        public static string absoluteURL { get { return ""; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
        public static int levelCount { get { return 1; } }
        public static int loadedLevel { get { return 0; } }
        public static string loadedLevelName { get { return "Main"; } }
        public static bool runInBackground { get { return false; } }
        public static string srcValue { get { return ""; } }
        public static string unityVersion { get { return "4.6.0 stand-in"; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.Chinese; } }
        public static int targetFrameRate { get { return 60; } }
        public static bool webSecurityEnabled { get { return false; } }
        public static string webSecurityHostUrl { get { return ""; } }
    }
}
