// Stands in for UnityEngine.Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        /// <summary>
        /// Seeds give System.Random's sequence, unlike Unity's own generator.
        /// </summary>
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (max - min) * value; }
        // both ends included, as Unity's
        public static float value { get { return rng.Next(0, 0x1000000 + 1) / (float)0x1000000; } }
    }
}
