/// <summary>
/// A feature unlocked at a commander level (new feature tips).
/// </summary>
public class cfg_lv_feature
{
    public int id { get; set; }
    public int lv { get; set; }
    public int type { get; set; }    // LvProtoFeature_Type
    public int pos { get; set; }
    string _name;
    public string name
    {
        // Each read passes the stored database text through Lang.TranslateFromDb, so _name keeps
        // the untranslated value the setter received.
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    string _desc;
    public string desc
    {
        // As with name, the description is translated on every read, and the setter stores it
        // unchanged.
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    public string icon { get; set; }
    public string commander_lv_unlock { get; set; }
    public int command_center_lv { get; set; }
    public int research_lab_lv { get; set; }
}
