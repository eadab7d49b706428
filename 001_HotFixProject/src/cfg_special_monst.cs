/// <summary>
/// Special monster ship row (events), keyed by ship_id.
/// </summary>
public class cfg_special_monst : cfg_npc_ship
{
    public int ship_lv { get; set; }
}
