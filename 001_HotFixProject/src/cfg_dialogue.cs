/// <summary>
/// Dialogue row that Cfg loads into Conversation keyed by id. title and word are translated on each
/// read; AddWordParam stores its array and returns word, and from then on word formats the
/// translated text with those params until a new array, or null for plain text, is passed.
/// </summary>
public class cfg_dialogue
{
    /// <summary>
    /// 对白ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 对白场景id
    /// </summary>
    public int place { get; set; }

    /// <summary>
    /// 头像ID
    /// </summary>
    public int icon { get; set; }

    string _title;  // 说话人名字
    public string title
    {
        get { return Lang.TranslateFromDb(_title); }
        set { _title = value; }
    }

    string _word;   // 说的话
    public string word  
    {
        get { return _params == null ? Lang.TranslateFromDb(_word) : string.Format(Lang.TranslateFromDb(_word), _params); }
        set { _word = value; }
    }

    public string param { get; set; }

    string[] _params;
    public string AddWordParam(string[] addParam)   // 设置文本格式化参数并返回格式化后的文本
    {
        _params = addParam;
        return word;
    }
}
