/*
 * Resolves localization terms, expanding embedded references and format arguments before the
 * lookup. Get trims ASCII and full-width spaces and then delegates to LangBase. Translate replaces
 * each {term} whose key exists with its translation and then looks up the whole result.
 * TranslateFromDb handles the key_args{a,b} form by translating each argument and formatting them
 * into the translated key. TranslateJsonString reads a JSON object with text and args fields and
 * falls back to plain Translate when that fails.
 */
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;


public class Lang : LangBase
{
    private class P_FaultMsg
    {
        //上面已经做了翻译的参数
        public string text;
        //没有翻过的参数
        public string[] args;
    }

    private static readonly Dictionary<string, string> _replaceDic = new Dictionary<string, string>()
    {
        {"\\n","\n"},
        {"\\t","\t"},
        {"\\u201c","“"},
        {"\\u201d","”"},
    };


    /// <summary>
    /// Group 1 is the key up to the first "_args{"; group 2 is everything inside the braces that
    /// end the string. Example: "greet_args{name, t_5}" gives key "greet" and arguments "name" and
    /// "t_5".
    /// </summary>
    private static readonly Regex dbArgsKey = new Regex(@"^(.+?)_args\{(.+?)\}$");
    /// <summary>
    /// Matches a braced span, either without inner braces or containing nested {...} groups; group
    /// 1 is the content without the outer braces, e.g. "a {b} c" yields "b".
    /// </summary>
    private static readonly Regex RegexKey = new Regex(@"\{((?:[^\{\}]+)|(?:[^\{\}]*(?:\{.+\})+[^\{\}]*))\}");

    public static new string Get(string Term)
    {
        // Trims both the ASCII space and the ideographic full-width space U+3000, so padded terms
        // still find their entry.
        var res = LangBase.Get(Term.TrimStart('\x20', '　').TrimEnd('\x20', '　'));
        return res;
    }

    public static string TranslateFromDb(string str)
    {
        if (str == null)
        {
            return null;
        }

        var match = dbArgsKey.Match(str);
        if (match.Success)
        {
            string key = Get(match.Groups[1].Value.Trim()
                .Replace("\\n", "\n")
                .Replace("\\t", "\t"));

            // Splitting on ',' means an argument can't contain a comma; each one is trimmed and
            // translated on its own.
            string[] args = match.Groups[2].Value.Split(',');
            for (int i = 0, list = args.Length; i < list; i++)
            {
                args[i] = Translate(args[i].Trim()
                    .Replace("\\n", "\n")
                    .Replace("\\t", "\t"));
            }
            // string.Format throws when the translated key uses more placeholders than there are
            // arguments.
            var result = string.Format(key, args);
            return result;
        }
        else
        {
            var result = Translate(str.Trim()
                .Replace("\\n", "\n")
                .Replace("\\t", "\t"));
            return result;
        }
    }

    /// <summary>
    /// Every {..} reference inside one argument is translated, and the whole argument then goes
    /// through TranslateFromDb, so it can still be a key or a key_args form. A reference is
    /// replaced only when translation changed it, and Replace swaps every occurrence of that braced
    /// text.
    /// </summary>
    private static string TranslateParam(string str)
    {
        var matches = RegexKey.Matches(str);
        for (int i = 0; i < matches.Count; i++)
        {
            Match match = matches[i];
            string m = match.Value;
            if (m.Length > 0)
            {
                string sourceKey = match.Groups[1].Value;
                string key = TranslateFromDb(sourceKey);
                if (!key.Equals(sourceKey))
                {
                    str = str.Replace(m, key);
                }
            }
        }
        return TranslateFromDb(str);
    }

    public static string Translate(ref string msg)
    {
        // Matches come from the original text only, so a translation that itself contains {term}
        // is not expanded further.
        MatchCollection matches = RegexKey.Matches(msg);

        for (int i = 0; i < matches.Count; i++)
        {
            var match = matches[i];
            string m = match.Value;
            if (m.Length > 0)
            {
                string key = match.Groups[1].Value;

                //自动转换：一些词库中的文本往往存在这种格式{text_id} 
                //此处会将其解析出来
                if (HasKey(key))
                {
                    string text = Get(key);
                    msg = msg.Replace(m, text);
                }
            }
        }

        // The expanded text is looked up as a whole; when it is not a term, LangBase returns it
        // with literal \n and \t escapes turned into real characters.
        msg = Get(msg);

        return msg;
    }

    public static string Translate(string msg)
    {
        return Translate(ref msg);
    }

    public static string TranslateArgsText(ref string msg, string[] args)
    {
        // With no arguments, {term} references are expanded instead of being treated as format
        // slots.
        if (args.Length == 0)
        {
            return Translate(ref msg);
        }
        var newArr = new string[args.Length];

        for (int i = 0; i < args.Length; i++)
        {
            newArr[i] = TranslateParam(args[i]);
        }

        // The template gets only a Get lookup, so {term} references inside it are not expanded
        // before the translated arguments fill its placeholders.
        msg = string.Format(Get(msg), newArr);
        return msg;
    }

    public static string TranslateJsonString(string jsonStr)
    {
        if (string.IsNullOrEmpty(jsonStr))
        {
            return jsonStr;
        }
        try
        {
            // Malformed or non-object JSON throws here, and a missing text field throws during
            // translation; both end in the catch, which translates the raw string.
            var obj = JsonMapper.ToObject<P_FaultMsg>(jsonStr);

            TranslateArgsText(ref obj.text, obj.args ?? new string[0]);
            return obj.text;
        }
        catch (Exception)
        {
            return Translate(ref jsonStr);
        }
    }
}
