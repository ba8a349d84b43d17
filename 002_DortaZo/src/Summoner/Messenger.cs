/*
 * Routes string-named events to delegates. Each Messenger class, plain or generic, owns its own
 * static table, so a listener added with one signature is reached only by a broadcast of that same
 * signature and type arguments; a generic class gets a separate table per closed type.
 * MessengerTable holds the shared add, remove and lookup logic, combining several handlers under
 * one name into a single multicast delegate that Broadcast calls in order of addition.
 */
using System;
using System.Collections.Generic;

namespace Summoner
{
    /// <summary>
    /// 消息表：每种签名的Messenger各有一张表，按消息名保存监听
    /// </summary>
    internal static class MessengerTable
    {
        public static void Add(Dictionary<string, Delegate> table, string eventType, Delegate handler)
        {
            Delegate listeners;
            // TryGetValue leaves listeners null for a new name, and Combine with null returns the
            // handler alone, so the first add needs no special case.
            table.TryGetValue(eventType, out listeners);
            table[eventType] = Delegate.Combine(listeners, handler);
        }

        public static void Remove(Dictionary<string, Delegate> table, string eventType, Delegate handler)
        {
            Delegate listeners;
            // Removing from an unknown name does nothing.
            if (!table.TryGetValue(eventType, out listeners))
            {
                return;
            }
            // Delegate.Remove takes off the last matching occurrence; removing the last handler
            // yields null, and the entry is dropped so a later broadcast sees no listener.
            listeners = Delegate.Remove(listeners, handler);
            if (listeners == null)
            {
                table.Remove(eventType);
            }
            else
            {
                table[eventType] = listeners;
            }
        }

        /// <summary>
        /// With REQUIRE_LISTENER a broadcast that nobody listens to throws; by default it is dropped.
        /// </summary>
        public static Delegate Get(Dictionary<string, Delegate> table, string eventType, MessengerMode mode)
        {
            Delegate listeners;
            // An entry exists only while it has at least one handler, because Remove deletes empty
            // ones, so a missing key is the no-listener case.
            if (!table.TryGetValue(eventType, out listeners) && mode == MessengerMode.REQUIRE_LISTENER)
            {
                throw new InvalidOperationException(string.Format("[Error]Messenger::Broadcast. No listener for \"{0}\".", eventType));
            }
            return listeners;
        }
    }

    /// <summary>
    /// 消息中心：广播时依次调用该消息名下、同一签名注册的所有监听
    /// </summary>
    public static class Messenger
    {
        /// <summary>
        /// The table for parameterless events; keys are the event names.
        /// </summary>
        private static readonly Dictionary<string, Delegate> _eventTable = new Dictionary<string, Delegate>();

        public static void AddListener(string eventType, Action handler)
        {
            MessengerTable.Add(_eventTable, eventType, handler);
        }

        public static void RemoveListener(string eventType, Action handler)
        {
            MessengerTable.Remove(_eventTable, eventType, handler);
        }

        public static void Broadcast(string eventType, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
        {
            // The as cast yields null for an absent entry; handlers run on the caller's thread,
            // and an exception in one stops the rest.
            Action listeners = MessengerTable.Get(_eventTable, eventType, mode) as Action;
            if (listeners != null)
            {
                listeners();
            }
        }
    }

    /// <summary>
    /// 带1个参数的消息
    /// </summary>
    public static class Messenger<T>
    {
        private static readonly Dictionary<string, Delegate> _eventTable = new Dictionary<string, Delegate>();

        public static void AddListener(string eventType, Action<T> handler)
        {
            MessengerTable.Add(_eventTable, eventType, handler);
        }

        public static void RemoveListener(string eventType, Action<T> handler)
        {
            MessengerTable.Remove(_eventTable, eventType, handler);
        }

        public static void Broadcast(string eventType, T arg1, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
        {
            Action<T> listeners = MessengerTable.Get(_eventTable, eventType, mode) as Action<T>;
            if (listeners != null)
            {
                listeners(arg1);
            }
        }
    }

    /// <summary>
    /// 带2个参数的消息
    /// </summary>
    public static class Messenger<T, U>
    {
        /// <summary>
        /// Keys here are independent of the one-argument table, so the same event name can carry a
        /// different payload in each.
        /// </summary>
        private static readonly Dictionary<string, Delegate> _eventTable = new Dictionary<string, Delegate>();

        public static void AddListener(string eventType, Action<T, U> handler)
        {
            MessengerTable.Add(_eventTable, eventType, handler);
        }

        public static void RemoveListener(string eventType, Action<T, U> handler)
        {
            MessengerTable.Remove(_eventTable, eventType, handler);
        }

        public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
        {
            Action<T, U> listeners = MessengerTable.Get(_eventTable, eventType, mode) as Action<T, U>;
            if (listeners != null)
            {
                listeners(arg1, arg2);
            }
        }
    }

    /// <summary>
    /// 带3个参数的消息
    /// </summary>
    public static class Messenger<T, U, V>
    {
        private static readonly Dictionary<string, Delegate> _eventTable = new Dictionary<string, Delegate>();

        public static void AddListener(string eventType, Action<T, U, V> handler)
        {
            MessengerTable.Add(_eventTable, eventType, handler);
        }

        public static void RemoveListener(string eventType, Action<T, U, V> handler)
        {
            MessengerTable.Remove(_eventTable, eventType, handler);
        }

        public static void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
        {
            Action<T, U, V> listeners = MessengerTable.Get(_eventTable, eventType, mode) as Action<T, U, V>;
            if (listeners != null)
            {
                listeners(arg1, arg2, arg3);
            }
        }
    }
}
