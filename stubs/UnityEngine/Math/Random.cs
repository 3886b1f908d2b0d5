// Stand-in for the Unity engine: Random, seeded so that runs repeat.
namespace UnityEngine
{
    public static class Random
    {
        static int seedValue;
        static System.Random rng = new System.Random(0);

        public static int seed { get => seedValue; set { seedValue = value; rng = new System.Random(value); } }

        /// <summary>A float in [0, 1].</summary>
        public static float value => (float)rng.NextDouble();

        /// <summary>min inclusive, max inclusive.</summary>
        public static float Range(float min, float max) => min + (max - min) * value;

        /// <summary>min inclusive, max exclusive; min when max is not above it.</summary>
        public static int Range(int min, int max) => max <= min ? min : (int)(min + (long)(rng.NextDouble() * ((long)max - min)));
    }
}
