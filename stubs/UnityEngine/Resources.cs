// Stand-in for the Unity engine: Resources, answering asset paths with placeholder prefabs, JSON data files and blank assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction { }

    /// <summary>
    /// A path's last segment N names the asset. A GameObject (or component) asked for is a prefab: an object N
    /// carrying the MonoBehaviour type named N, or N less a trailing "Prefab" (case ignored). Each of that
    /// component's serialized Component/GameObject fields gets a child named after the field, carrying the field's
    /// type (recursively, a type once along a chain; a GameObject or Transform field gets the bare child, an
    /// abstract type nothing); its lists, arrays, strings and [Serializable] objects start empty. Where
    /// Resources/&lt;path&gt;.json exists under the program's folder (case ignored), it then fills that component,
    /// or the ScriptableObject asked for; its "$children" names objects the code finds by path. Any other asset type is a blank placeholder named N. Assets are not in
    /// the scene; the same path gives the same asset.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> TypesByName = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private static int _assemblyCount;

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path.ToLowerInvariant() + "|" + systemTypeInstance.FullName;
            Object asset;
            if (!Cache.TryGetValue(key, out asset) || !asset) Cache[key] = asset = Create(path, systemTypeInstance);
            return asset;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        private static Object Create(string path, Type type)
        {
            string n = path.Substring(path.LastIndexOf('/') + 1);
            Type named = FindType(n) ?? (n.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase) ? FindType(n.Substring(0, n.Length - 6)) : null);
            if (named != null && !(type.IsAssignableFrom(named) || type == typeof(GameObject) && typeof(MonoBehaviour).IsAssignableFrom(named))) named = null;
            string json = ReadText(path + ".json");
            if (typeof(ScriptableObject).IsAssignableFrom(named ?? type))
            {
                Object data = (Object)Serialization.Create(named ?? type);
                data.name = n;
                if (json != null) JsonUtility.FromJsonOverwrite(json, data);
                return data;
            }
            if (type != typeof(Object) && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                Object blank = (Object)Serialization.Create(type);
                blank.name = n;
                return blank;
            }
            Type rootType = named ?? (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract ? type : null);
            GameObject prefab = new GameObject(n, false);
            if (json != null) AddChildren(prefab, json);
            if (rootType != null)
            {
                Component root = prefab.AddComponent(rootType);
                Furnish(root, new List<Type> { rootType });
                if (json != null) JsonUtility.FromJsonOverwrite(json, root);
            }
            return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
        }

        /// <summary>Gives the component's engine-object fields children to point to, and its other fields Unity's empty values.</summary>
        private static void Furnish(Component component, List<Type> chain)
        {
            Serialization.FillEmpty(component, 0);
            foreach (FieldInfo f in Serialization.Fields(component.GetType()))
            {
                Type t = f.FieldType;
                bool bare = t == typeof(GameObject) || t.IsAssignableFrom(typeof(Transform));
                if (!bare && (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract || chain.Contains(t))) continue;
                GameObject child = new GameObject(f.Name, false);
                child.transform.SetParent(component.transform, false);
                if (bare)
                {
                    f.SetValue(component, t == typeof(GameObject) ? (object)child : child.transform);
                    continue;
                }
                Component part = child.AddComponent(t);
                chain.Add(t);
                Furnish(part, chain);
                chain.RemoveAt(chain.Count - 1);
                f.SetValue(component, part);
            }
        }

        /// <summary>A prefab's JSON may name, under "$children", the objects that the code finds in it by path:
        /// each "a/b" path gets its objects (bare where missing), the last carrying the component type named
        /// by the value ("" for none).</summary>
        private static void AddChildren(GameObject prefab, string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                JsonElement children;
                if (!doc.RootElement.TryGetProperty("$children", out children)) return;
                foreach (JsonProperty child in children.EnumerateObject())
                {
                    Transform node = prefab.transform;
                    foreach (string part in child.Name.Split('/'))
                    {
                        Transform next = node.Find(part);
                        if (next == null)
                        {
                            next = new GameObject(part, false).transform;
                            next.SetParent(node, false);
                        }
                        node = next;
                    }
                    string typeName = child.Value.GetString();
                    if (typeName.Length > 0) node.gameObject.AddComponent(FindType(typeName));
                }
            }
        }

        /// <summary>The MonoBehaviour or ScriptableObject type of that simple name (case ignored) in any loaded assembly, global namespace first.</summary>
        private static Type FindType(string name)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (assemblies.Length != _assemblyCount)
            {
                _assemblyCount = assemblies.Length;
                TypesByName.Clear();
                foreach (Assembly assembly in assemblies)
                {
                    if (assembly != typeof(Object).Assembly && !Array.Exists(assembly.GetReferencedAssemblies(), a => a.Name == "UnityEngine")) continue;
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    foreach (Type t in types)
                    {
                        if (t == null || t.IsAbstract || t.IsGenericType || !typeof(MonoBehaviour).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t)) continue;
                        Type known;
                        if (!TypesByName.TryGetValue(t.Name, out known) || known.Namespace != null && t.Namespace == null) TypesByName[t.Name] = t;
                    }
                }
            }
            Type found;
            return TypesByName.TryGetValue(name, out found) ? found : null;
        }

        /// <summary>The text of Resources/&lt;relativePath&gt; under the program's folder, each name's case ignored; null if absent.</summary>
        private static string ReadText(string relativePath)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string part in relativePath.Split('/', '\\'))
            {
                path = Directory.Exists(path) ? Array.Find(Directory.GetFileSystemEntries(path), e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase)) : null;
                if (path == null) return null;
            }
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }
}
