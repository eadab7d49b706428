/*
 * Tracks the soldier count at a repair building and reacts when soldiers are added.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class P_Soldier
{
    // 修复军资基地
    public int building_pos;
    public int soldier_count;

    public void AddSoldier(int count)
    {
        soldier_count += count;
        // After the count is updated, listeners are notified. If auto-heal is on, every attack
        // slot from 1 to MaxAtkShipSlots is queued for healing, one at a time.
        EventCenter.Instance.UpdateSoldierNum.Broadcast();
        if (WorldTrigger.Inst.AutoShipSoldier())
        {
            var indexes = new List<int>();
            for (int i = 1; i <= Uinfo.Instance.ShipYard.MaxAtkShipSlots; i++)
            {
                indexes.Add(i);
            }

            WorldNetwork.Inst.HealFleetOneByOne(indexes, null, null, false);
        }
    }
}
