// Stand-in for UnityEngine.MonoBehaviour (Unity is on no registry): a script, with coroutines and
// calls by name that the frame loop in Engine runs.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Object Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.awoken = false;
            copy.started = false;
            return copy;
        }

        /// <summary>
        /// Runs the routine to its first yield at once; the frame loop resumes it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartRoutine(this, routine);
        }

        /// <summary>
        /// Stops only the routine that runs this very enumerator.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopRoutines(r => r.Owner == this && r.Enumerator == routine);
        }

        /// <summary>
        /// Stops only coroutines started by that name; nothing here starts one by name, so none
        /// stops.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
        }

        public void StopAllCoroutines()
        {
            Engine.StopRoutines(r => r.Owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.Unschedule(t => t.Owner == this);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Unschedule(t => t.Owner == this && t.Method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
