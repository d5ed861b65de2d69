// Stand-in for UnityEngine.Random (Unity is on no registry).
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        /// <summary>
        /// The upper bound is excluded, as in Unity's int Range.
        /// </summary>
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }

        [System.Obsolete("Use Random.Range instead")]
        public static int RandomRange(int min, int max)
        {
            return Range(min, max);
        }
    }
}
