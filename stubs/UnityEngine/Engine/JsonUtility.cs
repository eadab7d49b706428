// Stand-in for Unity's JsonUtility: public fields and [SerializeField] non-public fields (no properties), nested [Serializable] types, arrays and List<T>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            // A null argument gives an empty string here, and a primitive, string, enum, array or
            // list argument throws ArgumentException; only other objects are written as a JSON
            // object.
            if (obj == null) return "";
            var t = obj.GetType();
            if (t.IsPrimitive || t == typeof(string) || t.IsEnum || t.IsArray || IsList(t))
                throw new ArgumentException("JSON must represent an object type.");
            var sb = new StringBuilder();
            WriteObject(sb, obj, t, 0);
            if (!prettyPrint) return sb.ToString();
            using var doc = JsonDocument.Parse(sb.ToString());
            return JsonSerializer.Serialize(doc.RootElement, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            var chain = new List<Type>();
            for (var b = t; b != null && b != typeof(object) && b != typeof(ValueType); b = b.BaseType) chain.Insert(0, b);
            foreach (var b in chain)
                foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || f.Name.Contains('<')) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
                }
        }

        // Nested values Unity writes: primitives, strings, enums, [Serializable] classes/structs,
        // Unity's own value structs (Vector3, Color…), arrays and lists of those.
        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t == typeof(string) || t.IsEnum) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            // This check accepts a list whose elements are themselves lists or arrays, unlike
            // Unity's serializer, which does not serialize nested lists or arrays.
            if (IsList(t)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsValueType && t.Namespace == "UnityEngine") return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsGenericTypeDefinition;
        }

        static void WriteObject(StringBuilder sb, object obj, Type t, int depth)
        {
            sb.Append('{');
            bool first = true;
            foreach (var f in Fields(t))
            {
                if (!Serializable(f.FieldType)) continue;
                if (!first) sb.Append(',');
                first = false;
                WriteString(sb, f.Name);
                sb.Append(':');
                WriteValue(sb, f.GetValue(obj), f.FieldType, depth + 1);
            }
            sb.Append('}');
        }

        static void WriteValue(StringBuilder sb, object v, Type t, int depth)
        {
            if (t == typeof(string)) { WriteString(sb, (string)v ?? ""); return; }
            if (t == typeof(bool)) { sb.Append((bool)v ? "true" : "false"); return; }
            if (t.IsEnum) { sb.Append(Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture)); return; }
            if (t == typeof(float) || t == typeof(double))
            {
                double d = Convert.ToDouble(v);
                string s = t == typeof(float) ? ((float)v).ToString("R", CultureInfo.InvariantCulture) : d.ToString("R", CultureInfo.InvariantCulture);
                if (double.IsNaN(d) || double.IsInfinity(d)) s = "0";
                else if (s.IndexOfAny(new[] { '.', 'E', 'e' }) < 0) s += ".0";
                sb.Append(s);
                return;
            }
            if (t == typeof(char)) { WriteString(sb, v.ToString()); return; }
            if (t.IsPrimitive) { sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture)); return; }
            if (t.IsArray || IsList(t))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                sb.Append('[');
                if (v != null)
                {
                    bool first = true;
                    foreach (var e in (IEnumerable)v) { if (!first) sb.Append(','); first = false; WriteValue(sb, e, et, depth + 1); }
                }
                sb.Append(']');
                return;
            }
            // Unity writes a null nested object as a default one (and stops at depth 10).
            if (v == null && depth <= 10) v = Activator.CreateInstance(t, true);
            if (v == null || depth > 10) { sb.Append("{}"); return; }
            WriteObject(sb, v, t, depth);
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
