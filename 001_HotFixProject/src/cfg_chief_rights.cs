/// <summary>
/// One row of the chief rights table, keyed by id when loaded.
/// </summary>
public class cfg_chief_rights
{
    /// <summary>
    /// 记录ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    string _note;
    public string note
    {
        // Null or empty notes are returned as they are and never passed to translation; any other
        // note is translated on every read.
        get { return string.IsNullOrEmpty(_note) ? _note : Lang.TranslateFromDb(_note); }
        set { _note = value; }
    }

    /// <summary>
    /// 尉
    /// </summary>
    public int job0 { get; set; }

    /// <summary>
    /// 士
    /// </summary>
    public int job1 { get; set; }

    /// <summary>
    /// 校
    /// </summary>
    public int job2 { get; set; }

    /// <summary>
    /// 将
    /// </summary>
    public int job3 { get; set; }

    /// <summary>
    /// 帅
    /// </summary>
    public int job4 { get; set; }
}
