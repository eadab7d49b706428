/// <summary>
/// Ship level row: exp needed by ship type and level.
/// </summary>
public class cfg_lv_ship
{
    public int ship_type { get; set; }
    public int lv { get; set; }
    public int exp { get; set; }
}
