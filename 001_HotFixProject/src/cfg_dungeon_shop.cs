/// <summary>
/// One dungeon shop row; all_ship_ids stays a raw string for callers to parse.
/// </summary>
public class cfg_dungeon_shop
{
    /// <summary>
    /// 阶数
    /// </summary>
    public int step { get; set; }

    /// <summary>
    /// 购买类型
    /// </summary>
    public int buy_type { get; set; }

    /// <summary>
    /// 舰娘星级
    /// </summary>
    public int star_lv { get; set; }

    /// <summary>
    /// 模式
    /// </summary>
    public int model { get; set; }

    /// <summary>
    /// 舰娘ID
    /// </summary>
    public string all_ship_ids { get; set; }

    /// <summary>
    /// 限购数
    /// </summary>
    public int max_count { get; set; }

    /// <summary>
    /// 商品描述
    /// </summary>
    string _desc;
    public string desc
    {
        // Translated on every read with no empty check.
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
}
