/// <summary>
/// Builds the request URLs the client sends to the main server. Each getter uses CreateFullUrl to
/// join the platform's main server address, a fixed server directory and a PHP script name. It then
/// appends a query string built from platform, channel, version, language and OS values taken from
/// PlatformSdk, VersionManager and LangManager. The three static flags override the platform name
/// that is sent, so update flows can be tested or the real server list fetched.
/// </summary>
public class Config
{
    public const string DatabaseName = "p16.db";
    public const string DataBasePassword = "DB_PASSWORD_PLACEHOLDER";

    public static bool TestPackagetUpdate = false;
    public static bool TestHotUpdate = false;
    public static bool ForceGetRealServerList = false;

    //服务器目录(与最后调P16s底层方法无关，仅在服务器相关的调用中使用)
    const string UrlPart = "/p16s/p16s_main/";

    /// <summary>
    /// The result is the main server URL, then "/p16s/p16s_main/", then the script name, joined as
    /// they are with no separator handling.
    /// </summary>
    static string CreateFullUrl(string php)
    {
        IPlatform pf = PlatformSdk.GetInstance();
        return pf.GetMainServerUrl() + UrlPart + php;
    }

    public static string GetServerListUrl()
    {
        string url = CreateFullUrl("server_list2.php");
        IPlatform pf = PlatformSdk.GetInstance();

        string platformName = pf.getPlatformName();
        // When forced, this overrides whatever platform name the SDK reported, for the server list
        // request only.
        if (ForceGetRealServerList)
        {
            platformName = "luobo";
        }
        // recsid is always sent as 0, and uuid carries the device id.
        string urlParams = string.Format("?func=serverlist&platform={0}&channel={1}&ver={2}&installedVersion={3}&recsid={4}&lang={5}&platformOS={6}&uuid={7}",
            platformName, pf.GetChannel(), VersionManager.GetVersion(), VersionManager.GetOriginVersion(), 0, LangManager.GetLangAndArea(), pf.GetPlatformOSType(), PlatformSdk.GetInstance().GetDeviceId());
        string real = url + urlParams;

        return real;
    }

    public static string GetServerUpdateUrl()
    {
        string url = CreateFullUrl("update2.php");
        string func = "checkver";
        IPlatform pf = PlatformSdk.GetInstance();
        string platform = pf.getPlatformName();
        // TestHotUpdate is checked second, so when both test flags are true the platform sent is
        // hot_update.
        if (TestPackagetUpdate) platform = "pkg_update";
        if (TestHotUpdate) platform = "hot_update";

        var version = VersionManager.GetVersion();
        var channel = pf.GetChannel();
        var os = pf.GetPlatformOSType();
        string urlParams = string.Format("?func={0}&platform={1}&channel={2}&ver={3}&os={4}", func, platform, channel, version, os);

        string real = url + urlParams;
        return real;
    }

    public static string GetServerNoticeUrl(int sid)
    {
        string url = CreateFullUrl("server_list2.php");
        IPlatform pf = PlatformSdk.GetInstance();

        // This uses the same script as the server list but with func=servernews, passes the chosen
        // server id in sid and sends no uuid.
        string urlParams = string.Format("?func=servernews&platform={0}&channel={1}&ver={2}&installedVersion={3}&sid={4}&lang={5}&platformOS={6}",
            pf.getPlatformName(), pf.GetChannel(), VersionManager.GetVersion(), VersionManager.GetOriginVersion(), sid, LangManager.GetLangAndArea(), pf.GetPlatformOSType());
        string real = url + urlParams;

        return real;
    }
}
