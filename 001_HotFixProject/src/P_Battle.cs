using System;
using System.Collections.Generic;

/// <summary>
/// Result of a rebel stage battle; owner and report_id name its replay (getBattleReport).
/// </summary>
[Serializable]
public class P_Battle
{
    public int mid;
    public int win;
    public int star;
    public int owner;
    public string report_id;
}
