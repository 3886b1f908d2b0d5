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
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float smoothDeltaTime { get { return frameDelta; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }

        internal static void BeginFrame(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            unscaledTime += step;
            frameDelta = step * scale;
            time += frameDelta;
        }
    }
}
