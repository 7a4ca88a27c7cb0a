// Stand-in for Unity's JsonUtility, with its rules: public and [SerializeField] fields of [Serializable] classes,
// lists and nested classes; a null class field is written as an object of defaults, a null string as "".
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        /// <summary>
        /// Only this two-argument overload exists here; Unity also offers ToJson(object) without
        /// the prettyPrint argument.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return string.Empty;
            var sb = new StringBuilder();
            WriteObject(sb, obj, prettyPrint, 0);
            return sb.ToString();
        }

        public static T FromJson<T>(string json)
        {
            // Malformed text throws System.Text.Json's JsonException, which is not an
            // ArgumentException. Unity's FromJson throws ArgumentException with a "JSON parse
            // error" message, so a catch written for Unity misses it here.
            using var doc = JsonDocument.Parse(json);
            return (T)ReadValue(doc.RootElement, typeof(T), 0);
        }

        static void WriteObject(StringBuilder sb, object obj, bool pretty, int depth)
        {
            sb.Append('{');
            bool first = true;
            foreach (var f in Cloner.SerializedFields(obj.GetType()))
            {
                if (typeof(Object).IsAssignableFrom(f.FieldType) || typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                if (!first) sb.Append(',');
                first = false;
                NewLine(sb, pretty, depth + 1);
                sb.Append('"').Append(f.Name).Append("\":");
                if (pretty) sb.Append(' ');
                WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, depth + 1);
            }
            if (!first) NewLine(sb, pretty, depth);
            sb.Append('}');
        }

        static void NewLine(StringBuilder sb, bool pretty, int depth)
        {
            if (pretty) sb.Append('\n').Append(' ', depth * 4);
        }

        static void WriteValue(StringBuilder sb, object value, Type type, bool pretty, int depth)
        {
            if (value == null) value = Cloner.NewDefault(type, depth);
            switch (value)
            {
                case null:
                    sb.Append("{}");
                    return;
                case string s:
                    sb.Append(JsonSerializer.Serialize(s));
                    return;
                case bool b:
                    sb.Append(b ? "true" : "false");
                    return;
                case Enum e:
                    sb.Append(Convert.ToInt64(e).ToString(CultureInfo.InvariantCulture));
                    return;
                case float f:
                    sb.Append(f.ToString("R", CultureInfo.InvariantCulture));
                    return;
                case double d:
                    sb.Append(d.ToString("R", CultureInfo.InvariantCulture));
                    return;
                case IConvertible c when type.IsPrimitive:
                    sb.Append(c.ToString(CultureInfo.InvariantCulture));
                    return;
                case IList list:
                    var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    sb.Append('[');
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i > 0) sb.Append(',');
                        NewLine(sb, pretty, depth + 1);
                        WriteValue(sb, list[i], element, pretty, depth + 1);
                    }
                    if (list.Count > 0) NewLine(sb, pretty, depth);
                    sb.Append(']');
                    return;
                default:
                    WriteObject(sb, value, pretty, depth);
                    return;
            }
        }

        static object ReadValue(JsonElement e, Type type, int depth)
        {
            if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : string.Empty;
            if (type == typeof(bool)) return e.ValueKind == JsonValueKind.True;
            if (type.IsEnum) return Enum.ToObject(type, e.GetInt64());
            if (type == typeof(float) || type == typeof(double)) return Convert.ChangeType(e.GetDouble(), type, CultureInfo.InvariantCulture);
            if (type.IsPrimitive) return Convert.ChangeType(e.GetInt64(), type, CultureInfo.InvariantCulture);
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>)))
            {
                var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = new System.Collections.Generic.List<object>();
                if (e.ValueKind == JsonValueKind.Array)
                    foreach (var item in e.EnumerateArray()) items.Add(ReadValue(item, element, depth + 1));
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in items) list.Add(item);
                return list;
            }
            var obj = Cloner.Create(type);
            if (e.ValueKind != JsonValueKind.Object) return obj;
            foreach (var f in Cloner.SerializedFields(type))
            {
                if (typeof(Object).IsAssignableFrom(f.FieldType) || typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                if (e.TryGetProperty(f.Name, out var value)) f.SetValue(obj, ReadValue(value, f.FieldType, depth + 1));
            }
            return obj;
        }
    }
}
