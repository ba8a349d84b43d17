// Stand-in for the Unity engine: the scene's objects, the Unity messages found by name, activation and destruction.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        /// <summary>Scene objects and scene MonoBehaviours, in creation order.</summary>
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, float>> PendingDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        #region Messages
        /// <summary>The instance method so named with at most one parameter, public or not, declared on the type or a base.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> known;
            if (!Methods.TryGetValue(type, out known)) Methods[type] = known = new Dictionary<string, MethodInfo>();
            MethodInfo found;
            if (known.TryGetValue(name, out found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters && (found == null || m.GetParameters().Length == 0)) found = m;
                }
            }
            return known[name] = found;
        }

        /// <summary>Calls a Unity message (no arguments); an exception is printed and the loop goes on. Returns the method's result.</summary>
        internal static object Call(MonoBehaviour target, string name)
        {
            MethodInfo method = FindMethod(target.GetType(), name);
            return method == null || method.GetParameters().Length > 0 ? null : Invoke(target, method, null);
        }

        /// <summary>Delivers a SendMessage; true when the target has such a method.</summary>
        internal static bool Send(MonoBehaviour target, string name, object value)
        {
            MethodInfo method = FindMethod(target.GetType(), name);
            if (method == null) return false;
            ParameterInfo[] parameters = method.GetParameters();
            object arg = value == null && parameters.Length == 1 && parameters[0].ParameterType.IsValueType ? Activator.CreateInstance(parameters[0].ParameterType) : value;
            Invoke(target, method, parameters.Length == 1 ? new object[] { arg } : null);
            return true;
        }

        private static object Invoke(MonoBehaviour target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }
        #endregion

        #region Activation
        /// <summary>Brings every MonoBehaviour in the object's subtree in line with its active and enabled state.</summary>
        internal static void Refresh(GameObject root)
        {
            List<GameObject> subtree = new List<GameObject> { root };
            for (int i = 0; i < subtree.Count; i++)
            {
                foreach (Component c in subtree[i].components.ToArray()) if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
                foreach (Transform child in subtree[i].transform) subtree.Add(child.gameObject);
            }
        }

        /// <summary>Awake when first active in the scene, then OnEnable or OnDisable as the state changes.
        /// Deactivated or destroyed objects lose their coroutines.</summary>
        internal static void Refresh(MonoBehaviour b)
        {
            GameObject go = b.gameObject;
            if (!b.awoken && !b.destroyed && go.inScene && go.activeInHierarchy)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            bool active = !b.destroyed && go.inScene && go.activeInHierarchy;
            if (active && b.enabledFlag && !b.enableCalled)
            {
                b.enableCalled = true;
                Call(b, "OnEnable");
            }
            else if (!(active && b.enabledFlag) && b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, "OnDisable");
            }
            if (!active) Scheduler.Stop(c => c.owner == b);
        }

        /// <summary>Start (a coroutine if it yields) for each enabled behaviour before its first update.</summary>
        internal static void RunStarts()
        {
            foreach (MonoBehaviour b in Behaviours.ToArray())
            {
                if (b.started || !b.enableCalled || b.destroyed) continue;
                b.started = true;
                object routine = Call(b, "Start");
                if (routine is System.Collections.IEnumerator) b.StartCoroutine((System.Collections.IEnumerator)routine);
            }
        }

        /// <summary>Calls the message on each started, enabled and active behaviour.</summary>
        internal static void Update(string message)
        {
            RunStarts();
            foreach (MonoBehaviour b in Behaviours.ToArray())
            {
                if (b.started && b.enableCalled && !b.destroyed) Call(b, message);
            }
        }
        #endregion

        #region Destruction
        internal static void QueueDestroy(Object obj, float delay)
        {
            PendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        /// <summary>Destroys what is due, including what OnDestroy asks to destroy in turn.</summary>
        internal static void RunDestroys()
        {
            for (int i = 0; i < PendingDestroys.Count; i++)
            {
                if (PendingDestroys[i].Value > Time.time) continue;
                Object obj = PendingDestroys[i].Key;
                PendingDestroys.RemoveAt(i--);
                if (obj) DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (component is Transform) go = component.gameObject;
            if (go == null)
            {
                if (component is MonoBehaviour) Retire((MonoBehaviour)component);
                if (component != null) component.gameObject.components.Remove(component);
                obj.destroyed = true;
                return;
            }
            List<GameObject> subtree = new List<GameObject> { go };
            for (int i = 0; i < subtree.Count; i++)
            {
                foreach (Transform child in subtree[i].transform) subtree.Add(child.gameObject);
            }
            foreach (GameObject g in subtree)
            {
                foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) Retire((MonoBehaviour)c);
            }
            go.transform.DetachFromParent();
            foreach (GameObject g in subtree)
            {
                foreach (Component c in g.components) c.destroyed = true;
                g.destroyed = true;
                Objects.Remove(g);
            }
        }

        /// <summary>OnDisable, then OnDestroy if Awake ran; coroutines and invokes end.</summary>
        private static void Retire(MonoBehaviour b)
        {
            if (b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, "OnDisable");
            }
            if (b.awoken) Call(b, "OnDestroy");
            b.destroyed = true;
            Behaviours.Remove(b);
            Scheduler.Stop(c => c.owner == b);
            Scheduler.CancelInvoke(b, null);
        }
        #endregion
    }
}
