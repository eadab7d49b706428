/// <summary>
/// Dungeon monster row, all columns from cfg_npc_ship; Cfg gives Ship.Init these keyed by ship_id.
/// </summary>
public class cfg_dungeon_monst:cfg_npc_ship
{
}
