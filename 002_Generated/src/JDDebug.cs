/*
 * Builds indented text dumps of object graphs and measures elapsed real time per numbered slot.
 * DumpAsString resets the shared buffer and ancestor list, then DoDump recurses: value types and
 * strings print directly, lists and dictionaries print one entry per line, and other classes print
 * their public fields. The buffer and the path list are static, so each call overwrites the
 * previous dump's text and calls must not overlap. TimeEnd reads the slot that TimeStart wrote for
 * the same index.
 */
using System.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using System.Reflection;
using UnityEngine;

public static class JDDebug
{
    #region Dump相关

    /// <summary>
    /// Single output buffer shared by every dump and cleared at the start of each DumpAsString
    /// call.
    /// </summary>
    private static readonly StringBuilder _text = new StringBuilder(string.Empty, 1024);

    /// <summary>
    /// Objects currently being dumped on the way down from the root.
    /// </summary>
    private static readonly List<object> _path = new List<object>();

    /// <summary>
    /// Compares by reference rather than Equals, so only the very same instance counts as a cycle,
    /// and equal but distinct objects are both dumped.
    /// </summary>
    private static bool IsOnPath(object obj)
    {
        for (int i = 0; i < _path.Count; i++)
        {
            if (ReferenceEquals(_path[i], obj))
            {
                return true;
            }
        }
        return false;
    }

    private static void AppendIndent(int nest)
    {
        _text.Append(' ', nest * 2);
    }

    /// <summary>
    /// indent is a nesting level; AppendIndent writes two spaces per level, so the default of 2
    /// gives four spaces. needIndent is false when the caller has already written a "name = "
    /// prefix, so the value continues on that line.
    /// </summary>
    private static void DoDump(object obj, int indent = 2, bool needIndent = true)
    {
        if (obj == null)
        {
            if (needIndent)
            {
                AppendIndent(indent);
            }
            _text.Append("null");
            _text.Append("\n");
            return;
        }

        Type type = obj.GetType();

        if (obj is ValueType || obj is string)
        {
            if (needIndent)
            {
                AppendIndent(indent);
            }

            _text.Append(obj);
            _text.Append("\n");
        }
        else if (obj is IList)
        {
            IList list = obj as IList;
            if (needIndent)
            {
                AppendIndent(indent);
            }
            // Adding 2 moves the elements four spaces deeper: a list at level 2 prints "[" after
            // four spaces and its entries after eight.
            indent += 2;
            _text.Append("[\n");
            for (int i = 0; i < list.Count; i++)
            {
                AppendIndent(indent);
                _text.Append(i);
                _text.Append(" = ");

                DoDump(list[i], indent, false);
            }
            indent -= 2;
            AppendIndent(indent);
            _text.Append("]\n");
        }
        else if (obj is IDictionary)
        {
            if (needIndent)
            {
                AppendIndent(indent);
            }
            IDictionary dictionary = obj as IDictionary;
            indent += 2;
            _text.Append(string.Format("<{0}>", type.Name));
            _text.Append("{\n");
            // Keys are appended in their string form and are not recursed into; only the values
            // are dumped.
            foreach (var key in dictionary.Keys)
            {
                AppendIndent(indent);
                _text.Append(key);
                _text.Append(" = ");

                DoDump(dictionary[key], indent, false);
            }
            indent -= 2;
            AppendIndent(indent);
            _text.Append("}\n");
        }
        else if (type.IsClass)
        {
            if (needIndent)
            {
                AppendIndent(indent);
            }
            indent += 2;
            _text.Append(string.Format("<{0}>", type.Name));
            // An object already on the ancestor path means a reference cycle, so a stub is printed
            // instead of recursing forever.
            if (IsOnPath(obj))
            {
                _text.Append("{ ... }\n");
                return;
            }
            // GetFields without flags returns public instance and static fields only, so private
            // fields and properties never appear in the dump.
            var fields = type.GetFields();
            if (fields.Length > 0)
            {
                _text.Append("{\n");
                // Pushed before its fields are visited and popped afterwards, so _path always
                // holds exactly the ancestors of the object being dumped.
                _path.Add(obj);
                foreach (var field in fields)
                {

                    AppendIndent(indent);
                    _text.Append(field.Name);
                    _text.Append(" = ");

                    DoDump(field.GetValue(obj), indent, false);
                }
                _path.RemoveAt(_path.Count - 1);
                indent -= 2;
                AppendIndent(indent);
                _text.Append("}\n");
            }
            else
            {
                // A class with no public fields prints its ToString result inside braces on a
                // single line.
                _text.Append("{ ");
                _text.Append(obj);
                _text.Append(" }\n");
            }
        }
        else
        {
            _text.Append(obj);
        }
    }

    public static string DumpAsString(object obj, string hint = "")
    {
        // Interpreted ILRuntime instances and cross-binding adaptor objects are not walked; the
        // caller gets a fixed message instead.
        if (obj is ILTypeInstance || obj is CrossBindingAdaptorType)
        {
            return "dll code use Dumper.dump instead!";
        }
        // Both shared structures are reset so text and cycle state from an earlier dump don't
        // carry over.
        _text.Remove(0, _text.Length);
        _path.Clear();
        // Example: DumpAsString(5, "x") returns "Dump: x", a "{" line, the line "    5" and a
        // closing "}".
        _text.Append("Dump: ");
        _text.Append(hint);
        _text.Append("\n{\n");
        DoDump(obj);
        _text.Append("}");
        return _text.ToString();
    }

    public static void Dump(object obj, string hint = "")
    {
    }

    #endregion

    #region 代码耗时测试

    /// <summary>
    /// Start times per slot, in seconds since startup; the array starts with 16 slots.
    /// </summary>
    private static float[] _time = new float[16];

    /// <summary>
    /// 开始统计
    /// </summary>
    public static void TimeStart(int index)
    {
        // Doubles until the index fits: with 16 slots, index 40 grows the array to 32 and then 64,
        // keeping the earlier values.
        while (index >= _time.Length)
        {
            var newArray = new float[_time.Length * 2];
            _time.CopyTo(newArray, 0);
            _time = newArray;
        }

        _time[index] = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 结束统计
    /// </summary>
    public static float TimeEnd(int index, string msg = "")
    {
        // Elapsed seconds since the matching TimeStart. A slot that was never started still holds
        // 0, so the result is the whole time since startup.
        float tick = Time.realtimeSinceStartup - _time[index];
        return tick;
    }
    #endregion

    public static void Error(string msg, params object[] p)
    {
        // A format string that names more placeholders than p supplies throws FormatException
        // instead of the intended exception.
        throw new System.Exception(string.Format(msg, p));
    }

}
