/*
 * Offers sharing a scout mail, battle mail or ship info to chat, with a daily free limit.
 * IShareToChat maps a ShareType to the matching InfoForShare subclass. ShareOnClick checks the
 * commander level, then asks for confirmation, either free or for a gold fee. The subclass's
 * ShareInfo sends the RPC and updates the daily counter and gold from the server's reply.
 */
using UnityEngine;

public static class IShareToChat
{
    public static InfoForShare CreatShareInfo(ShareType type)
    {
        switch (type)
        {
            case ShareType.ScoutMail: return new ShareScoutMailInfo();
            case ShareType.BattleMail: return new ShareBattleMailInfo();
            case ShareType.ShipInfo: return new ShareShipInfo();
            // Any other ShareType yields null, so callers must check the result before calling
            // ShareOnClick.
            default: return null;
        }
    }
}


public class InfoForShare : System.Object
{
    public int count;
    public int max_count;
    public int _shareNeedKr;
    public string _freeShare;
    public string _spendKr;
    public string _shareInfo;

    public InfoForShare()
    {
        // Fee charged once the free shares are used up; the paid message embeds it, so it is set
        // before _spendKr is built.
        _shareNeedKr = 5;
        _spendKr = string.Format(Lang.Get("本日免费分享次数用尽，继续分享需消耗{0}x{1}"), Lang.Get("氪晶"), _shareNeedKr);
    }

    public void ShareOnClick(params object[] objs)
    {
        if (Uinfo.Instance.Player.Info.ulevel < 30)
        {
            Alert.Ok(string.Format(Lang.Get("需要指挥官{0}级才能发送消息"), 30));
            return;
        }
        //分享免费
        _freeShare = (string.Format(Lang.Get("是否将该{0}分享到聊天频道？您今日还可分享{1}次"), _shareInfo, max_count - count));

        //判断分享次数是否用完
        if (count >= max_count)
        {
            // Paid path: confirming goes through SharePrompt, which shares only if ItemGold's
            // check for the fee passes.
            _AlertYesNo alert = Alert.YesNo(_spendKr, _shareNeedKr, 27);
            alert.SetYesCallback(() =>
            {
                SharePrompt(objs);
                alert.Close();
            });
        }
        else
        {
            // The free prompt built above shows max_count minus count; with 3 and 1 it says 2
            // shares remain.
            _AlertYesNo alert = Alert.YesNo(_freeShare);
            alert.SetYesCallback(() =>
            {
                ShareInfo(objs);
                alert.Close();
            });

        }
    }

    private void SharePrompt(params object[] objs)
    {
        ItemGold item = new ItemGold(_shareNeedKr);
        if (item.CheckWithFalseHandle())
        {
            ShareInfo(objs);
        }
    }

    /// <summary>
    /// The base does nothing; each subclass sends its own RPC with the shared objects serialized as
    /// JSON.
    /// </summary>
    protected virtual void ShareInfo(params object[] objs)
    {

    }
}

public class ShareShipInfo : InfoForShare
{

    public ShareShipInfo()
    {
        count = Uinfo.Instance.DailyAction.Info.share_ship_count;
        max_count = 3;
        _shareInfo = Lang.Get("战舰信息");
    }

    protected override void ShareInfo(params object[] objs)
    {
        Rpc.Send<P_MsgShareCount>("shareShip", Json.ToJsonString(objs), (data) =>
        {
            MessageManager.Show(Lang.Get("分享成功"));
            // The counter takes the server's count rather than being incremented locally, and gold
            // drops by the amount the server reports.
            Uinfo.Instance.DailyAction.Info.share_ship_count = data.count;
            Uinfo.Instance.Player.AddGold(-data.gold);
        });
    }
}

public class ShareScoutMailInfo : InfoForShare
{

    public ShareScoutMailInfo()
    {
        count = Uinfo.Instance.DailyAction.Info.share_spy_count;
        max_count = 3;
        _shareInfo = Lang.Get("侦察信息");
    }

    protected override void ShareInfo(params object[] objs)
    {
        Rpc.Send<P_MsgShareCount>("shareSpyMail", Json.ToJsonString(objs), (data) =>
        {
            MessageManager.Show(Lang.Get("分享成功"));
            Uinfo.Instance.DailyAction.Info.share_spy_count = data.count;
            Uinfo.Instance.Player.AddGold(-data.gold);
        });
    }
}

public class ShareBattleMailInfo : InfoForShare
{

    public ShareBattleMailInfo()
    {
        count = Uinfo.Instance.DailyAction.Info.share_battle_log_count;
        max_count = 3;
        _shareInfo = Lang.Get("战斗信息");
    }

    protected override void ShareInfo(params object[] objs)
    {
        Rpc.Send<P_MsgShareCount>("shareBattleLog", Json.ToJsonString(objs), (data) =>
        {
            MessageManager.Show(Lang.Get("分享成功"));
            Uinfo.Instance.DailyAction.Info.share_battle_log_count = data.count;
            Uinfo.Instance.Player.AddGold(-data.gold);
        });
    }
}

/// <summary>
/// Reply body of the share RPCs: the gold spent and the new daily share count.
/// </summary>
class P_MsgShareCount
{
    public int gold { get; set; }
    public int count { get; set; }
}
