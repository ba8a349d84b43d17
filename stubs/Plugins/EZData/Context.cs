// Stand-in for the UI data-binding plug-in (EZData): Context, the base of data contexts, finding members by dot path.
using System;
using System.Reflection;

namespace EZData
{
    /// <summary>
    /// Paths name members of the context, one per dot: every part but the last names a member
    /// holding the next object; a last part "X" names the property member "XProperty", a
    /// collection member "X" or a command method "X".
    /// </summary>
    public class Context : IContext
    {
        public Delegate FindCommand(string path, IBinding binding)
        {
            string name;
            object target = FindOwner(path, out name);
            if (target == null)
            {
                return null;
            }
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
            if (method == null)
            {
                return null;
            }
            Type type = method.GetParameters().Length == 0 ? typeof(Command) : typeof(CommandObject);
            return Delegate.CreateDelegate(type, target, method, false);
        }

        public Property<T> FindProperty<T>(string path, IBinding binding)
        {
            string name;
            object target = FindOwner(path, out name);
            return target == null ? null : GetMember(target, name + "Property") as Property<T>;
        }

        /// <summary>
        /// Enum values are kept in int properties.
        /// </summary>
        public Property<int> FindEnumProperty(string path, IBinding binding)
        {
            return FindProperty<int>(path, binding);
        }

        public Collection FindCollection(string path, IBinding binding)
        {
            string name;
            object target = FindOwner(path, out name);
            return target == null ? null : GetMember(target, name) as Collection;
        }

        private object FindOwner(string path, out string name)
        {
            string[] parts = (path ?? string.Empty).Split('.');
            object target = this;
            for (int i = 0; i < parts.Length - 1 && target != null; ++i)
            {
                target = GetMember(target, parts[i]);
            }
            name = parts[parts.Length - 1];
            return target;
        }

        private static object GetMember(object target, string name)
        {
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                return property.GetValue(target, null);
            }
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            return field == null ? null : field.GetValue(target);
        }
    }
}
