/*
 * Toggles a shield effect on battle ships as their BuffList changes. The collector gathers units
 * whose BuffList changed, and Filter keeps only those that have a Ship component. Execute reads
 * isShield and calls SetShield. One shield object per unit is kept in _shields. It is created on
 * first need and parented at the ship's origin. When the shield goes off, the object is hidden and
 * moved under the pool layer instead of being destroyed, so the same object is reused next time.
 * Clear destroys them all.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a shield effect on each battle ship whose BuffList has the Shield buff and hides it when
/// the buff goes. Driven by the BuffList changes its collector gathers.
/// </summary>
public class ShieldSystem : BuffSystem
{
    private const string ShieldPrefab = "PFB_battle_shield";

    private readonly Transform _poolLayer;
    private readonly Dictionary<BattleUnit, GameObject> _shields = new Dictionary<BattleUnit, GameObject>();

    public ShieldSystem(Transform poolLayer, Context<BattleUnit> context) : base(context)
    {
        _poolLayer = poolLayer;
    }

    protected override Collector<BattleUnit> GetTrigger(Context<BattleUnit> context)
    {
        return context.CreateCollector(BattleEntityComponentId.BuffList);
    }

    protected override bool Filter(BattleUnit entity)
    {
        return entity.HasComponent(BattleEntityComponentId.Ship);
    }

    protected override void Execute(List<BattleUnit> entities)
    {
        foreach (BattleUnit unit in entities)
        {
            BuffList buffs = unit.GetComponent<BuffList>(BattleEntityComponentId.BuffList);
            // A missing BuffList counts as no shield.
            SetShield(unit, buffs != null && buffs.isShield);
        }
    }

    private void SetShield(BattleUnit unit, bool on)
    {
        GameObject shield;
        _shields.TryGetValue(unit, out shield);
        if (on)
        {
            Transform ship = unit.ShipObject != null ? unit.ShipObject.transform : null;
            if (ship == null)
            {
                // Without a ship object nothing is created, and the shield stays off until the
                // next BuffList change.
                return;
            }
            if (shield == null)
            {
                GameObject prefab = AssetBundleLoader.Load<GameObject>(ShieldPrefab);
                shield = prefab != null ? Object.Instantiate(prefab) : new GameObject(ShieldPrefab);
                _shields[unit] = shield;
            }
            shield.transform.SetParent(ship, false);
            shield.transform.localPosition = Vector3.zero;
            shield.SetActive(true);
        }
        else if (shield != null)
        {
            shield.SetActive(false);
            shield.transform.SetParent(_poolLayer, false);
        }
    }

    public override void Clear()
    {
        // The base collector state is cleared first. Dropping the entries afterwards means later
        // changes create new shields.
        base.Clear();
        foreach (GameObject shield in _shields.Values)
        {
            if (shield != null)
            {
                Object.Destroy(shield);
            }
        }
        _shields.Clear();
    }
}
