/*
 * Marks a method with one FunctionName value that a reflection-based lookup compares against.
 */
using System;

/// <summary>
/// 标记可由ReflectManager按名字调用的方法。FunctionName可以是字符串或枚举值（如MsgCmdDef），
/// Invoke按相等比较查找
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public class APIMethodAttribute : Attribute
{
    public object FunctionName { get; set; }
}
