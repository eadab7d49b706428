/// <summary>
/// Help entry that Cfg loads into Help keyed by id. title and desc return a null or empty value
/// unchanged; any other value goes through Lang.TranslateFromDb on every read.
/// </summary>
public class cfg_help
{
    /// <summary>
    /// 帮助ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 标题
    /// </summary>
    string _title;
    public string title
    {
        get { return string.IsNullOrEmpty(_title) ? _title : Lang.TranslateFromDb(_title); }
        set { _title = value; }
    }

    /// <summary>
    /// 说明
    /// </summary>
    string _desc;
    public string desc
    {
        get { return string.IsNullOrEmpty(_desc) ? _desc : Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
}
