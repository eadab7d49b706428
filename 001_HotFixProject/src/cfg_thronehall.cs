/// <summary>
/// Throne hall seat (mission) row, keyed by id.
/// </summary>
public class cfg_thronehall
{
    public int id { get; set; }
    public int type { get; set; }
    public int param { get; set; }
    /// <summary>
    /// name, desc and monster_name keep the raw text and translate it with Lang.TranslateFromDb on
    /// every read. The numeric columns type, param, monster_lv and monster_num are plain values
    /// with no conversion.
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
    string _monster_name;
    public string monster_name
    {
        get { return Lang.TranslateFromDb(_monster_name); }
        set { _monster_name = value; }
    }
    public int monster_lv { get; set; }
    public int monster_num { get; set; }
}
