// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object (identity, null once destroyed, Instantiate, Destroy, Find).
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        private static int _lastId;
        private readonly int _id = Interlocked.Increment(ref _lastId);
        private string _name;
        internal bool destroyed;

        /// <summary>A component shares its GameObject's name.</summary>
        public string name
        {
            get { Component c = this as Component; return c != null ? c.gameObject.name : _name; }
            set { Component c = this as Component; if (c != null) c.gameObject.name = value; else _name = value; }
        }

        public int GetInstanceID() { return _id; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && this == null; }

        public override int GetHashCode() { return _id; }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed, yNull = (object)y == null || y.destroyed;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return (object)exists != null && !exists.destroyed; }

        #region Instantiate
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, Quaternion.identity); }

        /// <summary>Deep-copies the original's whole GameObject hierarchy (or a plain object's fields): serialized
        /// fields are copied, references into the copied hierarchy point to the copies. The copy enters the scene.</summary>
        private static Object Clone(Object original, Vector3? position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            if (source == null)
            {
                Object copy = (Object)Serialization.Create(original.GetType());
                Serialization.CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject clone = source.CloneInto(map, null);
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                if (pair.Key is Component && !(pair.Key is Transform)) Serialization.CopyFields(pair.Key, pair.Value, map);
            }
            clone.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                clone.transform.position = position.Value;
                clone.transform.rotation = rotation;
            }
            clone.EnterScene();
            return map[original];
        }
        #endregion

        #region Destroy and find
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys the object at the end of the frame in which <paramref name="t"/> seconds have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj) Lifecycle.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj) Lifecycle.DestroyNow(obj);
        }

        /// <summary>The stand-in never unloads a scene, so every object already survives.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>Components of the type on active scene objects, in an array of that element type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (GameObject go in Lifecycle.Objects)
            {
                if (go.activeInHierarchy) go.Collect(type, false, false, found);
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
        #endregion
    }
}
