/// <summary>
/// Tech level row, keyed by tid.
/// </summary>
public class cfg_tech
{
    public int tid { get; set; }
    public int ttype { get; set; }
    public int tlv { get; set; }
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    string _desc;    // 含 {0} = tvalue
    /// <summary>
    /// The getter translates the raw text on each read but does not format it, so a caller has to
    /// fill {0} with tvalue itself.
    /// </summary>
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    public string icon { get; set; }
    public int tvalue { get; set; }
    public int totalstep { get; set; }
    public float needtime { get; set; }
    /// <summary>
    /// needitem and tidneed are unparsed strings.
    /// </summary>
    public string needitem { get; set; }
    public string tidneed { get; set; }
    public int blvneed2 { get; set; }

/// <summary>
/// order starts at zero until something sets it; this row does not compute it.
/// </summary>
public int order { get; set; }
}
