/// <summary>
/// Month card privilege row, keyed by id.
/// </summary>
public class cfg_month_privilege
{
    public int id { get; set; }
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    public int item { get; set; }
}
