// Stand-in for Unity's player loop, which the Player program drives: the engine clock moves only
// in frames of 1/30 s. A frame takes the input, runs Start and Update, then the coroutines that
// are due, then those waiting for the end of the frame. Errors are logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static List<Coroutine> routines = new List<Coroutine>();
        private static List<KeyValuePair<int, Action>> posted = new List<KeyValuePair<int, Action>>();
        private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static int frame;
        private static bool inFrame;
        private static bool endPhase;

        /// <summary>
        /// Runs one frame, handling the input (may be null) first.
        /// </summary>
        public static void Frame(Action input)
        {
            frame++;
            inFrame = true;
            foreach (KeyValuePair<int, Action> item in posted.ToArray())
            {
                if (item.Key <= frame)
                {
                    posted.Remove(item);
                    Guard(item.Value);
                }
            }
            if (input != null)
            {
                Guard(input);
            }
            // Only Start and Update are called here; Unity also calls FixedUpdate and LateUpdate,
            // which this loop never invokes.
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.enabledState && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                if (behaviour.enabledState)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Coroutine routine in routines.ToArray())
            {
                if (!routine.endOfFrame && routine.frame <= frame && Time.time >= routine.time - 0.0001f)
                {
                    Step(routine);
                }
            }
            endPhase = true;
            foreach (Coroutine routine in routines.ToArray())
            {
                if (routine.endOfFrame && routine.frame <= frame)
                {
                    Step(routine);
                }
            }
            endPhase = false;
            inFrame = false;
        }

        /// <summary>
        /// Runs the engine clock for that many seconds.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds * 30f); i > 0; i--)
            {
                Frame(null);
            }
        }

        /// <summary>
        /// Unloads the scene: every object is disabled, then destroyed.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.transform.parent == null)
                {
                    go.SetActive(false);
                }
            }
            // Objects are only flagged destroyed, so OnDestroy is never called, unlike a Unity
            // scene unload, which calls OnDisable and then OnDestroy.
            foreach (GameObject go in GameObject.all)
            {
                go.destroyed = true;
                foreach (Component component in go.components)
                {
                    component.destroyed = true;
                }
            }
            GameObject.all.Clear();
            behaviours.Clear();
            routines.Clear();
            posted.Clear();
        }

        /// <summary>
        /// Runs an action at the start of the next frame.
        /// </summary>
        internal static void NextFrame(Action action)
        {
            posted.Add(new KeyValuePair<int, Action>(frame + 1, action));
        }

        internal static void Call(MonoBehaviour behaviour, string name)
        {
            string key = behaviour.GetType().FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type type = behaviour.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            if (method != null)
            {
                Invoke(behaviour, method, null);
            }
        }

        internal static void Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.enabledState)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine();
            coroutine.owner = owner;
            coroutine.routine = routine;
            coroutine.name = name;
            routines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(delegate (Coroutine routine)
            {
                return ReferenceEquals(routine.owner, owner) && (name == null || routine.name == name);
            });
        }

        // Runs a coroutine to its next yield and notes when it is due again.
        private static void Step(Coroutine coroutine)
        {
            if (!routines.Contains(coroutine))
            {
                return;
            }
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    routines.Remove(coroutine);
                    return;
                }
            }
            catch (Exception e)
            {
                routines.Remove(coroutine);
                Debug.LogError(e);
                return;
            }
            // Anything yielded other than WaitForSeconds and WaitForEndOfFrame, a Coroutine
            // included, resumes on the next frame; Unity instead waits for a yielded Coroutine to
            // finish.
            object current = coroutine.routine.Current;
            coroutine.frame = frame + 1;
            coroutine.time = 0f;
            coroutine.endOfFrame = current is WaitForEndOfFrame;
            if (coroutine.endOfFrame && inFrame && !endPhase)
            {
                coroutine.frame = frame;
            }
            if (current is WaitForSeconds)
            {
                coroutine.time = Time.time + ((WaitForSeconds)current).seconds;
            }
        }
    }

    public class YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal int frame;
        internal float time;
        internal bool endOfFrame;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Waits on the frame clock exactly as WaitForSeconds does, unlike Unity, where it counts
    /// unscaled real time.
    /// </summary>
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time)
        {
        }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public static class Time
    {
        /// <summary>
        /// Always one thirtieth of a second here, unlike Unity, where it is the measured length of
        /// the last frame.
        /// </summary>
        public static float deltaTime
        {
            get { return 1f / 30f; }
        }

        /// <summary>
        /// Derived from the frame count alone, so frame 45 gives 1.5 s, unlike Unity, where it
        /// tracks elapsed game time.
        /// </summary>
        public static float time
        {
            get { return Engine.frame / 30f; }
        }
    }
}
