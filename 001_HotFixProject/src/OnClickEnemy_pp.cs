/*
 * Overrides Attack, which the base class's battle button calls, to open the join-battle dialog.
 */
using UnityEngine;

public class OnClickEnemy_pp : OnClickNPC_pp {
    public override void Attack()
    {
        DialogManager.Show<_D_JoinBattle>().OnShow(getPlanetInfo());
    }
}
