/// <summary>
/// One daily mission row; name and description are stored raw and translated on every read.
/// </summary>
public class cfg_daily_mission
{
    /// <summary>
    /// 任务id
    /// </summary>
    public int tid { get; set; }

    /// <summary>
    /// 任务分组
    /// </summary>
    public int mission_group { get; set; }

    /// <summary>
    /// 任务名称
    /// </summary>
    string _name;
    public string name
    {
        // No empty check here, so a null or empty name still goes to translation.
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    /// <summary>
    /// 任务描述
    /// </summary>
    string _mission_desc;
    public string mission_desc
    {
        get { return Lang.TranslateFromDb(_mission_desc); }
        set { _mission_desc = value; }
    }

    /// <summary>
    /// 任务完成条件
    /// </summary>
    public string mission_finish { get; set; }
}
