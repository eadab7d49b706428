/*
 * Spawns decorative meteors and space buildings around the camera cell and removes them as the
 * camera moves away. Init picks up the two anchors and Start reads the position. Each CheckUpdate
 * first removes objects outside the despawn range, then walks the spawn square and creates an
 * object in every empty cell whose code is nonzero. Codes come only from the cell coordinates, so
 * a cell gives the same result each time it comes back into range. Meteors use the small
 * high-anchor ranges and buildings the wider low-anchor ones, each in its own dictionary keyed by
 * planet id.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 星球场景内陨石监
/// </summary>

public class _WorldMeteors
{
    private ObjectGroup Obj;
    [SerializeField]
    private Transform _anchorLow;
    [SerializeField]
    private Transform _anchorHigh;

    public void Init(ObjectGroup obj)
    {
        Obj = obj;
        _anchorLow = Obj.Get<Transform>("UnitAnchor_low");
        _anchorHigh = Obj.Get<Transform>("UnitAnchor_high");
    }

    /// <summary>
    /// Each pair below is the wider despawn range followed by the spawn range. The gap between them
    /// keeps objects near the edge from being despawned and respawned on every move.
    /// </summary>
    private int _low_max_range = 20; // 实例生成边界
    private int _low_limit_range = 18;//实例生成边界
    private int _high_max_range = 5;//实例生成边界
    private int _high_limit_range = 3;//实例生成边界
    
    /// <summary>
    /// get code by position
    /// </summary>
    private int GetMeteorCode(int x, int y)
    {
        // x / y is integer division, so y must be nonzero. The absolute floored value runs from 0
        // to 80, and only 1 to 5 yield a meteor, with that code used as its level.
        int code = Mathf.Abs(Mathf.FloorToInt(Mathf.Sin(x * y + x / y) * 80));
        if(code > 5)
        {
            return 0;
        }
        return code;
    }

    private int GetSpaceBuildingCode(int x, int y)
    {
        // Same formula scaled by 360, keeping codes 1 to 8.
        int code = Mathf.Abs(Mathf.FloorToInt(Mathf.Sin(x * y + x / y) * 360));
        if (code > 8)
        {
            return 0;
        }
        return code;
    }

    private void SetMeteor(int x, int y)
    {
        int code = GetMeteorCode(x, y);
        if(code > 0)
        {
            P_WorldUnitInfo info = new P_WorldUnitInfo();
            info.planet_id = WorldPositionCul.XY_to_CastleId(x, y);
            info.land_lv = code;
            info.land_type = 13;
            info.planet_name = "meteor";
            var obj = WorldObjPool.Inst.Get_WorldMeteor();
            // If the pool returns nothing, the cell stays out of the dictionary and is tried again
            // on the next CheckUpdate.
            if (obj != null)
            {
                WorldMeteorMove item = new WorldMeteorMove();
                item.Init(obj.GetComponent<ObjectGroup>());
                item.SetAnchor(_anchorHigh);
                item.SetMeter(info);
                _meteorList.Add(info.planet_id, item);
            }
        }
    }

    private void SetSpaceBuilding(int x, int y)
    {
        int code = GetSpaceBuildingCode(x, y);
        if (code > 0)
        {
            P_WorldUnitInfo info = new P_WorldUnitInfo();
            info.planet_id = WorldPositionCul.XY_to_CastleId(x, y);
            info.land_lv = code;
            info.land_type = 13;
            info.planet_name = "building";
            var obj = WorldObjPool.Inst.Get_WorldMeteor();
            if (obj != null)
            {
                WorldMeteorMove item = new WorldMeteorMove();
                item.Init(obj.GetComponent<ObjectGroup>());
                item.SetAnchor(_anchorLow);
                item.SetMeter(info);
                _itemList.Add(info.planet_id, item);
            }
        }
    }

    private Dictionary<int, WorldMeteorMove> _itemList = new Dictionary<int, WorldMeteorMove>();
    private Dictionary<int, WorldMeteorMove> _meteorList = new Dictionary<int, WorldMeteorMove>();
    // 检查item是否出了视线
    private WorldVector2 WorldPos;
    private void CheckItemPos()
    {
        // 移除
        List<int> delList = new List<int>();
        foreach (var item in _itemList)
        {
            WorldVector2 _pos = item.Value.GetWorldPos();
            // Uses a square (Chebyshev) range check. Objects farther than 20 cells on either axis
            // are removed.
            if (Mathf.Abs(_pos.x - WorldPos.x) > _low_max_range
                    ||
                    Mathf.Abs(_pos.y - WorldPos.y) > _low_max_range
                    )
            {
                // Only positive keys are removed.
                if (item.Key > 0)
                {
                    delList.Add(item.Key);
                }
            }
        }

        foreach (var key in delList)
        {
            var item = _itemList[key];
            item.RmoveFromAnchor();
            _itemList.Remove(key);
        }
    }

    private void CheckMeteorPos()
    {
        // 移除
        List<int> delList = new List<int>();
        foreach (var item in _meteorList)
        {
            WorldVector2 _pos = item.Value.GetWorldPos();
            if (Mathf.Abs(_pos.x - WorldPos.x) > _high_max_range
                    ||
                    Mathf.Abs(_pos.y - WorldPos.y) > _high_max_range
                    )
            {
                if (item.Key > 0)
                {
                    delList.Add(item.Key);
                }
            }
        }

        foreach (var key in delList)
        {
            var item = _meteorList[key];
            item.RmoveFromAnchor();
            _meteorList.Remove(key);
        }
    }

    // 进入
    public void Start()
    {
        WorldPos = WorldPosition.Inst.Position();
    }
    

    public void CheckUpdate()
    {
        // Read fresh on each call; both removal checks below compare against it.
        WorldPos = WorldPosition.Inst.Position();
        // 检查是否有超范围的物体
        CheckItemPos();
        CheckMeteorPos();

        // 检查需要生成的位置，更新实例
        int planet_id;
        // Meteors spawn in a 7 by 7 square, range 3, and are removed once past 5 on either axis.
        for (int x = (int)WorldPos.x - _high_limit_range; x <= (int)WorldPos.x + _high_limit_range; x++)
        {
            for (int y = (int)WorldPos.y - _high_limit_range; y <= (int)WorldPos.y + _high_limit_range; y++)
            {
                // Cells at zero or negative coordinates are skipped, which also keeps y nonzero
                // for the division in the code functions.
                if (x > 0 && y > 0)
                {
                    planet_id = WorldPositionCul.XY_to_CastleId(x, y);
                    if (!_meteorList.ContainsKey(planet_id) || _meteorList[planet_id] == null)
                    {
                        SetMeteor(x, y);
                    }
                }
            }
        }
        // Space buildings are spawned over a 37 by 37 cell square, a range of 18 around the
        // camera.
        for (int x = (int)WorldPos.x - _low_limit_range; x <= (int)WorldPos.x + _low_limit_range; x++)
        {
            for (int y = (int)WorldPos.y - _low_limit_range; y <= (int)WorldPos.y + _low_limit_range; y++)
            {
                if (x > 0 && y > 0)
                {
                    planet_id = WorldPositionCul.XY_to_CastleId(x, y);
                    if (!_itemList.ContainsKey(planet_id) || _itemList[planet_id] == null)
                    {
                        SetSpaceBuilding(x, y);
                    }
                }
            }
        }
    }
}
