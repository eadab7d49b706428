using System;
using System.Collections.Generic;

/// <summary>
/// Mail counters of the player.
/// </summary>
[Serializable]
public class P_MailMeta
{
    public int total;
    public int sys_unread;
    public int report_unread;
}
