using System;
using System.Collections.Generic;

/// <summary>
/// Reply of collecting tax.
/// </summary>
[Serializable]
public class P_HarvestTax
{
    public string get_res;
    public P_Tax u_tax;
}
