// Stand-in for the Unity engine: coroutines, yield instructions and Invoke timers, stepped by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>Yielded, it keeps the coroutine waiting while keepWaiting is true (checked once a frame).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public void Reset() { }
    }

    /// <summary>A running coroutine; yielding it waits until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal object waitFor;
        internal double until;
        internal int steppedFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }
    }

    internal enum Phase { FixedUpdate, Update, EndOfFrame }

    internal static class Scheduler
    {
        private sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double time;
            internal float rate;
        }

        private static readonly List<Coroutine> Running = new List<Coroutine>();
        private static readonly List<Invocation> Invokes = new List<Invocation>();

        #region Coroutines
        /// <summary>Runs the routine up to its first yield now; the loop resumes it later.</summary>
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy || owner.destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, methodName);
            Running.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in Running.FindAll(match)) c.done = true;
            Running.RemoveAll(match);
        }

        private static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (c.done) return;
            if (!more)
            {
                c.done = true;
                Running.Remove(c);
                return;
            }
            object y = c.routine.Current;
            c.steppedFrame = Time.frameCount;
            if (y is IEnumerator) y = Start(c.owner, (IEnumerator)y, null);
            if (y is WaitForSeconds) c.until = Time.timeDouble + ((WaitForSeconds)y).seconds;
            c.waitFor = y;
        }

        private static bool Ready(Coroutine c, Phase phase)
        {
            object y = c.waitFor;
            if (y is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
            if (phase != Phase.Update) return false;
            if (y is Coroutine) return ((Coroutine)y).done;
            if (Time.frameCount <= c.steppedFrame) return false;
            if (y is WaitForSeconds) return Time.timeDouble >= c.until;
            return true;
        }

        /// <summary>Resumes the coroutines whose wait is over in this phase of the frame.</summary>
        internal static void Run(Phase phase)
        {
            foreach (Coroutine c in Running.ToArray())
            {
                if (!c.done && Ready(c, phase)) Step(c);
            }
        }
        #endregion

        #region Invoke
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            Invokes.Add(new Invocation { owner = owner, method = method, time = Time.timeDouble + time, rate = rate });
        }

        /// <summary>Cancels the owner's invokes of the method (all of them for null).</summary>
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            Invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return Invokes.Exists(i => i.owner == owner && i.method == method);
        }

        /// <summary>Calls the invokes that are due on active objects; a repeating one comes again after its rate.</summary>
        internal static void RunInvokes()
        {
            foreach (Invocation i in Invokes.ToArray())
            {
                if (i.time > Time.timeDouble || !Invokes.Contains(i) || !i.owner.gameObject.activeInHierarchy) continue;
                if (i.rate > 0f) i.time += i.rate;
                else Invokes.Remove(i);
                Lifecycle.Call(i.owner, i.method);
            }
        }
        #endregion
    }
}
