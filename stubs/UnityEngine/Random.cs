// Stand-in for Unity's Random: a seeded random number source.
namespace UnityEngine
{
    public static class Random
    {
        static int _seed = System.Environment.TickCount;
        static System.Random _random = new System.Random(_seed);

        public static void InitState(int seed)
        {
            _seed = seed;
            _random = new System.Random(seed);
        }

        /// <summary>From 0 to 1, both included.</summary>
        public static float value { get { return _random.Next(0, 16777217) / 16777216f; } }

        /// <summary>From min to max, both included.</summary>
        public static float Range(float min, float max) { return min + (max - min) * value; }

        /// <summary>From min included to max excluded; min when they are equal.</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? _random.Next(min, max) : _random.Next(max + 1, min + 1);
        }
    }
}
