// Stand-in for the Unity engine: Resources, answering asset paths with placeholder prefabs, JSON data files and blank assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction { }

    /// <summary>
    /// A path's last segment N names the asset. A GameObject (or component) asked for is a prefab: an object N
    /// carrying the MonoBehaviour type named N, or N less a trailing "Prefab" (case ignored). Each serialized
    /// Component/GameObject field of its components gets a child named after the field, carrying the field's
    /// type (recursively, a type once along a chain; a GameObject or Transform field gets the bare child, an
    /// abstract type nothing); strings, lists, arrays and [Serializable] objects start empty. Where
    /// Resources/&lt;path&gt;.json exists under the program's folder (case ignored), it then fills that prefab, or
    /// the ScriptableObject asked for. A prefab's JSON may give:
    /// "$root": the root's component type(s), space-separated, in place of the class named like N;
    /// "$children": path -> component type(s) ("" for none, engine types too); a segment naming a serialized
    ///   field is that field's object; what is placed is furnished as above; array and List fields of engine
    ///   objects are filled, in order, from the children of the object named after the field (the component's
    ///   child, else the first so named further down);
    /// "$values": path ("" for the root) -> serialized fields (or public properties, such as a Transform's
    ///   localPosition as [x, y, z]) of the components there; a string for an engine-object field is the path
    ///   of its object from the root (the child furnished for the field then goes);
    /// "$tags": path -> tag; "$inactive": the paths that start inactive;
    /// "$clips": the clips of the root's Animation, name -> { "length": seconds, "event": message sent at the end,
    ///   "show": the paths, from the root, of the objects the clip turns active as it starts };
    /// and, under any other key, the root components' serialized fields, as JsonUtility reads them.
    /// Any other asset type is a blank placeholder named N. Assets are not in the scene; the same path gives the same asset.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> TypesByName = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private static readonly JsonDocumentOptions Options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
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
                Serialization.FillEmpty(data, 0);
                return data;
            }
            if (type != typeof(Object) && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                Object blank = (Object)Serialization.Create(type);
                blank.name = n;
                return blank;
            }
            GameObject prefab = new GameObject(n, false);
            List<Type> rootTypes = new List<Type>();
            Type rootType = named ?? (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract ? type : null);
            if (rootType != null) rootTypes.Add(rootType);
            if (json == null)
            {
                Build(prefab, rootTypes, default(JsonElement));
            }
            else
            {
                using (JsonDocument doc = JsonDocument.Parse(json, Options))
                {
                    JsonElement rootNames;
                    if (doc.RootElement.TryGetProperty("$root", out rootNames)) rootTypes = Types(rootNames.GetString());
                    Build(prefab, rootTypes, doc.RootElement);
                }
            }
            return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
        }

        #region Prefabs
        /// <summary>Places the JSON's children, the root components, furnishes every component, fills the arrays, then the values.</summary>
        private static void Build(GameObject prefab, List<Type> rootTypes, JsonElement json)
        {
            bool hasJson = json.ValueKind == JsonValueKind.Object;
            JsonElement section;
            if (hasJson && json.TryGetProperty("$children", out section))
            {
                foreach (JsonProperty child in section.EnumerateObject())
                {
                    GameObject node = Node(prefab, child.Name);
                    foreach (Type t in Types(child.Value.GetString())) Part(node, t);
                }
            }
            List<Component> roots = new List<Component>();
            foreach (Type t in rootTypes) roots.Add(Part(prefab, t));
            HashSet<Component> furnished = new HashSet<Component>();
            foreach (Component root in roots) Furnish(root, new List<Type> { root.GetType() }, furnished);
            Complete(prefab, furnished);
            if (!hasJson) return;
            if (json.TryGetProperty("$values", out section))
            {
                foreach (JsonProperty values in section.EnumerateObject()) SetValues(prefab, Node(prefab, values.Name), values.Value);
                Complete(prefab, furnished);
            }
            if (json.TryGetProperty("$tags", out section))
            {
                foreach (JsonProperty tag in section.EnumerateObject()) Node(prefab, tag.Name).tag = tag.Value.GetString();
            }
            if (json.TryGetProperty("$inactive", out section))
            {
                foreach (JsonElement inactive in section.EnumerateArray()) Node(prefab, inactive.GetString()).SetActive(false);
            }
            if (json.TryGetProperty("$clips", out section))
            {
                Animation animation = prefab.GetComponent<Animation>() ?? (Animation)Part(prefab, typeof(Animation));
                foreach (JsonProperty clip in section.EnumerateObject())
                {
                    JsonElement length, message, show;
                    List<string> shown = new List<string>();
                    if (clip.Value.TryGetProperty("show", out show)) foreach (JsonElement path in show.EnumerateArray()) shown.Add(path.GetString());
                    animation.AddClip(clip.Name, clip.Value.TryGetProperty("length", out length) ? length.GetSingle() : 1f,
                        clip.Value.TryGetProperty("event", out message) ? message.GetString() : null, shown);
                }
            }
            string text = json.GetRawText();
            foreach (Component root in roots) JsonUtility.FromJsonOverwrite(text, root);
        }

        /// <summary>Furnishes the components that "$children" or "$values" placed, and fills the arrays, until nothing new is added.</summary>
        private static void Complete(GameObject prefab, HashSet<Component> furnished)
        {
            int count;
            do
            {
                Component[] all = prefab.GetComponentsInChildren<Component>(true);
                count = all.Length;
                foreach (Component c in all)
                {
                    Furnish(c, new List<Type> { c.GetType() }, furnished);
                    FillArrays(c);
                }
            }
            while (prefab.GetComponentsInChildren<Component>(true).Length != count);
        }

        /// <summary>The object at the path ("a/b", "" for the root), made bare where missing.</summary>
        private static GameObject Node(GameObject prefab, string path)
        {
            Transform node = prefab.transform;
            if (path.Length == 0) return prefab;
            foreach (string part in path.Split('/'))
            {
                Transform next = node.Find(part);
                if (next == null)
                {
                    next = new GameObject(part, false).transform;
                    next.SetParent(node, false);
                }
                node = next;
            }
            return node.gameObject;
        }

        /// <summary>The object's component of the type, added if it has none.</summary>
        private static Component Part(GameObject node, Type t)
        {
            return node.GetComponent(t) ?? node.AddComponent(t);
        }

        /// <summary>Gives the component's engine-object fields the child named after the field (made where missing) and
        /// that child's component of the field's type.</summary>
        private static void Furnish(Component component, List<Type> chain, HashSet<Component> furnished)
        {
            if (!furnished.Add(component)) return;
            foreach (FieldInfo f in Serialization.Fields(component.GetType()))
            {
                Type t = f.FieldType;
                bool bare = t == typeof(GameObject) || t.IsAssignableFrom(typeof(Transform));
                if (!bare && !typeof(Component).IsAssignableFrom(t) || f.GetValue(component) as Object) continue;
                Transform child = component.transform.Find(f.Name);
                if (child == null)
                {
                    if (!bare && (t.IsAbstract || chain.Contains(t))) continue;
                    child = new GameObject(f.Name, false).transform;
                    child.SetParent(component.transform, false);
                }
                if (bare)
                {
                    f.SetValue(component, t == typeof(GameObject) ? (object)child.gameObject : child);
                    continue;
                }
                Component part = child.gameObject.GetComponent(t);
                if (part == null && t.IsAbstract) continue;
                part = part ?? child.gameObject.AddComponent(t);
                f.SetValue(component, part);
                chain.Add(t);
                Furnish(part, chain, furnished);
                chain.RemoveAt(chain.Count - 1);
            }
        }

        /// <summary>Fills each array or List field of engine objects, in order, from the children of the object named after the field.</summary>
        private static void FillArrays(Component component)
        {
            foreach (FieldInfo f in Serialization.Fields(component.GetType()))
            {
                Type element = Serialization.ElementType(f.FieldType);
                if (element == null || !typeof(Object).IsAssignableFrom(element)) continue;
                Transform holder = Descendant(component.transform, f.Name);
                if (holder == null) continue;
                IList list = f.FieldType.IsArray ? Array.CreateInstance(element, holder.childCount) : (IList)Activator.CreateInstance(f.FieldType);
                for (int i = 0; i < holder.childCount; i++)
                {
                    object item = Element(holder.GetChild(i).gameObject, element);
                    if (f.FieldType.IsArray) list[i] = item;
                    else list.Add(item);
                }
                f.SetValue(component, list);
            }
        }

        /// <summary>The child so named, else the first one so named further down (a panel's buttons).</summary>
        private static Transform Descendant(Transform parent, string name)
        {
            Transform found = parent.Find(name);
            for (int i = 0; found == null && i < parent.childCount; i++) found = Descendant(parent.GetChild(i), name);
            return found;
        }

        /// <summary>The object, or its component of the type (added where missing and the type is not abstract).</summary>
        private static object Element(GameObject node, Type type)
        {
            if (type == typeof(GameObject)) return node;
            if (type.IsAssignableFrom(typeof(Transform))) return node.transform;
            Component part = node.GetComponent(type);
            return part == null && !type.IsAbstract && typeof(Component).IsAssignableFrom(type) ? node.AddComponent(type) : part;
        }

        /// <summary>Sets, on each component of the node, the serialized fields or public properties that the JSON names.</summary>
        private static void SetValues(GameObject prefab, GameObject node, JsonElement values)
        {
            foreach (JsonProperty value in values.EnumerateObject())
            {
                foreach (Component c in node.components.ToArray())
                {
                    FieldInfo field = Array.Find(Serialization.Fields(c.GetType()), f => f.Name == value.Name);
                    if (field != null)
                    {
                        GameObject made = Holder(field.GetValue(c));
                        field.SetValue(c, typeof(Object).IsAssignableFrom(field.FieldType)
                            ? Element(Node(prefab, value.Value.GetString()), field.FieldType)
                            : JsonUtility.Read(value.Value, field.FieldType, field.GetValue(c)));
                        // The child furnished for the field goes once the field points at another object.
                        if (made != null && made.name == field.Name && made.transform.parent == c.transform && made != Holder(field.GetValue(c))) Object.DestroyImmediate(made);
                        continue;
                    }
                    PropertyInfo property = c.GetType().GetProperty(value.Name, BindingFlags.Instance | BindingFlags.Public);
                    if (property != null && property.CanWrite) property.SetValue(c, JsonUtility.Read(value.Value, property.PropertyType, property.GetValue(c)));
                }
            }
        }

        /// <summary>The engine object's GameObject (null for other values).</summary>
        private static GameObject Holder(object value)
        {
            Component component = value as Component;
            return component != null ? component.gameObject : value as GameObject;
        }

        /// <summary>The component types named in a space-separated list.</summary>
        private static List<Type> Types(string names)
        {
            List<Type> types = new List<Type>();
            foreach (string name in names.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Type t = FindType(name);
                if (t == null) throw new ArgumentException("Resources: no component type named " + name);
                types.Add(t);
            }
            return types;
        }
        #endregion

        /// <summary>The component or ScriptableObject type of that simple name (case ignored) in any loaded assembly, global namespace first.</summary>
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
                        if (t == null || t.IsAbstract || t.IsGenericType || !typeof(Component).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t)) continue;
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
