/*
 * Mirrors the UnityEngine.Debug logging calls as static methods with empty bodies, so call sites
 * compile against the same signatures but produce no output. Every method except Assert carries
 * Conditional("LOG_ON"), so the compiler removes calls to them, including the evaluation of their
 * arguments, unless LOG_ON is defined where the call is compiled.
 */
using System;
using System.Diagnostics;
using Object = UnityEngine.Object;

public class Debug
{
    [Conditional("LOG_ON")]
    public static void Log(object message)
    {
    }

    [Conditional("LOG_ON")]
    public static void Log(object message, Object context)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogError(object message)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogError(object message, Object context)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogErrorFormat(object message, params object[] args)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogException(Exception exception)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogException(Exception exception, Object context)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogWarning(object message)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogWarning(object message, Object context)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogFormat(string format, params object[] args)
    {
    }

    [Conditional("LOG_ON")]
    public static void LogWarningFormat(string format, params object[] args)
    {
    }

    [Conditional("LOG_ON")]
    public static void ClearDeveloperConsole()
    {
    }

    /// <summary>
    /// Assert has no Conditional attribute, so its calls and their arguments are always compiled
    /// and evaluated, and the empty body then ignores them.
    /// </summary>
    public static void Assert(bool b, string msg = "")
    {
    }
}
