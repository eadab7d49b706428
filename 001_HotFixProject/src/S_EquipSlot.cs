using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed equip slot of a ship (equip type, slot, level, star).
/// </summary>
public class S_EquipSlot : ExposedObjBase
{
    public readonly EquipType Type;
    public readonly int Slot;
    public readonly int Model;
    public readonly int Star;

    public S_EquipSlot(Button btn, EquipType type, int slot, int model, int star) : base(btn)
    {
        Type = type;
        Slot = slot;
        Model = model;
        Star = star;
    }
}
