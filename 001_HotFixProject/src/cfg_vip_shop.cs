/// <summary>
/// Mall goods row, keyed by id.
/// </summary>
public class cfg_vip_shop
{
    public int id { get; set; }
    public VIP_SHOP_TYPE type { get; set; }
    public int place { get; set; }
    /// <summary>
    /// name and desc are translated by their getters on each read, from the raw text kept in the
    /// backing fields.
    /// </summary>
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    public int itemid { get; set; }
    public int buy_itemid { get; set; }
    public int count { get; set; }
    public int max_gold { get; set; }
    public int reduce_buy_gold { get; set; }
    public int gold_inc { get; set; }
    /// <summary>
    /// gift_contents, condition and shop_lv_max_buy stay unparsed strings, and this row holds no
    /// logic to split them.
    /// </summary>
    public string gift_contents { get; set; }
    public int group_exchange { get; set; }
    public string condition { get; set; }
    public string shop_lv_max_buy { get; set; }
}
