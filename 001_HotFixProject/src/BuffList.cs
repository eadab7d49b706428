/*
 * Defines buff IDs and a per-unit component that holds the unit's active buffs without duplicates.
 * AddBuff and RemoveBuff act only when an ID's presence actually changes. They keep isStealthy and
 * isShield in step with the Stealth and Shield IDs, tell the sibling ShipUI which buff changed,
 * and report the change through owner.ComponentModified.
 */
using System.Collections.Generic;

public class BuffID
{
    public const int OnFire = 1;
    public const int Blind = 2;
    public const int Stealth = 3;
    public const int Shield = 4;
}

public class BuffList : BattleComponent
{
    public readonly List<int> buffs = new List<int>();

    public bool isStealthy;
    public bool isShield;
    
    /// <summary>
    /// Adding an ID that is already present does nothing, including no UI update or change notice.
    /// </summary>
    public void AddBuff (int buffID) {
        if (!buffs.Contains(buffID))
        {
            buffs.Add(buffID);
            if (buffID == BuffID.Stealth) {
                isStealthy = true;
            }
            if (buffID == BuffID.Shield) {
                isShield = true;
            }
            this.GetSibling<BattleShipUI>(BattleEntityComponentId.ShipUI).UpdateBuff(buffID);
            owner.ComponentModified(BattleEntityComponentId.BuffList, this);
        }
    }
    
    public void RemoveBuff (int buffID) {
        if (buffs.Contains(buffID))
        {
            buffs.Remove(buffID);
            if (buffID == BuffID.Stealth)
            {
                isStealthy = false;
            }         
			if (buffID == BuffID.Shield) {
                isShield = false;
            }   
            this.GetSibling<BattleShipUI>(BattleEntityComponentId.ShipUI).UpdateBuff(buffID);
            owner.ComponentModified(BattleEntityComponentId.BuffList, this);
        }
    }

    /// <summary>
    /// Clears the list and both flags without notifying the UI.
    /// </summary>
    public override void OnRemoved() {
        buffs.Clear();
        isStealthy = false;
        isShield = false;
    }
}
