/*
 * Scatters decorative building sprites on a grid over the current map area and moves their root
 * container with the camera at a damped rate. Every camera move event calls Refresh. Refresh first
 * places the root with RefreshRootPos, which computes _desPos, then runs UpdateItems, which uses
 * _desPos to find the sight point posN. UpdateItems destroys objects no longer within their size
 * box of posN, then walks each item type's grid near posN and instantiates a faded-in object in
 * each free cell in range. objList, objPosList and objSizeList share the same planet-id keys and
 * are added to and removed from together.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
/// <summary>
/// 地图中监，用于创建中型地图上的零散建筑
/// </summary>
public class _WorldMidBuilding
{
    // 数据结构
    private _WorldMidBuilding_Item[] ItemList;
    // 随机因子
    private List<int> densitys;
    private List<int> deltaXYs;
    private int itemLayer = 25;
    // 存储已完成的实例，用于删除与优化
    private Dictionary<int, GameObject> objList; // float的坐标哈希成一个int码;
    private Dictionary<int, WorldVector2> objPosList;
    private Dictionary<int, WorldVector2> objSizeList;
    // 容器
    private Transform _transform;
    public GameObject gameObject => _transform.gameObject;

    public void Init(Transform transformRoot)
    {
        _transform = transformRoot;
        objList = new Dictionary<int, GameObject>();
        objPosList = new Dictionary<int, WorldVector2>();
        objSizeList = new Dictionary<int, WorldVector2>();
        // 初始化数据
        int density = 3;
        WorldVector2 Size = new WorldVector2(5, 5);
        // The third argument is the density (11, 5, 5, 8), and the local named density, 3, fills
        // the DeltaXY jitter parameter.
        ItemList = new _WorldMidBuilding_Item[]
        {
            new _WorldMidBuilding_Item(AssetBundleLoader.Load<GameObject>("Planets/CosmosBuildings/PFB_world_01_item_01"), Size, 11, density),
            new _WorldMidBuilding_Item(AssetBundleLoader.Load<GameObject>("Planets/CosmosBuildings/PFB_world_01_item_11"), Size, 5, density),
            new _WorldMidBuilding_Item(AssetBundleLoader.Load<GameObject>("Planets/CosmosBuildings/PFB_world_01_item_12"), Size, 5, density),
            new _WorldMidBuilding_Item(AssetBundleLoader.Load<GameObject>("Planets/CosmosBuildings/PFB_world_01_item_13"), Size, 8, density)
        };
        // 初次生成
        Refresh();
        // 监听镜头移动触发重新生成
        EventCenter.Instance.WorldCameraMove.AddListener(
            (Action)delegate ()
            {
                Refresh();
            }
        );
    }



    private float _desVal = -0.91f;
    private int Deep = 150;
    private int deep = 1;
    private WorldVector2 _desPos = new WorldVector2();
    private WorldVector2 posWA = new WorldVector2();
    private WorldVector2 posR = new WorldVector2();
    private Vector3 _localPosition = new Vector3();
    public void RefreshRootPos()
    {
        // 中型场景根容器随当前坐标的小岛距离放置
        posWA.SetValue(WorldPosition.Inst.GetX(), WorldPosition.Inst.GetY());
        posR.SetValue(WorldPositionCul.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(WorldPositionCul.GetAreaIndex(WorldPosition.Inst.Position().ToFloat()))));
        WorldVector2.Minus(posWA, posR, _desPos);
        // The camera's offset from the area centre is scaled by -0.91; being 10 cells east of it
        // gives a _desPos.x of -9.1.
        WorldVector2.Multiply(_desPos.x, _desPos.y, _desVal, _desPos);
        var pos = WorldPosition.Inst.WorldPosToScenePos(new WorldVector2(_desPos.x, _desPos.y));
        _localPosition.x = -pos.x;
        deep = Deep;
        _localPosition.y = -deep;
        // The root sits 150 below, and z is shifted by 150 - 10 = 140 on top of the negated scene
        // offset.
        _localPosition.z = -pos.y + deep - 10f;
        _transform.localPosition = _localPosition;
    }

    private void Refresh()
    {
        RefreshRootPos();
        UpdateItems();
    }

    private WorldVector2 posD = new WorldVector2();
    private bool CheckOutSight(WorldVector2 pos1, WorldVector2 pos2, WorldVector2 Size)
    {
        WorldVector2.Minus(pos1, pos2, posD);
        // True when the points are strictly closer than Size on both axes, so a difference of
        // exactly 5 with Size 5 counts as outside.
        return Mathf.Abs(posD.x) < Size.x && Mathf.Abs(posD.y) < Size.y;
    }

    private List<int> cutlist = new List<int>();
    private WorldVector2 posN = new WorldVector2();
    // 刷新物件
    private void UpdateItems()
    {
        //  干掉超过一定范围的物体
        WorldVector2.Plus(WorldPosition.Inst.Position(), _desPos, posN);
        cutlist.Clear();
        foreach (var item in objPosList)
        {
            // Compares the stored jittered position against this call's posN.
            if (!CheckOutSight(item.Value, posN, objSizeList[item.Key]))
            {
                cutlist.Add(item.Key);
            }
        }

        foreach (var index in cutlist)
        {
            GameObject.Destroy(objList[index]);
            objList.Remove(index);
            objPosList.Remove(index);
            objSizeList.Remove(index);
        }
        // 生成新的物体，保证均匀
        var posWA = new WorldVector2();
        // posWA becomes the area's lower corner, 50 cells below the centre on each axis, and the
        // grid is measured from it across 100 cells.
        posWA.SetValue(WorldPositionCul.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(WorldPositionCul.GetAreaIndex(WorldPosition.Inst.Position().ToFloat()))));
        posWA.x -= 50f;
        posWA.y -= 50f;
        int relaposx = (int)(posN.x - posWA.x);
        int relaposy = (int)(posN.y - posWA.y);
        for (var j = 0; j < ItemList.Length; j++)
        {
            var item = ItemList[j];
            // Grid step per type: 100 / 11 = 9, 100 / 5 = 20, 100 / 8 = 12.
            int count = 100 / item.GetDensity();
            // Snaps posN down to the grid, with a minimum of one step so index 0 is never used.
            // For example, relaposx 47 and step 9 give 45, and with the upper bound min(100, 52)
            // only i = 45 is tried.
            var right = count * Mathf.FloorToInt(relaposx / count);
            var Spacex = Mathf.Max(count, right);
            right = count * Mathf.FloorToInt(relaposy / count);
            var Spacey = Mathf.Max(count, right);
            var rangeHigh_x = Mathf.Min(100, relaposx + 5);
            var rangeHigh_y = Mathf.Min(100, relaposy + 5);
            for (int i = Spacex; i < rangeHigh_x; i += count)
            {
                for (int z = Spacey; z < rangeHigh_y; z += count)
                {
                    var wpos = new WorldVector2();
                    wpos.x = posWA.x + i;
                    wpos.y = posWA.y + z;
                    var planet_id = wpos.ToPlanetID();
                    // Keys are planet ids of grid points, so types whose grids meet, as steps 20
                    // and 12 do at 60, share a key, and only the first type in ItemList is placed
                    // there.
                    if (!objList.ContainsKey(planet_id) && CheckOutSight(posN, wpos, item.GetSize()))
                    {
                        var _wpos = new WorldVector2();
                        var obj = item.GetObj();
                        objList.Add(planet_id, obj);
                        // 淡入效果
                        var sprite = obj.GetComponentInChildren<SpriteRenderer>();
                        // Needs a SpriteRenderer among the children. Alpha starts at 0 and fades
                        // back to the prefab's alpha over 5 seconds, and DOKill first stops any
                        // earlier tween on it.
                        var desA = sprite.color.a;
                        sprite.color = new UnityEngine.Color(sprite.color.r, sprite.color.g, sprite.color.b, 0f);
                        sprite.DOKill();
                        sprite.DOFade(desA, 5);
                        // 加入列表,计算随机偏移
                        _wpos.x = wpos.x + UnityEngine.Random.Range(-1, 1) * item.GetDeltaXY();
                        // Random.Range with int bounds excludes the upper bound, so each axis
                        // shifts by either -DeltaXY or 0.
                        _wpos.y = wpos.y + UnityEngine.Random.Range(-1, 1) * item.GetDeltaXY();
                        objPosList.Add(planet_id, _wpos);
                        objSizeList.Add(planet_id, item.GetSize());

                        // 计算显示坐标，添加到显示队列
                        obj.transform.SetParent(_transform, false);
                        // The jittered world offset is converted to scene coordinates and placed
                        // on the root's x-z plane at height 0.
                        _wpos = WorldPosition.Inst.WorldPosToScenePos(new WorldVector2(_wpos.x, _wpos.y));
                        obj.transform.localPosition = new Vector3(_wpos.x, 0, _wpos.y);

                        // Puts the object and its children on layer 25.
                        obj.SetLayerToChildren(itemLayer);
                    }
                }
            }
        }
    }
}
