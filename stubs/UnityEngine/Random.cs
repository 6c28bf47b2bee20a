// Stand-in for Unity's Random: a seeded random number source.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random _random = new System.Random(System.Environment.TickCount);

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>From min included to max excluded; min when they are equal.</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? _random.Next(min, max) : _random.Next(max + 1, min + 1);
        }
    }
}
