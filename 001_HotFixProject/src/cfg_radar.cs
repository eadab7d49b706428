/// <summary>
/// Radar (ship part) row, keyed by id.
/// </summary>
public class cfg_radar
{
    public int id { get; set; }
    /// <summary>
    /// name and desc hold raw text that their getters translate with Lang.TranslateFromDb on each
    /// read.
    /// </summary>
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
    public int icon { get; set; }
    public string icon2 { get; set; }
    public int quailty { get; set; }
    public int slot { get; set; }
    public int upgrade_max_level { get; set; }
    /// <summary>
    /// The attribute groups and the extra min, max and limit numbers are kept as unparsed strings,
    /// and this row does no splitting of them.
    /// </summary>
    public string main_attr_group { get; set; }
    public string extra_attr_group { get; set; }
    public string extra_min_num { get; set; }
    public string extra_max_num { get; set; }
    public string extra_limit_num { get; set; }
}
