using System;
using System.Collections.Generic;

/// <summary>
/// Amounts of the three resources.
/// </summary>
[Serializable]
public class P_ResInfo
{
    public long num_metal;
    public long num_crystal;
    public long num_energy;
}
