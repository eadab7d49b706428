/*
 * Builds and reuses the world map's visuals. A lazily created singleton hands out planet units,
 * effects, meteors and plain data objects, and keeps idle instances on stacks so it can reuse them
 * instead of instantiating each time. A planet request is first turned into a prefab name from the
 * unit's info (type, level, area index, land type). That name is the key of a PlanetObjPool, which
 * is created on first use; effects are keyed the same way by asset name. Init must run before
 * planet, meteor or fleet-line material requests, because it sets the parent transforms that new
 * pools capture and loads the meteor prefab and materials. On logout every planet and effect pool
 * is emptied and the dictionaries are cleared, so later requests build new pools.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class WorldObjPool
{
    /// <summary>
    /// Parent for idle pooled objects and for every planet pool whose prefab is not one of the
    /// pirate prefabs.
    /// </summary>
    private Transform _poolRoot;
    /// <summary>
    /// Second root handed to each PlanetObjPool; only the pirate prefab pools use it as their
    /// parent.
    /// </summary>
    private Transform _poolRoot_active;

    /// <summary>
    /// Scratch target for GetFleetLineMat; each call overwrites it.
    /// </summary>
    private Material _resultMat;
    private static WorldObjPool _inst;

    //存一份prefab
    Dictionary<string, GameObject> _planetUIpreobjs = new Dictionary<string, GameObject>();

    #region 自定义对象池

    /// <summary>
    /// Created in Init, so it is null until Init has run.
    /// </summary>
    private GameObjPool _worldMeteorStack;

    /// <summary>
    /// Holds _WorldUnit objects built with new and not tied to any prefab; its constructor
    /// pre-fills five.
    /// </summary>
    private ObjPool<_WorldUnit> _WorldUnitStack = new ObjPool<_WorldUnit>();

    /// <summary>
    /// Keyed by the prefab name that GetPlanetType_name produces; getPlanetListByName adds entries
    /// on first request.
    /// </summary>
    Dictionary<string, PlanetObjPool> _PlanetStackList = new Dictionary<string, PlanetObjPool>();

    /// <summary>
    /// Keyed by effect asset name; getEffectListByName adds entries on first request.
    /// </summary>
    Dictionary<string, EffectPool> _EffectStackList = new Dictionary<string, EffectPool>();




    /// <summary>
    /// Filled by Init with the Friend, Hostile and Group entries.
    /// </summary>
    Dictionary<FleetLineType, Material> _fleetLineMats = new Dictionary<FleetLineType, Material>();

    public Material GetFleetLineMat(FleetLineType type)
    {
        // TryGetValue sets the out value to null when the key is missing, so a type not registered
        // by Init, or any call before Init, returns null.
        _fleetLineMats.TryGetValue(type, out _resultMat);
        return _resultMat;
    }

    /// <summary>
    /// Loads the prefab from "PlanetBasic/" + name once per name and keeps it, but each call still
    /// instantiates a new copy, because these UI objects are not pooled.
    /// </summary>
    public GameObject GetPlanetUIObj(string name, Transform root)
    {
        //先原型预制体中获取预设 如果有则直接生成
        if (!_planetUIpreobjs.ContainsKey(name)) _planetUIpreobjs.Add(name, AssetBundleLoader.Load<GameObject>("PlanetBasic/" + name));
        var _ui = GameObject.Instantiate(_planetUIpreobjs[name]);
        // With false, the copy keeps the prefab's local position, rotation and scale under root
        // instead of being adjusted to hold its world placement.
        _ui.transform.SetParent(root, false);//必须 不然显示不正常
        return _ui;
    }
    #endregion


    /// <summary>
    /// Created on first access; creating it does not call Init.
    /// </summary>
    public static WorldObjPool Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new WorldObjPool();
            }
            return _inst;
        }
    }

    public void Ready()
    {

    }

    /// <summary>
    /// 清除所有池中对象
    /// </summary>
    private void CleanPlanetPool()
    {
        // Each pool's Clear only empties its stack. Clearing the dictionary then makes the next
        // request build a new pool, which reloads the prefab and pre-instantiates five units.
        foreach (var stack in _PlanetStackList.Values)
            stack.Clear();
        _PlanetStackList.Clear();
    }

    /// <summary>
    /// 清除特效池中的对象
    /// </summary>
    private void CleanEffectPool()
    {
        foreach (var stack in _EffectStackList.Values)
        {
            stack.Clear();
        }
        _EffectStackList.Clear();
        // The meteor pool object is kept and only emptied, so its next Get refills it with five
        // new instances. Init must have created it, and Init is also the only place this cleanup
        // is registered.
        _worldMeteorStack.Clear();
    }

    /// <summary>
    /// 清除领取的所有物体对象
    /// </summary>
    private void CleanAllObj()
    {
        CleanPlanetPool();
        CleanEffectPool();
    }

    /// <summary>
    /// 初始化AOI的root
    /// </summary>
    /// <param name="tsm"></param>
    public void Init(Transform tsm, Transform tsm2)
    {
        _poolRoot = tsm;
        _poolRoot_active = tsm2;
        // Ties pool cleanup to the logout event.
        EventCenter.Instance.Logout.AddListener(CleanAllObj);
        // Instantiates three meteors at once under _poolRoot.
        _worldMeteorStack = new GameObjPool(AssetBundleLoader.Load<GameObject>("PlanetBasic/meteor"), _poolRoot);

        //fleetPath_line 
        _fleetLineMats.Clear();
        // The Clear just above lets Init run again without Add throwing on duplicate keys.
        _fleetLineMats.Add(FleetLineType.Friend, AssetBundleLoader.Load<Material>("mat_fleet_line_1"));
        _fleetLineMats.Add(FleetLineType.Hostile, AssetBundleLoader.Load<Material>("mat_fleet_line_2"));
        _fleetLineMats.Add(FleetLineType.Group, AssetBundleLoader.Load<Material>("mat_fleet_line_3"));
    }

    /// <summary>
    /// 获取指定类型的对象，如果没有的话，就生成一个
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T GetObject<T>() where T : class, new()
    {
        // Nothing is pooled here; each call returns a new instance.
        T _o = new T();
        return _o;
    }


    /// <summary>
    /// 获取行星,自身AOI
    /// </summary>
    /// <returns></returns>
    public _WorldUnit Get_WorldUnit()
    {
        // Pops a stored unit, or constructs one when the stack is empty.
        return _WorldUnitStack.Get();
    }
    /// <summary>
    /// 放回行星，自身AOI
    /// </summary>
    /// <param name="t"></param>
    public void Store_WorldUnit(_WorldUnit t)
    {
        // Pushes without resetting or checking the unit. Storing the same instance twice puts it
        // on the stack twice, so two later Get calls return it.
        _WorldUnitStack.Store(t);
    }


    public GameObject Get_WorldMeteor()
    {
        return _worldMeteorStack.Get();
    }
    public void Store_WorldMeteor(GameObject tgt)
    {
        _worldMeteorStack.Store(tgt);
    }

    /// <summary>
    /// Builds "PFB_world_player_" + state word + level band. For example, a Republic unit at
    /// land_lv 10 gives "PFB_world_player_REPUBLIC02".
    /// </summary>
    private string GetPlayerPlanet(P_WorldUnitInfo info)
    {
        string s = "PFB_world_player_";

        //degree
        switch (STATE_Utils.GetState(info.state))
        {
            case PLANET_STATE.Empire:
                s += "EMPIRE";
                break;
            case PLANET_STATE.Republic:
                s += "REPUBLIC";
                break;
            case PLANET_STATE.Union:
                s += "UNITY";
                break;
            // A state outside the three listed cases uses the EMPIRE prefabs.
            default:
                s += "EMPIRE";
                break;
        }

        // Bands are 0–6 → 01, above 6 to 12 → 02, above 12 to 18 → 03. Anything else, including a
        // negative level, falls to 04.
        if (info.land_lv >= 0 && info.land_lv <= 6)
        {
            s += "01";
        }
        else if (info.land_lv > 6 && info.land_lv <= 12)
        {
            s += "02";
        }
        else if (info.land_lv > 12 && info.land_lv <= 18)
        {
            s += "03";
        }
        else
        {
            s += "04";
        }


        return s;
    }

    private string GetMonstPlanet(P_WorldUnitInfo info)
    {
        string res;
        // Four levels per prefab. For example, land_lv 9 gives 9 / 4 → 2 → "PFB_world_pirates_03",
        // and any level from 16 up gives 05.
        switch (Mathf.FloorToInt(info.land_lv / 4))
        {
            case 0:
                res = "PFB_world_pirates_01";
                break;
            case 1:
                res = "PFB_world_pirates_02";
                break;
            case 2:
                res = "PFB_world_pirates_03";
                break;
            case 3:
                res = "PFB_world_pirates_04";
                break;
            default:
                res = "PFB_world_pirates_05";
                break;
        }

        return res;
    }
    private string GetNpcPlanet(P_WorldUnitInfo info)
    {
        // The detailed NPC subtype comes from land type and level. The area index from the planet
        // id picks regional variants for Jun and Zhou.
        PlanetType subNPCtype = PlanetTypeID.GetNpcPlanetType_Detail(info.land_type, info.land_lv);
        // Every branch below assigns pfbName, so this initial value is never returned.
        string pfbName = " ";
        int areaidx = WorldPositionCul.GetAreaIndex(info.planet_id);
        switch (subNPCtype)
        {
            case PlanetType.NPC_Ying:
                {
                    pfbName = "PFB_world_npc_YING01";
                    break;
                }
            case PlanetType.NPC_Xian:
                {
                    pfbName = "PFB_world_npc_XIAN01";
                    break;
                }
            case PlanetType.NPC_Jun:
                {
                    // Four Jun variants cycle by area. For example, areaidx 6 gives 6 % 4 = 2 →
                    // JUN31. A negative index gives a negative remainder and takes the default.
                    switch (areaidx % 4)
                    {
                        case 0:
                            pfbName = "PFB_world_npc_JUN11";
                            break;
                        case 1:
                            pfbName = "PFB_world_npc_JUN21";
                            break;
                        case 2:
                            pfbName = "PFB_world_npc_JUN31";
                            break;
                        case 3:
                            pfbName = "PFB_world_npc_JUN41";
                            break;
                        default:
                            pfbName = "PFB_world_npc_JUN41";
                            break;
                    }
                    break;
                }
            case PlanetType.NPC_JingyingJun:
                {
                    pfbName = "PFB_world_npc_JINGYING01";
                    break;
                }
            case PlanetType.NPC_Fu:
                {
                    pfbName = "PFB_world_npc_FU01";
                    break;
                }
            case PlanetType.NPC_Zhou:
                {
                    // Areas 6 and 7 give ZHOU11, 8 and 11 give ZHOU21, and 13 and 16 give ZHOU31.
                    // Areas 17 and 18, and any area not listed, give ZHOU41.
                    switch (areaidx)
                    {
                        case 7:
                        case 6:
                            pfbName = "PFB_world_npc_ZHOU11";
                            break;
                        case 11:
                        case 8:
                            pfbName = "PFB_world_npc_ZHOU21";
                            break;
                        case 13:
                        case 16:
                            pfbName = "PFB_world_npc_ZHOU31";
                            break;
                        case 17:
                        case 18:
                            pfbName = "PFB_world_npc_ZHOU41";
                            break;
                        default:
                            pfbName = "PFB_world_npc_ZHOU41";
                            break;
                    }
                    break;
                }
            // Ming and Du share the same prefab.
            case PlanetType.NPC_Ming:
                {
                    pfbName = "PFB_world_Mechanical_Ball";
                    break;
                }
            case PlanetType.NPC_Du:
                {
                    pfbName = "PFB_world_Mechanical_Ball";
                    break;
                }
            case PlanetType.NPC_Huang:
                {
                    pfbName = "PFB_world_npc_HUANGCHENG";
                    break;
                }
            default:
                {
                    pfbName = "PFB_world_npc_YING01";
                    break;
                }
        }
        return pfbName;
    }
    private string GetResPlanetInfo(P_WorldUnitInfo info)
    {
        // Only land types 301, 302, 303 and 305 have their own prefab; any other value, 304
        // included, gets the JINSHU prefab.
        switch (info.land_type)
        {
            case 301: return "PFB_world_res_JINSHU";
            case 302: return "PFB_world_res_SHUIJING";
            case 303: return "PFB_world_res_NENGLIANG";
            case 305: return "PFB_world_res_KEJIN";
            default:
                {
                    return "PFB_world_res_JINSHU"; //先统一返回这个，section1 不会有这个点
                }

        }

    }

    private string GetCenterAreaWall_name(P_WorldUnitInfo info)
    {
        return "PFB_world_Obstruct_Obstruct_forts";
    }

    /// <param name="info"></param>
    /// <returns></returns>
    private string GetFarmResName(P_WorldUnitInfo info)
    {
        // Land types other than the five listed get the tranship prefab.
        switch (info.land_type)
        {
            case 502: return "PFB_world_wreckage1"; //残骸
            case 503: return "PFB_world_buf_tranship"; //中转仓库
            case 511: return "PFB_world_buf_secretplanet"; //补给仓
            case 512: return "PFB_world_buf_sdspdup"; //哨点
            case 513: return "PFB_world_buf_bdspdup"; //哨站
        }
        return "PFB_world_buf_tranship";
    }

    /// <summary>
    /// 获取星球类型
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public string GetPlanetType_name(P_WorldUnitInfo info)
    {
        // The returned name is both the planet pool key and the asset name that PlanetObjPool
        // loads under "Planets/".
        switch (PlanetTypeID.GetPlanetType(info.land_type))
        {
            case PlanetType.Player:
                return GetPlayerPlanet(info);

            case PlanetType.Pirate:
                return GetMonstPlanet(info);

            case PlanetType.GREAT_WALL:
                return GetCenterAreaWall_name(info);

            case PlanetType.NPC:
                return GetNpcPlanet(info);
            case PlanetType.Res:
                return GetResPlanetInfo(info);

            case PlanetType.FarmRes:
                return GetFarmResName(info);
            case PlanetType.ThroneGuard:
                // Every ThroneGuard unit uses one fixed elite pirate prefab, whatever its level.
                return "PFB_world_pirates_elite_01";
            default:
                return "PFB_world_res_SHUIJING"; //SHUIJING
        }
    }





    /// <summary>
    /// Adds a pool on first use, so it never returns null. Creating a pool loads its prefab and
    /// instantiates five units at once.
    /// </summary>
    private PlanetObjPool getPlanetListByName(string objName)
    {
        if (!_PlanetStackList.ContainsKey(objName))
        {
            _PlanetStackList.Add(objName, new PlanetObjPool(objName, _poolRoot, _poolRoot_active));
        }
        return _PlanetStackList[objName];
    }
    public _WorldUnit Get_PlanetObj(P_WorldUnitInfo info)
    {
        // Name resolution and pool lookup happen on every request; the pool is created the first
        // time a name appears.
        var objName = GetPlanetType_name(info);
        PlanetObjPool p = getPlanetListByName(objName);
        if (p != null)
            return p.Get();
        return null;
    }
    public _WorldUnit Get_PlanetObj(string planetPfb)
    {
        PlanetObjPool p = getPlanetListByName(planetPfb);

        if (p != null)
            return p.Get();
        return null;
    }

    public void Store_PlanetObj(P_WorldUnitInfo info, _WorldUnit t)
    {
        // The unit's own name picks its pool. If no pool exists under that name,
        // getPlanetListByName creates one (with five new units) before the unit is stored in it.
        PlanetObjPool p = getPlanetListByName(t.name);
        if (p == null)
            p = getPlanetListByName(GetPlanetType_name(info));

        if (p != null)
            p.Store(t);
    }


    /// <summary>
    /// Effect pools are parented to _poolRoot and never to the second root.
    /// </summary>
    private EffectPool getEffectListByName(string effectName)
    {
        if (!_EffectStackList.ContainsKey(effectName))
        {
            _EffectStackList.Add(effectName, new EffectPool(effectName, _poolRoot));
        }

        return _EffectStackList[effectName];
    }


    /// <summary>
    /// Any name creates a pool on its first request, so the asset behind effectName must be
    /// loadable by that exact name.
    /// </summary>
    public GameObject Get_PlanetEffect(string effectName)
    {
        var stack = getEffectListByName(effectName);
        if (stack != null)
            return stack.Get();
        return null;
    }

    /// <summary>
    /// The effect goes back to the pool for the name given here, which should match the name it was
    /// taken under.
    /// </summary>
    public void Store_EffectObj(string effectName, GameObject t)
    {
        var st = getEffectListByName(effectName);
        if (st != null)
            st.Store(t);
    }
}



/// <summary>
/// 带缓存机制的对象池
/// </summary>
/// <typeparam name="T"></typeparam>
class ObjPool<T> where T : class, new()
{
    /// <summary>
    /// Last stored, first handed out.
    /// </summary>
    private Stack<T> m_objStack = new Stack<T>();

    /// <summary>
    /// 构造函数，生成一定数量的对象
    /// </summary>
    public ObjPool()
    {
        // Pre-fills five instances so the first five Get calls construct nothing.
        SupMore(5);
    }

    public T Get()
    {
        if (m_objStack.Count > 0)
        {
            return m_objStack.Pop();
        }
        else
        {
            return new T();
        }
    }

    /// <summary>
    /// 放回之前，请预处理好各数值，比如清0啊，初始化啊
    /// </summary>
    /// <param name="t"></param>
    public void Store(T t)
    {
        // Stores as is; callers reset state before returning an object.
        m_objStack.Push(t);
    }

    /// <summary>
    /// 补货包对象
    /// </summary>
    /// <param name="num"></param>
    public void SupMore(int num)
    {
        for (int i = 0; i < num; i++)
        {
            T _o = new T();
            Store(_o);
        }

    }

}

/// <summary>
/// GameObject 预制体 的缓存池
/// </summary>
class GameObjPool
{
    /// <summary>
    /// Parent that every stored object is moved under.
    /// </summary>
    private Transform _poolRoot;
    private Stack<GameObject> m_objStack = new Stack<GameObject>();

    /// <summary>
    /// Prefab copied by SupMore; the pool never instantiates anything else.
    /// </summary>
    GameObject unitObj0;

    /// <summary>
    /// 构造函数，生成一定数量的对象
    /// </summary>
    public GameObjPool(GameObject g, Transform poolRoot)
    {
        _poolRoot = poolRoot;
        unitObj0 = g;
        // Three copies exist before the first Get.
        SupMore(3);
    }

    /// <summary>
    /// 清除内存池中的对象
    /// </summary>
    public void Clear()
    {
        m_objStack.Clear();
    }

    public GameObject Get()
    {
        // An empty pool grows by five rather than one, so a burst of requests instantiates less
        // often.
        if (m_objStack.Count <= 0) { SupMore(5); }

        var obj = m_objStack.Pop();
        // Get activates the object; Store does not deactivate it, so hiding is up to the caller.
        obj.SetActive(true);
        return obj;

    }

    /// <summary>
    /// 放回之前，请预处理好各数值，比如清0啊，初始化啊
    /// </summary>
    /// <param name="t"></param>
    public void Store(GameObject t)
    {
        // false keeps the object's local transform values relative to _poolRoot.
        t.transform.SetParent(_poolRoot, false); //这样来说 貌似也是不影响的
        m_objStack.Push(t);

    }

    /// <summary>
    /// 补货包对象
    /// </summary>
    /// <param name="num"></param>
    public void SupMore(int num)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject _o = GameObject.Instantiate(unitObj0);
            // A new copy has no parent, so zeroing localPosition and then reparenting with false
            // leaves it at _poolRoot's origin.
            _o.transform.localPosition = Vector3.zero;
            Store(_o);
        }

    }
}

/// <summary>
/// Pool for one effect prefab, loaded by its raw asset name and parked under the shared pool root.
/// It grows by three at construction and by five whenever Get finds it empty.
/// </summary>
class EffectPool
{
    private Transform _poolRoot;

    Stack<GameObject> objStack = new Stack<GameObject>();
    string effectName;
    GameObject effectObj0;
    public EffectPool(string name, Transform poolRoot)
    {
        _poolRoot = poolRoot;
        effectName = name;
        effectObj0 = AssetBundleLoader.Load<GameObject>(name);
        // Only checks in builds where Unity assertions are active; otherwise a missing asset
        // reaches Instantiate.
        UnityEngine.Debug.Assert(effectObj0 != null);
        SupMore(3);
    }

    public void Clear()
    {
        objStack.Clear();
    }

    public GameObject Get()
    {
        if (objStack.Count <= 0) { SupMore(5); }

        var obj = objStack.Pop();
        obj.SetActive(true);
        return obj;

    }

    /// <summary>
    /// 放回之前，请预处理好各数值，比如清0啊，初始化啊
    /// </summary>
    /// <param name="t"></param>
    public void Store(GameObject t)
    {
        t.transform.SetParent(_poolRoot, false);
        objStack.Push(t);
    }

    /// <summary>
    /// 补货包对象
    /// </summary>
    /// <param name="num"></param>
    public void SupMore(int num)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject _o = GameObject.Instantiate(effectObj0);
            // Instantiate appends "(Clone)" to the name. Resetting it keeps instance names equal
            // to the pool key.
            _o.gameObject.name = effectName; //预制体 on instantiate 会加一个 clone 后缀
            Store(_o);
        }

    }
}


/// <summary>
/// Pool of planet units for one prefab name. Each unit is a shared frame prefab with the planet
/// model mounted inside and is wrapped in a _WorldUnit. Pools for the five pirate prefab names are
/// marked Pirate: they use the second root and drive the unit's animator on Get and Store.
/// </summary>
class PlanetObjPool
{
    private Transform _poolRoot;
    private Stack<_WorldUnit> m_objStack = new Stack<_WorldUnit>();
 
    GameObject unitObj0;
    GameObject frame0;
    PlanetType type;

    string pfbName = "";
    private int supCount = 5;
    /// <summary>
    /// Local position that stored pirate units are moved to.
    /// </summary>
    static Vector3 defaultPiratePos = new Vector3(-1000, 1000f, 0);
    /// <summary>
    /// 构造函数，生成一定数量的对象
    /// </summary>
    /// 
    public PlanetObjPool(string name, Transform poolRoot, Transform poolRoot2)
    {
        type = PlanetType.Undefined;
        switch (name)
        {
            case "PFB_world_pirates_01":
            case "PFB_world_pirates_02":
            case "PFB_world_pirates_03":
            case "PFB_world_pirates_04":
            case "PFB_world_pirates_05":
                type = PlanetType.Pirate;
                // Pirate pools park their units under the second root instead of the first.
                poolRoot = poolRoot2;
                break;
        }
        _poolRoot = poolRoot;
        pfbName = name;
        // Planet models load from "Planets/" while the frame comes from "PlanetBasic/".
        unitObj0 = AssetBundleLoader.Load<GameObject>("Planets/" + name);
        frame0 = AssetBundleLoader.Load<GameObject>("PlanetBasic/PlanetFrame");
        SupMore(supCount);
    }

    /// <summary>
    /// 清除内存池中所有摆
    /// </summary>
    public void Clear()
    {
        m_objStack.Clear();
    }



    public _WorldUnit Get()
    {
        // Refills with supCount (five) units when empty.
        if (m_objStack.Count <= 0) { SupMore(supCount); }

        var obj = m_objStack.Pop();

        // Pirate animators are paused while stored, so they restart here.
        if(type== PlanetType.Pirate)
        {
            obj.PlayAnimator();

        }
        obj.gameObject.SetActive(true);
        return obj;

    }

    /// <summary>
    /// 放回之前，请预处理好各数值，比如清0啊，初始化啊
    /// </summary>
    /// <param name="t"></param>
    public void Store(_WorldUnit t)
    {
        t.transform.SetParent(_poolRoot, false); //这样来说 貌似也是不影响的
        // Trails are cleared on the way in, so a reused unit shows none from its last position.
        t.ClearTrails();
        m_objStack.Push(t);
        if (type == PlanetType.Pirate)
        {
            // The pause and move happen after the push, so they also apply to new units that
            // SupMore stores.
            t.PauseAnimator();
            t.transform.localPosition = defaultPiratePos;
        }
    }

    /// <summary>
    /// 补货包对象
    /// </summary>
    /// <param name="num"></param>
    public void SupMore(int num)
    {
        for (int i = 0; i < num; i++)
        {
            // Each entry pairs a new frame with a new model. The frame must have a
            // "Root/PlanetAnchor" child and an ObjectGroup component.
            GameObject _f = (GameObject)GameObject.Instantiate(frame0);
            GameObject _o = (GameObject)GameObject.Instantiate(unitObj0);
            _WorldUnit wu = new _WorldUnit();
            // This SetParent keeps world placement, so the next line zeroes localPosition to put
            // the model exactly on the anchor.
            _o.transform.SetParent(_f.transform.Find("Root").Find("PlanetAnchor").transform);
            _o.transform.localPosition = Vector3.zero;
            wu.InitObj(_f.GetComponent<ObjectGroup>(), _o);
            if (type == PlanetType.Pirate)
            {
                // Only pirate units get an animator, which Store then pauses at once.
                wu.InitAnimator();
            }
            wu.ActiveEffectManager();
            _o.SetActive(true);
            // Naming the frame after the prefab lets Store_PlanetObj route the unit back to this
            // pool by name.
            _f.name = pfbName;

            Store(wu);

        }

    }
}
