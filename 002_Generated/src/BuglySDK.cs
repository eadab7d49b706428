/*
 * Sets up the Bugly crash-reporting agent once, using the platform channel and app version, then
 * forwards user ids and exceptions to it.
 */
using UnityEngine;

public class BuglySDK
{
    private static bool _hasInited;

    private const string AppID = "YOUR_BUGLY_APP_ID";

    public static void Init()
    {
        if (_hasInited)
        {
            return;
        }
        BuglyAgent.ConfigDefault(PlatformSdk.GetInstance().GetChannel(), VersionManager.GetVersion(), null, 0L);
        BuglyAgent.ConfigDebugMode(false);
        BuglyAgent.InitWithAppId(AppID);
        // Only assert-level logs are reported automatically, and the agent is told not to quit the
        // application by itself.
        BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogAssert);
        BuglyAgent.ConfigAutoQuitApplication(false);
        BuglyAgent.EnableExceptionHandler();
        _hasInited = true;
    }

    public static void SetUid(string uid)
    {
        BuglyAgent.SetUserId(uid);
    }

    public static void ReportException(System.Exception exception, string message)
    {
        BuglyAgent.ReportException(exception, message);
    }
}
