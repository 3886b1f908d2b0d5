// Stand-in for the Unity engine's Application: paths of this checkout, scene loading, platform.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string persistent, repo;

        /// <summary>A folder for the game's own files: UNITY_PERSISTENT_DATA_PATH, else a temp folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistent == null)
                {
                    persistent = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(persistent))
                        persistent = Path.Combine(Path.GetTempPath(), "kart-persistent");
                    Directory.CreateDirectory(persistent);
                }
                return persistent;
            }
        }

        /// UNITY_DATA_PATH, else the checkout's 002_Protocol folder, found by walking up from the program's folder.
        public static string dataPath
        {
            get
            {
                if (repo == null)
                {
                    repo = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                    if (repo == "") repo = null;
                    for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null && repo == null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "002_Protocol"))) repo = Path.Combine(d.FullName, "002_Protocol");
                    repo = repo ?? AppContext.BaseDirectory;
                }
                return repo;
            }
        }
        /// UNITY_STREAMING_ASSETS_PATH, else 002_Protocol/StreamingAssets.
        public static string streamingAssetsPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH");
                return string.IsNullOrEmpty(env) ? Path.Combine(dataPath, "StreamingAssets") : env;
            }
        }
        public static string temporaryCachePath
        {
            get { string p = Path.Combine(Path.GetTempPath(), "kart-cache"); Directory.CreateDirectory(p); return p; }
        }

        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.QueueLoad(name, false); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.QueueLoad(name, true); }

        /// A desktop player: the desktop platform the game knows.
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        /// <summary>
        /// Always reports LAN reachability here, whereas Unity reports the device's actual network
        /// state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        /// <summary>
        /// Only stored: nothing in this stub reads it. In Unity it decides whether the player keeps
        /// running while unfocused.
        /// </summary>
        public static bool runInBackground { get; set; }

        public static void Quit()
        {
            if (Engine.QuitRequested) return;
            Engine.QuitRequested = true;
            Engine.Broadcast("OnApplicationQuit");
        }
    }
}
