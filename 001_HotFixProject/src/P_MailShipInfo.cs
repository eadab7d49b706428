using System;
using System.Collections.Generic;

/// <summary>
/// A ship seen in a spy mail.
/// </summary>
[Serializable]
public class P_MailShipInfo
{
    public int team_id;
    public int ship_id;
    public int ship_lv;
    public int star_lv;
    public int qua;
    public int hp_max;
    public int soldier;
}
