// Stand-in for UnityEngine.Random: one shared generator; seed lets a host make it repeatable.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static int seed
        {
            set { _random = new System.Random(value); }
        }

        // Max exclusive for ints (min when the range is empty), inclusive for floats.
        public static int Range(int min, int max) => max <= min ? min : _random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * value;
        public static float value => (float)_random.Next(0, 16777217) / 16777216f;
    }
}
