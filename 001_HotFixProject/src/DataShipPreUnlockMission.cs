using System.Collections.Generic;

/// <summary>
/// Ships shown before they unlock and the mission that unlocks each.
/// </summary>
public class DataShipPreUnlockMission
{
    readonly Dictionary<int, int> _missionOfShip = new Dictionary<int, int>();

    public void Init(List<cfg_ship_preunlock_mission> data)
    {
        _missionOfShip.Clear();
        foreach (var row in data)
        {
            _missionOfShip[row.ship_id] = row.mission_id;
        }
    }

    /// <summary>
    /// Mission that unlocks the ship; 0 when the ship has no pre-unlock mission.
    /// </summary>
    public int GetMission(int shipId)
    {
        int mid;
        return _missionOfShip.TryGetValue(shipId, out mid) ? mid : 0;
    }
}
