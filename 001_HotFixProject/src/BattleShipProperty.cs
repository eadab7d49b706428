/*
 * Keeps a ship's current HP and buff IDs and pushes each change to the sibling UI component. It
 * shows floating heal or damage hints through the battle effect system. Info must be set before
 * Initialize, which starts HP from Info.hp_before.
 */
using System.Collections.Generic;

public class BattleShipProperty : BattleComponent
{
    public readonly List<int> BuffList = new List<int>();

    public P_ShipFightingInfo Info { get; set; }

    public int CurrentHp { get; private set; }

    public void Initialize()
    {
        CurrentHp = Info.hp_before;
    }

    public void AddHp(int dmg, int dmgType)
    {
        // dmg is a signed change: positive heals and negative hurts. HP is floored at zero, and
        // this method does not cap it at hp_max.
        CurrentHp += dmg;
        CurrentHp = System.Math.Max(CurrentHp, 0);
        GetSibling<BattleShipUI>((int)BattleShipComp.BattleShipUI).OnHpUpdated(CurrentHp, Info.hp_max);

        // A hint shows for any nonzero change, and also for a zero change flagged as a miss, which
        // goes to ShowDmgHint.
        if (dmg != 0 || (DmgType)dmgType == DmgType.Miss)
        {
            UnityEngine.Transform trans = GetSibling<BattleShip>((int)BattleShipComp.BattleShip).transform;

            if (dmg > 0)
            {
                BattleEffectSystem.Instance.ShowHealHint(dmg, trans.position, _Battle.Instance.camera, Info.ship_uuid);
            }
            else
            {
                BattleEffectSystem.Instance.ShowDmgHint(dmg, dmgType, trans.position, _Battle.Instance.camera, Info.ship_uuid);
            }
        }
    }

    public void AddBuff(int buffID)
    {
        // Duplicate IDs are ignored, so each buff appears once and the UI refreshes only on a real
        // change.
        if (!BuffList.Contains(buffID))
        {
            BuffList.Add(buffID);
            GetSibling<BattleShipUI>((int)BattleShipComp.BattleShipUI).UpdateBuff(buffID);
        }
    }

    public void RemoveBuff(int buffID)
    {
        if (BuffList.Contains(buffID))
        {
            BuffList.Remove(buffID);
            GetSibling<BattleShipUI>((int)BattleShipComp.BattleShipUI).UpdateBuff(buffID);
        }
    }

    public bool IsDead()
    {
        // A ship counts as dead at zero HP, the lowest value AddHp leaves.
        return CurrentHp <= 0;
    }

    public override void OnRemoved()
    {
        BuffList.Clear();
    }
}
