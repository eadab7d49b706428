using System;
using System.Collections.Generic;

/// <summary>
/// Items one player robbed or lost in a battle (uid is sent as text).
/// </summary>
[Serializable]
public class P_RobInfo
{
    public string uid;
    public string item;
}
