// Stand-in for Unity's Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // From min up to, not including, max
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
