using System.Collections.Generic;

/// <summary>
/// Rights of the country chiefs: row id = the right, job0..job4 = its value for chief rank 0..4.
/// </summary>
public class DataChiefRights
{
    public const int BaseWarAFBuf = 1;      // 基地战攻击加成
    public const int FreeGroupWarp = 2;     // 免费集结跳跃次数
    public const int FreeRebuild = 3;       // 免费重建次数

    Dictionary<int, cfg_chief_rights> _data = new Dictionary<int, cfg_chief_rights>();

    public void Init(Dictionary<int, cfg_chief_rights> data)
    {
        _data = data;
    }

    /// <summary>
    /// Value of a right for a chief rank; 0 when the right or rank is not configured.
    /// </summary>
    public int GetValue(int rightId, int uchief)
    {
        cfg_chief_rights row;
        if (!_data.TryGetValue(rightId, out row)) return 0;
        switch (uchief)
        {
            case 0: return row.job0;
            case 1: return row.job1;
            case 2: return row.job2;
            case 3: return row.job3;
            case 4: return row.job4;
            default: return 0;
        }
    }

    public int GetBaseWarAFbuf(int uchief)
    {
        return GetValue(BaseWarAFBuf, uchief);
    }

    public int GetFreeGroupWarpCount(int uchief)
    {
        return GetValue(FreeGroupWarp, uchief);
    }

    public int GetFreeRebuildCount(int uchief)
    {
        return GetValue(FreeRebuild, uchief);
    }
}
