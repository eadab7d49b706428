/// <summary>
/// Military rank row, keyed by office_lv.
/// </summary>
public class cfg_lv_office
{
    public int office_lv { get; set; }
    /// <summary>
    /// office_name and office_desc keep the raw text, and their getters translate it with
    /// Lang.TranslateFromDb on each read.
    /// </summary>
    string _office_name;
    public string office_name
    {
        get { return Lang.TranslateFromDb(_office_name); }
        set { _office_name = value; }
    }
    string _office_desc;
    public string office_desc
    {
        get { return Lang.TranslateFromDb(_office_desc); }
        set { _office_desc = value; }
    }
    /// <summary>
    /// att_mod and need_item stay untranslated, unparsed strings.
    /// </summary>
    public string att_mod { get; set; }
    public int need_face { get; set; }
    public string need_item { get; set; }
}
