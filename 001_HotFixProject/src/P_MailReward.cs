using System;
using System.Collections.Generic;

/// <summary>
/// Reply of claiming a mail attachment.
/// </summary>
[Serializable]
public class P_MailReward
{
    public string get_items;
}
