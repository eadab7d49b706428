/*
 * Builds and drives the city's building views. CreateInstance makes the single instance, and Init
 * walks the player's building list, pairing each position that has a scene slot with a clickable
 * model and a new UI, keyed by position. Start must follow: it shows or hides each model by its
 * unlock flag, replays constructions already running, then subscribes to the construction and push
 * events. Every handler and public lookup goes through the position dictionary and does nothing
 * for a position without an item. OnDestroy drops the subscriptions, the items and the static
 * instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The city's buildings: one BuildingItem (3-D model, click) and one _BuildingUI (level, progress
/// bar, resource tip) per building position of the player. The building slots sit under
/// "Scene/Buildings/{pos}" (model root "Root", model "Root/Model"); the building UI canvas is
/// "UI/BuildingUI" with the tip / detail-name roots. Construction events and the building-unlock
/// push are routed here to the item of their position.
/// </summary>
public class _BuildingManager
{
    /// <summary>
    /// Set by CreateInstance and cleared by OnDestroy, so it is null before the city is built and
    /// after teardown.
    /// </summary>
    public static _BuildingManager Instance { get; private set; }

    public Transform TipRoot { get; private set; }
    public Transform ResTipRoot { get; private set; }
    public Transform DetailNameRoot { get; private set; }
    public Transform DetailNameBgRoot { get; private set; }

    /// <summary>
    /// Assigned by other code; this class only clears them in OnDestroy.
    /// </summary>
    public _BuildingDetail MetalBuildingDetail { get; set; }
    public _BuildingDetail CrystalBuildingDetail { get; set; }
    public _BuildingDetail EnergyBuildingDetail { get; set; }

    /// <summary>
    /// Keyed by building_pos; holds only positions that had a matching scene slot at Init time.
    /// </summary>
    private readonly Dictionary<int, BuildingItem> _items = new Dictionary<int, BuildingItem>();
    private Transform _uiRoot;

    /// <summary>
    /// Init runs at once, so the player's building list must already be loaded when this is called.
    /// </summary>
    public static void CreateInstance(Transform cityRoot)
    {
        Instance = new _BuildingManager();
        Instance.Init(cityRoot);
    }

    private void Init(Transform cityRoot)
    {
        _uiRoot = cityRoot.Find("UI/BuildingUI");
        TipRoot = _uiRoot.Find("TipRoot");
        ResTipRoot = _uiRoot.Find("ResTipRoot");
        DetailNameRoot = _uiRoot.Find("DetailNameRoot");
        DetailNameBgRoot = _uiRoot.Find("DetailNameBgRoot");

        Transform slots = cityRoot.Find("Scene/Buildings");
        var uiPrefab = AssetBundleLoader.Load<GameObject>("pfb_BuildingUI");
        // Positions come from the loaded building list, not from the scene, so a slot with no info
        // gets no item.
        foreach (P_BuildingInfo info in Uinfo.Instance.Building.Infos)
        {
            Transform slot = slots.Find(info.building_pos.ToString());
            // A position with no scene slot never gets an item, so later events for it are
            // ignored.
            if (slot == null)
            {
                continue;
            }
            GameObject root = slot.Find("Root").gameObject;
            Transform model = root.transform.Find("Model");
            // Reuses a _ModelClickable already on the model and adds one only when it is missing.
            var clickable = model.GetComponent<_ModelClickable>();
            if (clickable == null)
            {
                clickable = model.gameObject.AddComponent<_ModelClickable>();
            }

            var item = new BuildingItem(model, clickable);
            item.BuildingPos = info.building_pos;
            item.BuildingType = info.building_type;
            item.Root = root;

            // Parented to the building UI canvas and placed at the model's world position; the
            // name carries the position, e.g. BuildingUI_5.
            var uiGo = UnityEngine.Object.Instantiate(uiPrefab, _uiRoot);
            uiGo.name = "BuildingUI_" + info.building_pos;
            uiGo.transform.position = model.position;
            uiGo.SetActive(true);
            item.BuildingUi = uiGo.AddBehaviour<_BuildingUI>();
            item.BuildingUi.Init(info.building_pos);

            _items[info.building_pos] = item;
        }
    }

    public void Start()
    {
        foreach (var item in _items.Values)
        {
            var info = Uinfo.Instance.Building.GetBuildingInfo(item.BuildingPos);
            // An is_unlock of 1 means unlocked; any other value hides the model root and skips
            // item.Start.
            bool unlocked = info.is_unlock == 1;
            item.Root.SetActive(unlocked);
            item.OnSetActive(unlocked);
            item.UpdateLockIconByLv(info.building_level);
            if (unlocked)
            {
                item.Start();
            }
        }

        // A construction that is already running shows its bar at once.
        foreach (var item in _items.Values)
        {
            // Runs only after the first loop has set every item's visibility and started the
            // unlocked ones; a team counts only when used is ProduceState.Busy.
            var team = Uinfo.Instance.BuildingTeam.GetInfo(item.BuildingPos);
            if (team != null && team.used == ProduceState.Busy)
            {
                item.OnConstructingStart(team);
            }
        }

        // Listeners are added last, so the replay above runs without them; OnDestroy removes these
        // same five handlers.
        EventCenter.Instance.ConstructingStart.AddListener(OnConstructingStart);
        EventCenter.Instance.ConstructingTimeUpdate.AddListener(OnConstructingTimeUpdate);
        EventCenter.Instance.ConstructingFinish.AddListener(OnConstructingFinish);
        EventCenter.Instance.ChangeFreeState.AddListener(OnChangeFreeState);
        EventCenter.Instance.Push.AddListener(OnPush);
    }

    /// <summary>
    /// Removes exactly the handlers Start added; the items' scene objects are not destroyed here,
    /// only dropped from the dictionary.
    /// </summary>
    public void OnDestroy()
    {
        EventCenter.Instance.ConstructingStart.RemoveListener(OnConstructingStart);
        EventCenter.Instance.ConstructingTimeUpdate.RemoveListener(OnConstructingTimeUpdate);
        EventCenter.Instance.ConstructingFinish.RemoveListener(OnConstructingFinish);
        EventCenter.Instance.ChangeFreeState.RemoveListener(OnChangeFreeState);
        EventCenter.Instance.Push.RemoveListener(OnPush);
        _items.Clear();
        MetalBuildingDetail = CrystalBuildingDetail = EnergyBuildingDetail = null;
        Instance = null;
    }

    /// <summary>
    /// Each of these four handlers finds the item by building_pos and ignores events for positions
    /// without an item.
    /// </summary>
    private void OnConstructingStart(P_BuildingTeamInfo info)
    {
        var item = GetBuildingItem(info.building_pos);
        if (item != null) item.OnConstructingStart(info);
    }

    private void OnConstructingTimeUpdate(P_BuildingTeamInfo info)
    {
        var item = GetBuildingItem(info.building_pos);
        if (item != null) item.OnConstructingTimeUpdate(info);
    }

    private void OnConstructingFinish(P_BuildingTeamInfo info)
    {
        var item = GetBuildingItem(info.building_pos);
        if (item != null) item.OnConstructingFinish(info);
    }

    private void OnChangeFreeState(P_BuildingTeamInfo info)
    {
        var item = GetBuildingItem(info.building_pos);
        if (item != null) item.OnConstructingFreeState(info.building_pos);
    }

    /// <summary>
    /// Building-unlock push: a comma-separated list of building positions.
    /// </summary>
    private void OnPush(int opcode, string data)
    {
        // Every push passes through here; only the BuildingUnlock opcode with non-empty data is
        // handled.
        if (opcode != (int)EMessage.BuildingUnlock || string.IsNullOrEmpty(data))
        {
            return;
        }
        foreach (var s in data.Split(','))
        {
            int pos;
            // For data "3,x,7", x fails to parse and is skipped while 3 and 7 go on; a position
            // unknown to the building data is skipped too.
            if (!int.TryParse(s, out pos)) continue;
            if (Uinfo.Instance.Building.GetBuildingInfo(pos) == null) continue;
            // The building data is marked unlocked before the item is told, and this happens even
            // when the position has no item.
            Uinfo.Instance.Building.SetBuildingUnlock(pos);
            var item = GetBuildingItem(pos);
            if (item != null) item.OnBuildingUnlock();
        }
    }

    /// <summary>
    /// Returns null for a position with no item; every other lookup here relies on that.
    /// </summary>
    public BuildingItem GetBuildingItem(int buildingPos)
    {
        BuildingItem item;
        _items.TryGetValue(buildingPos, out item);
        return item;
    }

    /// <summary>
    /// Returns the GameObject of the item's transform, or null for an unknown position.
    /// </summary>
    public GameObject FindBuildingGameObject(int buildingPos)
    {
        var item = GetBuildingItem(buildingPos);
        return item != null ? item.transform.gameObject : null;
    }

    /// <summary>
    /// toTab goes to the item's click handler; an unknown position does nothing.
    /// </summary>
    public void OpenBuilding(int buildingPos, int toTab)
    {
        var item = GetBuildingItem(buildingPos);
        if (item != null)
        {
            item.OnClick(toTab);
        }
    }

    public void ShowClickableEffect(int buildingPos)
    {
        var item = GetBuildingItem(buildingPos);
        if (item != null) item.OnShowClickableEffect();
    }

    public void RemoveClickableEffect(int buildingPos)
    {
        var item = GetBuildingItem(buildingPos);
        if (item != null) item.OnRemoveClickableEffect();
    }

    /// <summary>
    /// A building can be upgraded when its type has levels, it is below the top level and no
    /// team is building it (the same rule as the auto-build order).
    /// </summary>
    public bool CanConstruct(int buildingPos, int lv)
    {
        // The type is derived from the position, not from an item, so this works for positions
        // without one; lv is the current level that ReachMaxLv checks.
        int type = DataBuilding.BuildingPosToBuildingType(buildingPos);
        return Cfg.Building.CanLvUp(type)
               && !Cfg.Building.ReachMaxLv(type, lv)
               && !Uinfo.Instance.BuildingTeam.IsConstructing(buildingPos);
    }

    /// <summary>
    /// Build time (seconds) of a building type at a level, from the level table.
    /// </summary>
    public int GetBuildingNeedTime(int buildingType, int lv)
    {
        // A missing level row yields 0 seconds rather than an error.
        var row = Cfg.Building.GetData(buildingType, lv);
        return row != null ? row.need_time : 0;
    }
}
