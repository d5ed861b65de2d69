// Stand-in for UnityEngine.Application (Unity is on no registry); an opened URL is printed.
namespace UnityEngine
{
    public enum ThreadPriority
    {
        Low
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static ThreadPriority backgroundLoadingPriority;

        public static void OpenURL(string url)
        {
            System.Console.WriteLine("[url] " + url);
        }
    }
}
