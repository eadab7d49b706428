/// <summary>
/// Row of the shop table that Cfg loads into XksrShop keyed by id; name keeps the raw value in
/// public _name and translates it on each read.
/// </summary>
public class cfg_act_xksr_shop
{
    public string _name;

    public int id { get; set; }

    public int itemid { get; set; }

    public int step { get; set; }

    public string reward { get; set; }

    public int buy_itemid { get; set; }

    public int reduce_buy_gold { get; set; }

    public int max_gold { get; set; }

    public int count { get; set; }

    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
}
