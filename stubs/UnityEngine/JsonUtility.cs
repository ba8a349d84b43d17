// Stand-in for the Unity engine: JsonUtility, reading the serialized fields (not properties) through System.Text.Json;
// objects it makes get "" for strings (and empty lists, new [Serializable] objects) that the JSON leaves out.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        /// <summary>Fills the object's serialized fields named in the JSON; the others keep their values.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                Fill(objectToOverwrite, doc.RootElement);
            }
        }

        private static void Fill(object target, JsonElement json)
        {
            if (json.ValueKind != JsonValueKind.Object) return;
            foreach (FieldInfo f in Serialization.Fields(target.GetType()))
            {
                JsonElement value;
                if (json.TryGetProperty(f.Name, out value) && !typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(target, Read(value, f.FieldType, f.GetValue(target)));
            }
        }

        /// <summary>The JSON value as the type; a struct may also come as an array of its fields' values, in order.</summary>
        internal static object Read(JsonElement json, Type type, object existing)
        {
            if (json.ValueKind == JsonValueKind.Null) return type.IsValueType ? existing : null;
            if (type == typeof(string)) return json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText();
            if (type == typeof(bool)) return json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.Number && json.GetDouble() != 0;
            if (type.IsEnum) return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString(), true) : Enum.ToObject(type, json.GetInt64());
            if (type.IsPrimitive)
            {
                string text = json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText();
                return Convert.ChangeType(double.Parse(text, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
            }
            Type element = Serialization.ElementType(type);
            if (element != null)
            {
                if (json.ValueKind != JsonValueKind.Array) return existing;
                int n = json.GetArrayLength(), i = 0;
                IList list = type.IsArray ? Array.CreateInstance(element, n) : (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in json.EnumerateArray())
                {
                    object value = Read(item, element, element.IsValueType ? Activator.CreateInstance(element) : null);
                    if (type.IsArray) list[i++] = value;
                    else list.Add(value);
                }
                return list;
            }
            object obj = existing ?? Serialization.Create(type);
            if (json.ValueKind == JsonValueKind.Array && type.IsValueType)
            {
                FieldInfo[] fields = Serialization.Fields(type);
                int k = 0;
                foreach (JsonElement item in json.EnumerateArray())
                {
                    if (k < fields.Length) fields[k].SetValue(obj, Read(item, fields[k].FieldType, fields[k++].GetValue(obj)));
                }
                return obj;
            }
            Fill(obj, json);
            // Strings, lists and objects the JSON leaves out read as Unity's serializer gives them: empty.
            if (existing == null) Serialization.FillEmpty(obj, 0);
            return obj;
        }
    }
}
