/// <summary>
/// Base ship row shared by battle and NPC ships; Cfg keys the derived tables by ship_id.
/// </summary>
public class cfg_ship_base
{
    string _name;

    /// <summary>
    /// 舰娘ID
    /// </summary>
    public int ship_id { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string name
    {
        // Translated on every read, so ToString and other callers receive translated text.
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    /// <summary>
    /// 类型
    /// </summary>
    public int type { get; set; }

    public string display { get; set; }

    /// <summary>
    /// 星级
    /// </summary>
    public int star_lv { get; set; }
}
