// Stand-ins for Unity's yield instructions (Unity is on no registry), which Engine reads when a
// coroutine yields them.
using System;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    /// <summary>
    /// A scene load's progress: 0 until the load is done at the end of the frame, then 1.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public float progress;
        public bool isDone;
    }
}
