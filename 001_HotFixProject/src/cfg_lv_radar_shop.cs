/// <summary>
/// Radar shop level: exp needed for level lv.
/// </summary>
public class cfg_lv_radar_shop
{
    public int lv { get; set; }
    public int exp { get; set; }
}
