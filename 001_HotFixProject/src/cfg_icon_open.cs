/// <summary>
/// Icon unlock row that Cfg loads into IconOpen, keyed by id.
/// </summary>
public class cfg_icon_open
{
    // ID
    public int id { get; set; }

    // 标识ICON的种类
    public string icon { get; set; }

    // 开启所需区域
    public int area { get; set; }

    // 开启所需玩家等级
    public int user_lv { get; set; }

    // 开启所需任务ID
    public int mission_id { get; set; }
}
