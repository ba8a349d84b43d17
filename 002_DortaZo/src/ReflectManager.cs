/*
 * Finds and calls methods by an attribute key instead of by method name. GetMethods scans a type
 * once and caches its key-to-method table. Invoke looks the key up, pads missing arguments with
 * defaults, and for instance methods reuses one cached instance per type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 反射调用：按APIMethod特性的FunctionName调用T中的方法，T的实例创建一次后复用
/// </summary>
public static class ReflectManager
{
    private static readonly Dictionary<Type, Dictionary<object, MethodInfo>> _methodMap = new Dictionary<Type, Dictionary<object, MethodInfo>>();

    /// <summary>
    /// One instance per type, created on the first instance-method call and never removed.
    /// </summary>
    private static readonly Dictionary<Type, object> _targetMap = new Dictionary<Type, object>();

    /// <summary>
    /// 调用T中FunctionName等于functionName的方法，返回方法的返回值；没有该方法时返回null。
    /// Parameters left out take their declared default values.
    /// </summary>
    public static object Invoke<T>(object functionName, params object[] args)
    {
        Type type = typeof(T);
        MethodInfo method;
        // Keys are compared with the value's own Equals, so functionName must match FunctionName
        // in both type and value.
        if (!GetMethods(type).TryGetValue(functionName, out method))
        {
            Debug.LogError(string.Format("[Error]ReflectManager::Invoke. {0} has no APIMethod {1}!", type.Name, functionName));
            return null;
        }

        ParameterInfo[] parameters = method.GetParameters();
        // Example: a method with three parameters called with one argument gets [a, default2,
        // default3]; more arguments than parameters are passed on unchanged.
        if (args.Length < parameters.Length)
        {
            object[] fullArgs = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                fullArgs[i] = i < args.Length ? args[i] : parameters[i].DefaultValue;
            }
            args = fullArgs;
        }

        object target = null;
        if (!method.IsStatic && !_targetMap.TryGetValue(type, out target))
        {
            // The true flag allows a non-public constructor.
            target = Activator.CreateInstance(type, true);
            _targetMap.Add(type, target);
        }
        return method.Invoke(target, args);
    }

    /// <summary>
    /// 收集type中带APIMethod特性的方法（公有和私有）
    /// </summary>
    private static Dictionary<object, MethodInfo> GetMethods(Type type)
    {
        Dictionary<object, MethodInfo> methods;
        if (!_methodMap.TryGetValue(type, out methods))
        {
            methods = new Dictionary<object, MethodInfo>();
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (MethodInfo method in type.GetMethods(flags))
            {
                APIMethodAttribute api = Attribute.GetCustomAttribute(method, typeof(APIMethodAttribute)) as APIMethodAttribute;
                if (null != api)
                {
                    // If two methods share a FunctionName, the one listed later replaces the
                    // earlier one.
                    methods[api.FunctionName] = method;
                }
            }
            _methodMap.Add(type, methods);
        }
        return methods;
    }
}
