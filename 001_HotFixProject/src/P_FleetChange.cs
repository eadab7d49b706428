using System;
using System.Collections.Generic;

/// <summary>
/// Reply of changing a fleet's ships; the client only needs the acknowledgement.
/// </summary>
[Serializable]
public class P_FleetChange
{
}
