// Stand-in for the Bugly crash-report SDK (BuglyAgent): records the settings and prints reports to stderr.
using System;

public enum LogSeverity
{
    Log,
    LogDebug,
    LogInfo,
    LogWarning,
    LogAssert,
    LogError,
    LogException
}

public static class BuglyAgent
{
    public static string AppId { get; private set; }
    public static string UserId { get; private set; }
    public static string Channel { get; private set; }
    public static string Version { get; private set; }
    public static bool DebugMode { get; private set; }
    public static bool AutoQuit { get; private set; }
    public static LogSeverity AutoReportLevel { get; private set; }
    public static int ReportCount { get; private set; }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        Channel = channel;
        Version = version;
        UserId = user;
    }

    public static void ConfigDebugMode(bool enable)
    {
        DebugMode = enable;
    }

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
    }

    public static void ConfigAutoReportLogLevel(LogSeverity level)
    {
        AutoReportLevel = level;
    }

    public static void ConfigAutoQuitApplication(bool autoQuit)
    {
        AutoQuit = autoQuit;
    }

    public static void EnableExceptionHandler()
    {
        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            ReportException(e.ExceptionObject as Exception, "unhandled exception");
    }

    public static void SetUserId(string userId)
    {
        UserId = userId;
    }

    public static void ReportException(Exception e, string message)
    {
        ReportCount++;
        Console.Error.WriteLine("[Bugly] uid={0} ver={1}: {2}\n{3}", UserId, Version, message, e);
    }
}
