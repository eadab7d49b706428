using System;
using System.Collections.Generic;

/// <summary>
/// Content of a spy report.
/// </summary>
[Serializable]
public class P_SpyMail
{
    public P_PlayerInfo enemy_info;
    public P_ResInfo res;
    public int soldier;
    public long fight;
    public List<P_MailShipInfo> ship;
    public List<P_ShipYardMonst> yard;
    public List<P_MailShipInfo> def_ship;
}
