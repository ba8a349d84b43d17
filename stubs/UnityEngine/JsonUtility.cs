// Stand-in for the Unity engine: JsonUtility, reading the serialized fields (not properties) through System.Text.Json.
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

        private static object Read(JsonElement json, Type type, object existing)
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
            Fill(obj, json);
            return obj;
        }
    }
}
