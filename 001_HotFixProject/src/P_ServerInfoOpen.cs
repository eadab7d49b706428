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
}
