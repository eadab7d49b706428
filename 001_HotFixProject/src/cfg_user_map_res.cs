/// <summary>
/// Resource field kind of the territory map, keyed by resid.
/// </summary>
public class cfg_user_map_res
{
    public int resid { get; set; }
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    public int name_type { get; set; }    // 0 = 显示名字
    public string cost { get; set; }    // "id|count"
    public string output { get; set; }    // "id|count"
    public int land_type { get; set; }
    public int land_lv { get; set; }
}
