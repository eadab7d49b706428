using System;
using System.Collections.Generic;

/// <summary>
/// Detail of a private (player) mail.
/// </summary>
[Serializable]
public class P_PrivateMailDetial
{
    public int mid;
    public int uid;
    public string uname;
    public string title;
    public string content;
    public long ts;
}
