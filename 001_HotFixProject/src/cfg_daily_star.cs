/// <summary>
/// One daily mission star row; reward and tids stay raw strings for callers to parse.
/// </summary>
public class cfg_daily_star
{
    /// <summary>
    /// 星级
    /// </summary>
    public int star { get; set; }

    /// <summary>
    /// 几率
    /// </summary>
    public int rate { get; set; }

    /// <summary>
    /// 任务完成奖励
    /// </summary>
    public string reward { get; set; }

    /// <summary>
    /// 对应任务的任务ID
    /// </summary>
    public string tids { get; set; }
}
