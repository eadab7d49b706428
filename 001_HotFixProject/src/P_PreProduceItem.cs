using System;
using System.Collections.Generic;

/// <summary>
/// Output preview of a queued workshop job (pre_json_data).
/// </summary>
[Serializable]
public class P_PreProduceItem
{
    public int out_put_type;
    public int out_put_count;
}
