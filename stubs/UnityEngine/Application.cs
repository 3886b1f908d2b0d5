// Stand-in for the Unity engine's Application: paths of this checkout.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string persistent;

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
    }
}
