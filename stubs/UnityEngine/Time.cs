// Stand-in for the Unity engine: Time, advanced by a fixed frame step so runs are repeatable.
namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta, scale = 1f;
        internal static bool inFixedStep;
        internal static float levelLoadTime;

        public static float time { get; private set; }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        static float unscaledTime;
        /// <summary>
        /// Sums the fixed steps, not wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        internal static float fixedTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }

        internal static void BeginFrame(float step)
        {
            frameCount++;
            unscaledTime += step;
            frameDelta = step * scale;
            time += frameDelta;
        }
    }
}
