// Stand-in for UnityEngine.Time (Unity is on no registry): a fixed step of 0.02 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        internal static int frameCount;

        public static float deltaTime
        {
            get { return 0.02f; }
        }

        public static float fixedDeltaTime
        {
            get { return 0.02f; }
        }

        public static float time
        {
            get { return (float)now; }
        }
    }
}
