// Stand-in for the Unity engine: MonoBehaviour, the script base class (coroutines, Invoke, lifecycle state).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Awake has run / OnEnable has run (and OnDisable not since) / Start has run.</summary>
        internal bool awoken, enableCalled, started;

        #region Coroutines
        public Coroutine StartCoroutine(IEnumerator routine) { return Scheduler.Start(this, routine, null); }

        /// <summary>Starts the coroutine method so named (public or not), passing <paramref name="value"/> if it takes one.</summary>
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = Lifecycle.FindMethod(GetType(), methodName);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
            return Scheduler.Start(this, (IEnumerator)method.Invoke(this, args), methodName);
        }

        public void StopCoroutine(string methodName) { Scheduler.Stop(c => c.owner == this && c.methodName == methodName); }

        public void StopAllCoroutines() { Scheduler.Stop(c => c.owner == this); }
        #endregion

        #region Invoke
        public void Invoke(string methodName, float time) { Scheduler.AddInvoke(this, methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Scheduler.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke(string methodName) { Scheduler.CancelInvoke(this, methodName); }

        public bool IsInvoking(string methodName) { return Scheduler.IsInvoking(this, methodName); }
        #endregion

        public static void print(object message) { Debug.Log(message); }
    }
}
