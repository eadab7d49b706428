using System;
using System.Collections.Generic;

/// <summary>
/// Detail of a report mail (getMailDetail): both sides, losses, robbed items and the ships of the fight.
/// </summary>
[Serializable]
public class P_MailDetail
{
    public int mid;
    public int mtype;
    public string mail_params;
    public long ts;
    public int owner;               // 邮件所属玩家uid
    public string report_id;        // 战斗回放id
    public int win;

    public string uname_atk;
    public int atk_photo;
    public int atk_state;
    public int atk_isthrone;
    public int castle_id_atk;
    public long atk_total_hp;
    public long atk_loss_hp;

    public string uname_def;
    public int def_photo;
    public int def_state;
    public int def_isthrone;
    public int castle_id_def;
    public long def_total_hp;
    public long def_loss_hp;

    public int gain_lost;
    public int cube_num;
    public int cube_state;
    public List<P_RobInfo> rob_info;
    public List<P_RobInfo> lost_info;
    public List<P_ShipFightingInfo> ship_info;
    public Dictionary<string, P_RelateUinfo> relate_uinfo;  // uid(字符串) → 玩家
}
