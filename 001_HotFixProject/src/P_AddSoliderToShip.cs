using System;
using System.Collections.Generic;

/// <summary>
/// Reply of adding soldiers (repair) to a ship: soldiers left in the barracks.
/// </summary>
[Serializable]
public class P_AddSoliderToShip
{
    public int soldier;
}
