/// <summary>
/// One task row of activity 2019, keyed by tid.
/// </summary>
public class cfg_act_2019
{
    public int tid { get; set; }
    public int aid { get; set; }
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
    public int need_count { get; set; }
    public string reward { get; set; }
}
