/// <summary>
/// Monster ship row (world pirates), keyed by ship_id.
/// </summary>
public class cfg_monst : cfg_npc_ship
{
    public int ship_lv { get; set; }
}
