/// <summary>
/// Radar shop goods row, keyed by id.
/// </summary>
public class cfg_radar_shop
{
    public int id { get; set; }
    public int place { get; set; }
    public string sell_item { get; set; }
    public string cost_item { get; set; }
    public int shop_level_limit { get; set; }
}
