using System;
using System.Collections.Generic;

/// <summary>
/// A player named in a battle report.
/// </summary>
[Serializable]
public class P_RelateUinfo
{
    public int uid;
    public string uname;
    public int ustate;
    public int uphoto;
}
