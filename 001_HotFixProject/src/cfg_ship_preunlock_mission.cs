/// <summary>
/// Mission that shows a ship before it unlocks.
/// </summary>
public class cfg_ship_preunlock_mission
{
    public int ship_id { get; set; }
    public int mission_id { get; set; }
}
