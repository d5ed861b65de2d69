// Stand-in for UnityEngine.Debug (Unity is on no registry): a log line on standard output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine("[log] " + message);
        }
    }
}
