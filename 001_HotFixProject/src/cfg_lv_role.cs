/// <summary>
/// Commander level row, keyed by role_lv.
/// </summary>
public class cfg_lv_role
{
    public int role_lv { get; set; }
    public int role_exp { get; set; }
    string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    public int remind { get; set; }
    public string reward { get; set; }
    public int tili_buy { get; set; }    // 每日可买体力次数
}
