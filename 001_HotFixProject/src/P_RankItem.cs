using System;
using System.Collections.Generic;

/// <summary>
/// One row of a country rank list.
/// </summary>
[Serializable]
public class P_RankItem
{
    public int uid;
    public string uname;
    public int ulevel;
    public int uphoto;
    public int ustate;
    public int count;
}
