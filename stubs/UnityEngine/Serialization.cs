// Stand-in for the Unity engine: Unity's serialization rules (which fields are saved) and the deep copy Instantiate makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Serialization
    {
        private static readonly Dictionary<Type, FieldInfo[]> FieldCache = new Dictionary<Type, FieldInfo[]>();

        /// <summary>The serialized fields of the type and its bases: instance fields that are public or
        /// [SerializeField], not [NonSerialized], readonly or const, of a type Unity can save.</summary>
        internal static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] fields;
            if (FieldCache.TryGetValue(type, out fields)) return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && IsSaved(f.FieldType)) list.Add(f);
                }
            }
            return FieldCache[type] = list.ToArray();
        }

        /// <summary>Primitives, strings, enums, engine objects, structs, [Serializable] classes, and arrays/List&lt;T&gt; of those.</summary>
        internal static bool IsSaved(Type t)
        {
            Type element = ElementType(t);
            if (element != null) return ElementType(element) == null && IsSaved(element);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsInterface || t.IsAbstract || t.IsPointer || typeof(Delegate).IsAssignableFrom(t) || t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary>The element type of an array or List&lt;T&gt;, else null.</summary>
        internal static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : null;
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        /// <summary>A new instance through its parameterless constructor (public or not), else uninitialised.</summary>
        internal static object Create(Type t)
        {
            return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
        }

        /// <summary>Gives null serialized strings, lists, arrays and [Serializable] objects the empty values Unity's loading gives them.</summary>
        internal static void FillEmpty(object obj, int depth)
        {
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                Type t = f.FieldType, element = ElementType(t);
                if (f.GetValue(obj) != null || typeof(Object).IsAssignableFrom(t) || t.IsValueType || depth > 10) continue;
                object value = t == typeof(string) ? "" : element == null ? Create(t) : t.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(t);
                if (element == null && t != typeof(string)) FillEmpty(value, depth + 1);
                f.SetValue(obj, value);
            }
        }

        /// <summary>Copies the serialized fields; engine objects found in <paramref name="map"/> become their copies.</summary>
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), f.FieldType, map, 0));
        }

        private static object Copy(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || type.IsPrimitive || type.IsEnum || type == typeof(string)) return value;
            Object obj = value as Object;
            if (obj != null) return map.TryGetValue(obj, out Object copy) ? copy : value;
            Type element = ElementType(type);
            if (element != null)
            {
                IList source = (IList)value;
                IList list = type.IsArray ? Array.CreateInstance(element, source.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < source.Count; i++)
                {
                    object item = Copy(source[i], element, map, depth);
                    if (type.IsArray) list[i] = item;
                    else list.Add(item);
                }
                return list;
            }
            if (depth > 10) return null;
            object result = Create(value.GetType());
            foreach (FieldInfo f in Fields(value.GetType())) f.SetValue(result, Copy(f.GetValue(value), f.FieldType, map, depth + 1));
            return result;
        }
    }
}
