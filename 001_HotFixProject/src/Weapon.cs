using UnityEngine;

/// <summary>
/// One weapon mount of a battle ship: where it fires from, to which side, and its effect type.
/// </summary>
public class Weapon
{
    public WeaponDirection Direction { get; set; }
    public Transform Transform { get; set; }
    public WeaponEffectType Type { get; set; }
}
