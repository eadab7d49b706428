using System;
using System.Collections.Generic;

/// <summary>
/// Result of a rebel stage battle.
/// </summary>
[Serializable]
public class P_Battle
{
    public int mid;
    public int win;
    public int star;
}
