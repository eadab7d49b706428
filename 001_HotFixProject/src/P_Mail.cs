using System;

/// <summary>
/// One mail of the mail list (system mail or battle/spy report).
/// </summary>
[Serializable]
public class P_Mail : IProtocolPostprocess
{
    public int mid;
    public int mtype;           // cfg_mail.id
    public int isread;          // 0 = 未读
    public int isget;           // 附件 0 = 未领取
    public int is_lock;         // 1 = 锁定
    public string @params;      // 标题/正文参数(JSON 或 "|" 分隔)
    public string reward;       // 附件 "id|count,..."
    public string battle_get;   // 战斗获得 "id|count,..."
    public string battle_lost;  // 战斗损失 "id|count,..."
    public long ts;

    /// <summary>
    /// Detail cached by MailInfo after the first getMailDetail.
    /// </summary>
    public P_MailDetail MailDetail { get; set; }

    /// <summary>
    /// 1 = system mail, anything else = report (from the mail's config row).
    /// </summary>
    public int GetMailClass()
    {
        return Cfg.Mail.GetMailClass(mtype);
    }

    /// <summary>
    /// True while the mail has an attachment not yet claimed.
    /// </summary>
    public bool HasPrize()
    {
        return !string.IsNullOrEmpty(reward) && isget == 0;
    }

    /// <summary>
    /// Missing texts become empty so the list and the detail never read null.
    /// </summary>
    public void OnToObject()
    {
        if (@params == null) @params = "";
        if (reward == null) reward = "";
        if (battle_get == null) battle_get = "";
        if (battle_lost == null) battle_lost = "";
    }
}
