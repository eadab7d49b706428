/*
 * Workshop tab that passes its building position unchanged to ProduceTab's OnShow.
 */
using UnityEngine;
using UnityEngine.UI;

public class _WorkshopTab3 : ProduceTab
{

    public override void OnShow(int buildingPos)
    {
        base.OnShow(buildingPos);
    }
}
