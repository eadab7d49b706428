using System;
using System.Collections.Generic;

/// <summary>
/// Switches of the server.
/// </summary>
[Serializable]
public class P_ServerInfoOpen
{
    public int rank_open;
    public int review_server;
    public int cdkey_open;
    public int policy_open;
    public int contract_open;
}
