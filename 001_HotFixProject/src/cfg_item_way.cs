/// <summary>
/// Where an item can be got (up to four ways), keyed by itemid.
/// </summary>
public class cfg_item_way
{
    public int itemid { get; set; }
    /// <summary>
    /// Each of the four ways is a group of three columns: a label, an icon and a limit.
    /// </summary>
    string _way1;
    public string way1
    {
        // Only the label goes through Lang.TranslateFromDb, and it is translated again on each
        // read.
        get { return Lang.TranslateFromDb(_way1); }
        set { _way1 = value; }
    }
    /// <summary>
    /// way1_icon and way1_limit, like the icon and limit of the other ways, are not translated and
    /// come back exactly as they were stored.
    /// </summary>
    public string way1_icon { get; set; }
    public string way1_limit { get; set; }
    string _way2;
    public string way2
    {
        get { return Lang.TranslateFromDb(_way2); }
        set { _way2 = value; }
    }
    public string way2_icon { get; set; }
    public string way2_limit { get; set; }
    string _way3;
    public string way3
    {
        get { return Lang.TranslateFromDb(_way3); }
        set { _way3 = value; }
    }
    public string way3_icon { get; set; }
    public string way3_limit { get; set; }
    /// <summary>
    /// The ways are fixed columns rather than a list, so this row holds at most four.
    /// </summary>
    string _way4;
    public string way4
    {
        get { return Lang.TranslateFromDb(_way4); }
        set { _way4 = value; }
    }
    public string way4_icon { get; set; }
    public string way4_limit { get; set; }
}
