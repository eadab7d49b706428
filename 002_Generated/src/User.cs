/// <summary>
/// The logged-in session: SDK account (login_*), the chosen server and the game uid/key.
/// </summary>
public static class User
{
    public static int Uid;
    public static string Uidkey;

    public static string login_id;
    public static string login_session;
    public static string login_channel;
    public static string login_account;

    // 游戏内切换渠道账号时暂存，确认后再替换
    public static string login_id_temp;
    public static string login_session_temp;
    public static string login_channel_temp;

    public static ServerInfo Server;
    public static ServerInfo ReloginServer;

    public static bool AutoLogin;
    public static bool AutoEntryGame;
    public static bool IsNewAccount;

    public static RecomendInfo Recomend;
}
