// Stand-in for the game's server: small helpers over LitJson's JsonData used by every handler.
using System;
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
    public static class J
    {
        public static JsonData Arr(params object[] items)
        {
            var a = new JsonData();
            a.SetJsonType(JsonType.Array);
            foreach (var i in items) a.Add(Wrap(i));
            return a;
        }

        public static JsonData Obj(params object[] kv)
        {
            var o = new JsonData();
            o.SetJsonType(JsonType.Object);
            for (int i = 0; i + 1 < kv.Length; i += 2) o[(string)kv[i]] = Wrap(kv[i + 1]);
            return o;
        }

        public static JsonData Wrap(object v)
        {
            switch (v)
            {
                case null: return null;
                case JsonData d: return d;
                case int i: return new JsonData(i);
                case long l: return new JsonData(l);
                case bool b: return new JsonData(b);
                case double d: return new JsonData(d);
                case float f: return new JsonData((double)f);
                case string s: return new JsonData(s);
                default: return new JsonData(v);
            }
        }

        public static JsonData Parse(string s) => JsonMapper.ToObject(s);

        public static long L(JsonData d, long def = 0)
        {
            if (d == null) return def;
            switch (d.GetJsonType())
            {
                case JsonType.Int: return (int)d;
                case JsonType.Long: return (long)d;
                case JsonType.Double: return (long)(double)d;
                case JsonType.Boolean: return (bool)d ? 1 : 0;
                case JsonType.String: return long.TryParse((string)d, out var v) ? v : def;
                default: return def;
            }
        }
        public static int I(JsonData d, int def = 0) => (int)L(d, def);
        public static string S(JsonData d) =>
            d == null ? "" : d.IsString ? (string)d : d.ToJson();

        /// <summary>Field of an object, or null when the object or the key is missing.</summary>
        public static JsonData F(JsonData o, string key) =>
            o != null && o.IsObject && o.ContainsKey(key) ? o[key] : null;
        public static long L(JsonData o, string key, long def = 0) => L(F(o, key), def);
        public static int I(JsonData o, string key, int def = 0) => (int)L(F(o, key), def);
        public static string S(JsonData o, string key, string def = "") => F(o, key) == null ? def : S(F(o, key));

        /// <summary>Positional argument i of an RPC's params array.</summary>
        public static JsonData Arg(JsonData args, int i) =>
            args != null && args.IsArray && i < args.Count ? args[i] : null;

        public static IEnumerable<JsonData> Items(JsonData arr)
        {
            if (arr == null || !arr.IsArray) yield break;
            for (int i = 0; i < arr.Count; i++) yield return arr[i];
        }

        public static JsonData Find(JsonData arr, string key, long value)
        {
            foreach (var e in Items(arr)) if (L(e, key, long.MinValue) == value) return e;
            return null;
        }

        public static bool Remove(JsonData arr, JsonData item)
        {
            if (arr == null || !arr.IsArray) return false;
            var list = new List<JsonData>();
            bool found = false;
            foreach (var e in Items(arr)) if (!found && ReferenceEquals(e, item)) found = true; else list.Add(e);
            arr.Clear();
            foreach (var e in list) arr.Add(e);
            return found;
        }

        public static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
