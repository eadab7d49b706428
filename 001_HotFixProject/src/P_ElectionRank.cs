using System;
using System.Collections.Generic;

/// <summary>
/// One candidate of an election list.
/// </summary>
[Serializable]
public class P_ElectionRank
{
    public int uid;
    public string uname;
    public int ulevel;
    public int uphoto;
    public int ustate;
    public int count;
    public int rank;
}
