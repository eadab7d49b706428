/// <summary>
/// Ship mall display row, keyed by id.
/// </summary>
public class cfg_ship_display
{
    public int id { get; set; }
    string _desc1;
    public string desc1
    {
        get { return Lang.TranslateFromDb(_desc1); }
        set { _desc1 = value; }
    }
    string _desc2;
    public string desc2
    {
        get { return Lang.TranslateFromDb(_desc2); }
        set { _desc2 = value; }
    }
    public string desc2_color { get; set; }    // 颜色 "#RRGGBB"
}
