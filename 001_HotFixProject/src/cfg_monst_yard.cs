/// <summary>
/// Guard ship of the player's port, keyed by ship_id.
/// </summary>
public class cfg_monst_yard : cfg_npc_ship
{
    public int ship_lv { get; set; }
    public string image { get; set; }
}
