using System;
using System.Collections.Generic;

/// <summary>
/// Election state of the country.
/// </summary>
[Serializable]
public class P_Election
{
    public int step;
    public List<P_ElectionRank> elec_list;
}
