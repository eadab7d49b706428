/// <summary>
/// Mission row, keyed by tid.
/// </summary>
public class cfg_mission
{
    public int tid { get; set; }
    public int gtype { get; set; }
    /// <summary>
    /// name and mission_desc are stored raw and translated on every get, so setting them with
    /// already translated text would pass it through translation again.
    /// </summary>
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    string _mission_desc;
    public string mission_desc
    {
        get { return Lang.TranslateFromDb(_mission_desc); }
        set { _mission_desc = value; }
    }
    /// <summary>
    /// mission_finish and reward stay raw strings that this row does not parse.
    /// </summary>
    public string mission_finish { get; set; }
    public int need_count { get; set; }
    public int value { get; set; }
    public string reward { get; set; }
    public int show_group { get; set; }
    public int show_seq { get; set; }
    public int auto_click { get; set; }
}
