/// <summary>
/// Builds the data the platform SDK wants about the player, a payment or a support session.
/// </summary>
public static class SdkHelper
{
    /// <summary>
    /// Falls back to a new, empty P_PlayerInfo when the player or its info is not loaded, so
    /// callers can read fields without null checks. A fresh object is built on each read and
    /// nothing is cached.
    /// </summary>
    private static P_PlayerInfo Player
    {
        get
        {
            PlayerInfo player = Uinfo.Instance.Player;
            return player != null && player.Info != null ? player.Info : new P_PlayerInfo();
        }
    }

    /// <summary>
    /// Role fields come from the player info, while the account and session fields come from User.
    /// role_vip is always 0 and role_create_ts is always empty. The server id and name are empty
    /// when User.Server is null.
    /// </summary>
    public static P_DTData CreatePlayerInfo()
    {
        P_PlayerInfo info = Player;
        return new P_DTData
        {
            role_id = User.Uid,
            role_name = info.uname,
            role_level = info.ulevel,
            role_gold = info.ugold,
            role_vip = 0,
            role_create_ts = string.Empty,
            server_id = User.Server != null ? User.Server.index : string.Empty,
            server_name = User.Server != null ? User.Server.name : string.Empty,
            server_time = TimeManager.ServerTimestamp,
            login_id = User.login_id,
            login_serssion = User.login_session,
            login_account = User.login_account,
        };
    }

    public static P_PaymentSendData CreatePayData(string orderId, string productId, string productName, float price, int count = 1)
    {
        // Every role, server and login field is copied from CreatePlayerInfo, so payment data
        // matches the player data sent elsewhere. count defaults to 1.
        P_DTData p = CreatePlayerInfo();
        return new P_PaymentSendData
        {
            order_id = orderId,
            product_id = productId,
            product_name = productName,
            order_money = price,
            product_count = count,
            role_id = p.role_id,
            role_name = p.role_name,
            role_level = p.role_level,
            role_gold = p.role_gold,
            role_vip = p.role_vip,
            role_create_ts = p.role_create_ts,
            server_id = p.server_id,
            server_name = p.server_name,
            server_time = p.server_time,
            login_id = p.login_id,
            login_serssion = p.login_serssion,
            login_account = p.login_account,
        };
    }

    /// <summary>
    /// payFee: the player's total payment as the server reports it.
    /// </summary>
    public static P_ServiceParams CreateCustomServiceData(string payFee)
    {
        // Numeric player fields are turned into strings here. uvip is fixed at "0", matching
        // role_vip in CreatePlayerInfo.
        P_PlayerInfo info = Player;
        return new P_ServiceParams
        {
            sid = User.Server != null ? User.Server.index : string.Empty,
            uid = User.Uid.ToString(),
            uname = info.uname,
            uversion = VersionManager.GetVersion(),
            ulv = info.ulevel.ToString(),
            ustate = info.ustate.ToString(),
            uvip = "0",
            upayfee = payFee,
            uphoto = info.uphoto.ToString(),
            uos = PlatformSdk.GetInstance().GetPlatformOSType(),
            sname = User.Server != null ? User.Server.name : string.Empty,
            glang = LangManager.GetLangAndArea(),
            account = User.login_account,
        };
    }
}
