using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Planet dialog of the world map. It holds one page per kind of planet (the _PlnDlg_* pages,
/// found in its ObjectGroup under the page class names) and shows the page matching the planet:
/// the player's own base, a base of the own or another state, an NPC fortress held by the own state
/// or not, a resource planet, a grid, or a pirate. The optional flag opens the page's detail view.
/// </summary>
public class _D_Top_Star : Dialog
{
    private readonly Dictionary<string, _PlanetPage> _pages = new Dictionary<string, _PlanetPage>();
    private _PlanetPage _current;
    private P_WorldUnitInfo _planetInfo;
    private _PlnDlg_farmRes _farmRes;

    protected override void InitRef()
    {
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        AddPage<_PlnDlg_me>();
        AddPage<_PlnDlg_Friend>();
        AddPage<_PlnDlg_Enemy>();
        AddPage<_PlnDlg_Npc_friend>();
        AddPage<_PlnDlg_Npc_enemy>();
        AddPage<_PlnDlg_Res>();
        AddPage<_PlnDlg_Grid>();
        AddPage<_PlnDlg_pirate>();
        // A farm tile of the player's territory gets the gathering popup instead of a page.
        _farmRes = new _PlnDlg_farmRes();
        ObjectGroup farm = UI.Get<ObjectGroup>("_PlnDlg_farmRes");
        _farmRes.InitRef(farm, this);
        farm.gameObject.SetActive(false);
    }

    private void AddPage<T>() where T : _PlanetPage, new()
    {
        string name = typeof(T).Name;
        GameObject go = UI.Get<Transform>(name).gameObject;
        T page = go.AddBehaviour<T>();
        page.Init(go, this);
        page.OnCreate();
        go.SetActive(false);
        _pages[name] = page;
    }

    public void OnShow(P_WorldUnitInfo planetInfo)
    {
        OnShow(planetInfo, false);
    }

    public void OnShow(P_WorldUnitInfo planetInfo, bool showDetail)
    {
        _planetInfo = planetInfo;
        if (_current != null)
        {
            _current.OnClose();
        }
        _current = null;
        UI.Get<ObjectGroup>("_PlnDlg_farmRes").gameObject.SetActive(false);
        if (planetInfo.GetPlanetType() == PlanetType.FarmRes)
        {
            _farmRes.Show(planetInfo);
            return;
        }
        _current = _pages[PageName(planetInfo)];
        _current.OnShow(planetInfo);
        if (showDetail)
        {
            _current.ShowDetail(true);
        }
    }

    private static string PageName(P_WorldUnitInfo info)
    {
        var me = Uinfo.Instance.Player.Info;
        switch (info.GetPlanetType())
        {
            case PlanetType.Player:
                if (info.planet_id == me.castle_id || info.cqr_uid == User.Uid)
                {
                    return "_PlnDlg_me";
                }
                return info.state == me.ustate ? "_PlnDlg_Friend" : "_PlnDlg_Enemy";
            case PlanetType.NPC:
                return info.state == me.ustate ? "_PlnDlg_Npc_friend" : "_PlnDlg_Npc_enemy";
            case PlanetType.Res:
                return "_PlnDlg_Res";
            case PlanetType.Grid:
                return "_PlnDlg_Grid";
            default:
                return "_PlnDlg_pirate";
        }
    }

    /// <summary>
    /// The page's collection button adds the shown planet to the world collections.
    /// </summary>
    public void InitCollectButton(Button btn)
    {
        if (btn == null)
        {
            return;
        }
        btn.onClick.SetListener(() =>
        {
            if (_planetInfo != null)
            {
                DialogManager.Show<_D_World_Collection>().OnShow(_planetInfo.planet_id);
            }
        });
    }

    public void DoClose()
    {
        Close();
    }

    protected override void OnClose()
    {
        if (_current != null)
        {
            _current.OnClose();
            _current = null;
        }
    }
}
