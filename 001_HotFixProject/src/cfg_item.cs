/// <summary>
/// One item row, keyed by itemid; texts are translated on read.
/// </summary>
public class cfg_item
{
    /// <summary>
    /// itemid is the key of the row. The name, desc and use_desc texts below are stored raw as
    /// loaded, and each getter runs Lang.TranslateFromDb on every read.
    /// </summary>
    public int itemid { get; set; }
    /// <summary>
    /// The backing field is never translated in place, so a setter given already translated text
    /// would have it translated again on the next get.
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
    string _use_desc;
    public string use_desc
    {
        get { return Lang.TranslateFromDb(_use_desc); }
        set { _use_desc = value; }
    }
    public int use_num { get; set; }    // 一次最多使用数量
    public ItemType type { get; set; }
    public int usage { get; set; }    // ItemUsage
    public int qua { get; set; }
    public int show_seq { get; set; }
    public int show_in_bag { get; set; }
    /// <summary>
    /// The three icon strings are plain values; this row does not choose between them.
    /// </summary>
    public string icon1 { get; set; }
    public string icon2 { get; set; }
    public string icon3 { get; set; }
}
