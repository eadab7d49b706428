/*
 * Serializes and parses a hot-fix file list where each line holds path|md5|size. Both ToString
 * overloads write the entries of a list or of a dictionary's values, one per line. ToDictionary
 * and ToList both go through Parse, which walks the text character by character and hands each
 * finished entry to a callback. Every method here clears and reuses one static StringBuilder, so
 * calls must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class HotfixMetaInfo
{
    public string Path { get; private set; }
    public string Md5 { get; private set; }
    public int Size { get; private set; }

    private static readonly StringBuilder _sb = new StringBuilder(10 * 1024);

    // path|md5|size
    public static string ToString(List<HotfixMetaInfo> list)
    {
        _sb.Length = 0;
        foreach (var info in list)
        {
            _sb.Append(info.Path);
            _sb.Append('|');
            _sb.Append(info.Md5);
            _sb.Append('|');
            _sb.Append(info.Size);
            _sb.Append('\n');
        }
        return _sb.ToString();
    }

    // path|md5|size
    public static string ToString(Dictionary<string, HotfixMetaInfo> list)
    {
        _sb.Length = 0;
        foreach (var info in list.Values)
        {
            _sb.Append(info.Path);
            _sb.Append('|');
            _sb.Append(info.Md5);
            _sb.Append('|');
            _sb.Append(info.Size);
            _sb.Append('\n');
        }
        return _sb.ToString();
    }

    public static Dictionary<string, HotfixMetaInfo> ToDictionary(string s)
    {
        var dir = new Dictionary<string, HotfixMetaInfo>(1024);
        Parse(s, delegate(HotfixMetaInfo info)
        {
            // Dictionary.Add throws on a repeated path, so a list that names the same path twice
            // fails the whole parse.
            dir.Add(info.Path, info);
        });
        return dir;
    }

    public static List<HotfixMetaInfo> ToList(string s)
    {
        var list = new List<HotfixMetaInfo>(1024);
        Parse(s, delegate(HotfixMetaInfo info)
        {
            list.Add(info);
        });
        return list;
    }

    private static void Parse(string s, Action<HotfixMetaInfo> callback)
    {
        if (string.IsNullOrEmpty(s))
            return;
        _sb.Length = 0;
        HotfixMetaInfo info = new HotfixMetaInfo();
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            // Whitespace is dropped everywhere, even inside a path, so "a b|x|3" yields the path
            // "ab".
            if (c == ' ' || c == '\t' || c == '\r')
                continue;

            if (c == '|')
            {
                // The first '|' on a line ends the path, and each later '|' overwrites Md5.
                if (info.Path == null)
                    info.Path = _sb.ToString();
                else
                    info.Md5 = _sb.ToString();

                _sb.Length = 0;
            }
            else if (c == '\n' || i == s.Length - 1)
            {
                if (c != '\n')
                    _sb.Append(c);
                info.Size = Convert.ToInt32(_sb.ToString());
                _sb.Length = 0;
                if (callback != null)
                    callback(info);

                info = new HotfixMetaInfo();
            }
            else
                _sb.Append(c);
        }
    }

    public override string ToString()
    {
        return string.Format("path={0}, md5=={1}, size={2}", Path, Md5, Size);
    }
}
