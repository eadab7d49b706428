/// <summary>
/// Alliance chapter intro, keyed by tid.
/// </summary>
public class cfg_world_mission_detail
{
    public int tid { get; set; }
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
}
