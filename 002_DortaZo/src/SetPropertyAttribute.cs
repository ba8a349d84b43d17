/*
 * Marks a single field with a property name; the attribute only stores that name.
 */
using System;

/// <summary>
/// 标记序列化字段：在编辑器中修改该字段时，通过名为Name的属性赋值
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class SetPropertyAttribute : Attribute
{
    public SetPropertyAttribute(string name)
    {
        Name = name;
    }

    public string Name { get; private set; }
}
