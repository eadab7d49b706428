/*
 * Builds the list of wars at one planet inside the join-battle dialog. SetPlanetInfo stores the
 * planet and calls RefreshAll. RefreshAll hides the existing rows and asks the server for the wars
 * at that position. It then either fills rows or shows an alert that closes the dialog. Rows are
 * cloned from a template on demand and reused on later refreshes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;


public class _PlanetWar_mod
{

    _D_JoinBattle _mainDialog;
    ObjectGroup UI;

    List<_PlanetWar_item> _warItems;

    P_WorldUnitInfo _planetInfo;

    List<P_PlanetWarInfo> _planetWars;


    Transform _itemRoot;
    RectTransform _viewPort;


    GameObject _warItem0;


    public void Init(_D_JoinBattle mainDialog, ObjectGroup obj)
    {
        _mainDialog = mainDialog;
        UI = obj;
        _itemRoot = UI.Get<Transform>("Content");
        _viewPort = UI.Get<RectTransform>("ViewPort");
        _warItem0 = UI.Get<Transform>("_warItem").gameObject;

        _warItems = new List<_PlanetWar_item>();

    }


    /// <summary>
    /// Clones the template row under the list content and wraps it in a new item, which registers
    /// itself for updates; the template itself is left in place.
    /// </summary>
    void AddNewItem()
    {
        GameObject obj = GameObject.Instantiate(_warItem0);
        obj.name = "warItem";
        obj.transform.SetParent(_itemRoot, false);

        _warItems.Add(new _PlanetWar_item());
        _warItems[_warItems.Count-1].Init (this, obj.GetComponent<ObjectGroup>());
    }

    public P_WorldUnitInfo GetPlanetInfo()
    {
        return _planetInfo;
    }
    
    public void SetPlanetInfo(P_WorldUnitInfo a)
    {
        _planetInfo = a;
        RefreshAll();
    }



    public void Close()
    {
        _mainDialog.Close ();
    }

    void InitUI()
    {


    }

    void Awake()
    {
        InitUI();
    }

    void Start()
    {

    }

    /// <summary>
    /// call callback with opened battles, will call callback_false if none battle opened
    /// </summary>
    public static void getNwInfoByCid(int cid,
        Action<List<P_PlanetWarInfo>> callback, Action callback_false)
    {

        // Names are translated in place before the callback sees them; a null or empty reply goes
        // to callback_false instead.
        Rpc.Send<List<P_PlanetWarInfo>>("getGroupInfoDetailByPos", Json.ToJsonString(cid), (List<P_PlanetWarInfo> data) =>
        {
            if (data != null && data.Count > 0)
            {
                foreach (var a in data)
                {
                    a.planet_name = Lang.TranslateJsonString(a.planet_name);
                }
                callback(data);
            }
            else
            {
                callback_false();
            }

        });

    }

    void ShowUIList()
    {
        _PlanetWar_item item;
        // At most 10 wars are shown, and rows beyond that count stay hidden from RefreshAll's
        // reset.
        int showItemCnt = Math.Min(10, _planetWars.Count);
        for (int i = 0; i < showItemCnt; i++)
        {
            if (i >= _warItems.Count)
                AddNewItem();

            item = _warItems[i];

            if (i < _planetWars.Count)
            {
                item.Show();
                item.SetInfo(_planetWars[i], _planetInfo);
            }
            else
                item.Hide();
        }

       
        // Each row takes 348 plus 40 spacing, minus the trailing gap. For example, 3 rows give -(3
        // * 388 - 40) = -1124, and half the viewport width is then added.
        _itemRoot.localPosition = new Vector3 (0, -(showItemCnt * (348 + 40) - 40) + _viewPort.rect.width/2, 0);

    }


   public void RefreshAll()
    {
        // Hiding everything first keeps rows left over from a larger earlier list out of view.
        for (int j = 0; j < _warItems.Count; j++)
            _warItems[j].Hide();

        getNwInfoByCid(_planetInfo.planet_id, (_warList) =>
        {
            _planetWars = _warList;

            ShowUIList();

        }, ()=> { Alert.Ok(Lang.Get("此处并未开战")).SetCallback(()=>_mainDialog.Close()); });

    }






}
