using System;
using System.Collections.Generic;

/// <summary>
/// A hired talent (robot buff) and its end time.
/// </summary>
[Serializable]
public class P_TalentInfo
{
    public int id;
    public int talent;
    public long end_ts;
    public string history_ids;
}
