// Unity's player loop, which no registry serves, in the form that the host (the example and the
// tests) drives: wakes scripts, runs frames of Start, Update, Invoke, coroutines and tweens,
// destroys at the end of a frame, loads scenes, and clears the whole world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Object> DestroyQueue = new List<Object>();
        static readonly List<Routine> _routines = new List<Routine>();
        static readonly List<Timer> _timers = new List<Timer>();
        static readonly Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Enumerator;
            public bool Stopped;
            public double Until;
            public int Frame;
            public Func<bool> Condition;
        }

        internal class Timer
        {
            public MonoBehaviour Owner;
            public string Method;
            public double Due;
            public float Repeat;
        }

        /// <summary>
        /// One frame: time steps on, Start runs for scripts not yet started, then Update, due
        /// Invoke calls, coroutines and tweens; then what was destroyed goes, and a scene asked
        /// for is loaded.
        /// </summary>
        public static void Frame()
        {
            Time.now += Time.deltaTime;
            Time.frameCount++;
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    behaviours.AddRange(go.components.OfType<MonoBehaviour>());
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Live(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            // No FixedUpdate or LateUpdate is called in any frame, unlike Unity's loop, which
            // calls both around Update.
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Live(behaviour) && behaviour.started)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Timer timer in _timers.ToArray())
            {
                if (!timer.Owner)
                {
                    _timers.Remove(timer);
                }
                else if (Due(timer.Due) && _timers.Contains(timer))
                {
                    if (timer.Repeat < 0)
                    {
                        _timers.Remove(timer);
                    }
                    timer.Due += timer.Repeat;
                    Call(timer.Owner, timer.Method);
                }
            }
            foreach (Routine routine in _routines.ToArray())
            {
                if (routine.Stopped || !routine.Owner)
                {
                    _routines.Remove(routine);
                }
                else if (routine.Condition != null ? routine.Condition() : Due(routine.Until) && Time.frameCount >= routine.Frame)
                {
                    Step(routine);
                }
            }
            DG.Tweening.Tween.UpdateAll();
            foreach (Object obj in DestroyQueue.ToArray())
            {
                DestroyNow(obj);
            }
            DestroyQueue.Clear();
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>
        /// Runs the loop for that many seconds of game time.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Destroys every object, kept ones too, and drops all that is scheduled.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            _routines.Clear();
            _timers.Clear();
            DestroyQueue.Clear();
            DG.Tweening.Tween.UpdateAll();
            SceneManagement.SceneManager.pending = null;
            Time.now = 0;
        }

        static bool Due(double time)
        {
            return Time.now >= time - 0.0001;
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && go.activeInHierarchy)
                {
                    Wake(behaviour);
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour && behaviour.enabled)
            {
                Call(behaviour, "OnEnable");
            }
        }

        internal static void Deactivate()
        {
            // Only coroutines stop here, and no OnDisable is sent, unlike Unity, which calls
            // OnDisable on the scripts that become inactive.
            StopRoutines(r => !r.Owner.gameObject.activeInHierarchy);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            // No OnDestroy is sent to the destroyed object's scripts, unlike Unity, which calls it
            // on scripts that were awoken.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform)
                {
                    DestroyNow(child.gameObject);
                }
                go.components.ForEach(c => c.destroyed = true);
                go.transform.Detach();
                Objects.Remove(go);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        /// <summary>
        /// Calls a message by name, private ones and those of base classes too; a component
        /// without it is passed over.
        /// </summary>
        internal static void Call(Component component, string name, params object[] args)
        {
            var key = (component.GetType(), name, args.Length);
            if (!_methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; type != null && method == null; type = type.BaseType)
                {
                    method = Array.Find(type.GetMethods(Flags | BindingFlags.DeclaredOnly), m => m.Name == name && m.GetParameters().Length == args.Length);
                }
                _methods[key] = method;
            }
            if (method != null && component)
            {
                try
                {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
                catch (Exception exception)
                {
                    LogError(exception);
                }
            }
        }

        /// <summary>
        /// As Unity logs a script's exception and goes on with the frame.
        /// </summary>
        static void LogError(Exception exception)
        {
            Console.WriteLine("[error] " + exception.GetType().Name + ": " + exception.Message);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator enumerator)
        {
            var routine = new Routine { Owner = owner, Enumerator = enumerator };
            _routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        static void Step(Routine routine)
        {
            routine.Condition = null;
            bool more = false;
            try
            {
                more = routine.Enumerator.MoveNext();
            }
            catch (Exception exception)
            {
                LogError(exception);
            }
            if (!more || routine.Stopped)
            {
                _routines.Remove(routine);
                return;
            }
            object wait = routine.Enumerator.Current;
            // Only WaitForSeconds and WaitUntil are waited on; any other yielded value, a
            // Coroutine from StartRoutine included, resumes the next frame, unlike Unity, which
            // waits for a yielded coroutine to finish.
            routine.Until = wait is WaitForSeconds seconds ? Time.now + seconds.seconds : 0;
            routine.Frame = Time.frameCount + 1;
            routine.Condition = (wait as WaitUntil)?.predicate;
        }

        internal static void StopRoutines(Predicate<Routine> match)
        {
            _routines.FindAll(match).ForEach(r => r.Stopped = true);
        }

        internal static void Schedule(MonoBehaviour owner, string method, float time, float repeat)
        {
            _timers.Add(new Timer { Owner = owner, Method = method, Due = Time.now + time, Repeat = repeat });
        }

        internal static void Unschedule(Predicate<Timer> match)
        {
            _timers.RemoveAll(match);
        }
    }
}
