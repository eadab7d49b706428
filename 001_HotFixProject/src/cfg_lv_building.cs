/// <summary>
/// One building level row: building_type at building_level costs and auto-build order.
/// </summary>
public class cfg_lv_building
{
    public int building_type { get; set; }
    public int building_level { get; set; }
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    public string icon { get; set; }
    public int need_metal { get; set; }
    public int need_crystal { get; set; }
    public int need_energy { get; set; }
    public int need_time { get; set; }
    public int auto_seq { get; set; }
}
