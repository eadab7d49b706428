using System;

/// <summary>
/// The player's own data (getUserInfo) and other players' public data.
/// </summary>
[Serializable]
public class P_PlayerInfo
{
    public int uid;
    public string uname;
    public int ulevel;          // 指挥官等级
    public int uexp;
    public int ugold;           // 氪晶
    public int uface;           // 功勋
    public int upower;          // 战力
    public int uphoto;          // 头像
    public int photo_frame;     // 头像框
    public int ustate;          // 国家
    public int uchief;          // 官职
    public int uoffice_lv;      // 军衔
    public int castle_id;       // 主城所在星球
    public long protect_ts;     // 保护期结束时间
    public int u_tili;          // 体力
    public int u_tili_left_ts;
    public int u_tili_buy_count;
    public int u_tili_buy_need_gold;
    public int old_power;       // 客户端: 上次的战力
}
