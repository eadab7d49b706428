using System;
using System.Collections.Generic;

/// <summary>
/// Reply of buying stamina.
/// </summary>
[Serializable]
public class P_BuyTili
{
    public int gold;
    public int u_tili;
    public int u_tili_buy_count;
    public int u_tili_buy_need_gold;
    public int u_tili_left_ts;
}
