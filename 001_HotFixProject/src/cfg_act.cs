/// <summary>
/// One activity row, keyed by aid; title and description are translated on every read.
/// </summary>
public class cfg_act
{
    string _act_title;
    string _act_desc;

    /// <summary>
    /// 活动ID
    /// </summary>
    public int aid { get; set; }

    /// <summary>
    /// 优先级
    /// </summary>
    public int priority { get; set; }

    /// <summary>
    /// 活动标题
    /// </summary>
    public string act_title
    {
        get { return Lang.TranslateFromDb(_act_title); }
        set { _act_title = value; }
    }

    /// <summary>
    /// 活动描述
    /// </summary>
    public string act_desc
    {
        get { return Lang.TranslateFromDb(_act_desc); }
        set { _act_desc = value; }
    }

    /// <summary>
    /// Read as a plain integer flag; its meaning is not handled in this row.
    /// </summary>
    public int no_end { get; set; }
}
