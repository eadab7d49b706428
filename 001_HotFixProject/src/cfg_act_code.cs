/// <summary>
/// Pairs an activity id with the name of the class to load for it.
/// </summary>
public class cfg_act_code
{
    /// <summary>
    /// 活动ID
    /// </summary>
    public int aid { get; set; }

    /// <summary>
    /// 加载的类
    /// </summary>
    public string load_class { get; set; }
}
