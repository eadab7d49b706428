/// <summary>
/// Rebel stage row, keyed by mid; pos is "x|y" on the stage map.
/// </summary>
public class cfg_rebel_dungeon
{
    public int mid { get; set; }
    public int chapter { get; set; }
    public int type { get; set; }
    string _mname;
    public string mname
    {
        get { return Lang.TranslateFromDb(_mname); }
        set { _mname = value; }
    }
    public string ship_reward { get; set; }
    public string sign { get; set; }
    public string pos { get; set; }

StagePos _pos;

/// <summary>
/// Cell of the stage on its chapter map (parsed once from pos).
/// </summary>
public StagePos GetPos()
{
    if (_pos == null)
    {
        string[] xy = string.IsNullOrEmpty(pos) ? new string[0] : pos.Split('|');
        int x = xy.Length > 0 ? int.Parse(xy[0]) : 0;
        int y = xy.Length > 1 ? int.Parse(xy[1]) : 0;
        _pos = new StagePos(x, y);
    }
    return _pos;
}
}
