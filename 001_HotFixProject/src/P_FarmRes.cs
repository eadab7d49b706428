using System;

/// <summary>
/// One resource field of the player's territory (getUserTerrain): resid = cfg_user_map_res row, planet_id = where it lies.
/// </summary>
[Serializable]
public class P_FarmRes
{
    public int id;
    public int resid;
    public int planet_id;
    public int status;          // FarmResPlantSatus
    public long start_ts;
    public long finish_ts;
    public long refresh_ts;
    public int ver;             // 客户端: 最后一次刷新的版本

    public cfg_user_map_res GetDetailInfo()
    {
        return Cfg.FarmRes.GetData(resid);
    }

    /// <summary>
    /// Same server state (the client-side ver and planet_id are not compared).
    /// </summary>
    public bool IsSame(P_FarmRes other)
    {
        return other != null && id == other.id && resid == other.resid && status == other.status
            && start_ts == other.start_ts && finish_ts == other.finish_ts && refresh_ts == other.refresh_ts;
    }

    /// <summary>
    /// A world-map unit for the field: its cell, the field's land type and level, and cqr_uid = this id (the map finds the field by it).
    /// </summary>
    public P_WorldUnitInfo ToWorldUnitInfo()
    {
        cfg_user_map_res cfg = GetDetailInfo();
        WorldVector2 pos = WorldPosition.PlanetId_to_WorldPos(planet_id);
        var info = new P_WorldUnitInfo();
        info.planet_id = planet_id;
        info.pos_x = (int)pos.x;
        info.pos_y = (int)pos.y;
        info.land_type = cfg != null && cfg.land_type > 0 ? cfg.land_type : 502;
        info.land_lv = cfg != null ? cfg.land_lv : 1;
        info.planet_name = cfg != null ? cfg.name : "";
        info.planet_name2 = info.planet_name;
        info.cqr_uid = id;
        info.InitPositions();
        return info;
    }
}
