using System;
using System.Collections.Generic;

/// <summary>
/// One building slot of the city.
/// </summary>
[Serializable]
public class P_BuildingInfo
{
    public int building_pos;
    public int building_type;
    public int building_level;
    public int is_unlock;
    public int auto_seq;
}
