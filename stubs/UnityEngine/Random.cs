// Stand-in for UnityEngine.Random: a seeded generator, so runs repeat; Frames.Reset seeds it again.
namespace UnityEngine
{
    public static partial class Random
    {
        private static System.Random generator = new System.Random(1);

        static Random()
        {
            Frames.Resetting += () => generator = new System.Random(1);
        }

        /// <summary>A whole number from min up to but not including max (min when the range is empty).</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        /// <summary>A number from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }
}
