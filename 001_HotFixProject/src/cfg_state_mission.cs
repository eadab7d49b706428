/// <summary>
/// Country mission row, keyed by tid.
/// </summary>
public class cfg_state_mission
{
    public int tid { get; set; }
    /// <summary>
    /// mission_desc is kept raw and translated by its getter on each read. reward_res, reward_other
    /// and click stay untranslated strings that this row does not parse.
    /// </summary>
    string _mission_desc;
    public string mission_desc
    {
        get { return Lang.TranslateFromDb(_mission_desc); }
        set { _mission_desc = value; }
    }
    public int need_count { get; set; }
    public int point_remind { get; set; }
    public string reward_res { get; set; }
    public string reward_other { get; set; }
    public string click { get; set; }    // 前往的流程
}
