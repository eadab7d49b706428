using System;
using System.Collections.Generic;

/// <summary>
/// Reply of upgrading an equipment.
/// </summary>
[Serializable]
public class P_ShipEquipUpgrade
{
    public string need_items;
    public P_ShipInfo ship_detail;
}
