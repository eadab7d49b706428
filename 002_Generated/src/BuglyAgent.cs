// Stand-in for the Bugly crash-report SDK (BuglyAgent): prints reports (with the user and version set) to stderr.
using System;

public enum LogSeverity { LogAssert }

public static class BuglyAgent
{
    static string s_UserId, s_Version;

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        s_Version = version;
        s_UserId = user;
    }

    // No report service here: the app id, debug mode, report level and auto-quit choose nothing.
    public static void ConfigDebugMode(bool enable) { }
    public static void InitWithAppId(string appId) { }
    public static void ConfigAutoReportLogLevel(LogSeverity level) { }
    public static void ConfigAutoQuitApplication(bool autoQuit) { }

    public static void EnableExceptionHandler()
    {
        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            ReportException(e.ExceptionObject as Exception, "unhandled exception");
    }

    public static void SetUserId(string userId)
    {
        s_UserId = userId;
    }

    public static void ReportException(Exception e, string message)
    {
        Console.Error.WriteLine("[Bugly] uid={0} ver={1}: {2}\n{3}", s_UserId, s_Version, message, e);
    }
}
