/*
 * One row of a planet's war list, created and fed by _PlanetWar_mod. Init caches the widgets,
 * wires the buttons through SetButtonClick and registers for per-frame Update, which refreshes the
 * remaining time once an end timestamp is set. SetInfo fills in both sides' names and troop counts
 * and picks which action buttons show and where. It then requests map data for the attacker and
 * defender positions and relabels the two names when that data arrives. Each button either opens
 * another dialog or moves the map focus, then closes the main dialog through the owning list.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;


public class _PlanetWar_item : IUpdate
{


    [SerializeField]
    Button _btnEngage;
    [SerializeField]
    Button _btnCallBackup;
    [SerializeField]
    Button _btnReturn;
    [SerializeField]
    Image _state1;
    [SerializeField]
    Image _state2;
    [SerializeField]
    Button _playerBtn1;
    [SerializeField]
    Button _playerBtn2;
    [SerializeField]
    Text _playerInfo1;
    [SerializeField]
    Text _playerInfo2;
    [SerializeField]
    Text _SoldierNum1;
    [SerializeField]
    Text _SoldierNum2;
    [SerializeField]
    Text _timeInfo;


    /// <summary>
    /// Owning list; it supplies the planet being viewed and closes the whole dialog after any
    /// action.
    /// </summary>
    [SerializeField]
    _PlanetWar_mod _mainDialog;
    P_PlanetWarInfo _actionInfo;
    P_WorldUnitInfo _targetInfo;
    int _endTs;
    
    ObjectGroup UI;


    public void Init(_PlanetWar_mod main, ObjectGroup obj)
    {
        _mainDialog = main;
        UI = obj;
        _btnEngage = obj.Get<Button>("_btnEngage");
        _btnCallBackup = obj.Get<Button>("_btnCallBackup");
        _btnReturn = obj.Get<Button>("_btnReturn");
        _playerBtn1 = obj.Get<Button>("_playerBtn1");
        _playerBtn2 = obj.Get<Button>("_playerBtn2");
        _state1 = obj.Get<Image>("_state1");
        _state2 = obj.Get<Image>("_state2");

        // The name texts sit on the player buttons' own objects, so tapping a name triggers the
        // focus jump wired in SetButtonClick.
        _playerInfo1 = _playerBtn1.GetComponent<Text>();
        _playerInfo2 = _playerBtn2.GetComponent<Text>();
        _SoldierNum1 = obj.Get<Text> ("_SoldierNum1");
        _SoldierNum2 = obj.Get<Text>("_SoldierNum2");
        _timeInfo = obj.Get<Text>("_timeInfo");

        SetButtonClick();
       

        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }


    

    /// <summary>
    /// Both branches pass the viewed planet, the war's group id and its end time to the fleet
    /// dialog. The land type only chooses which of the dialog's two entry points opens.
    /// </summary>
    void Engage()
    {

        if (_actionInfo.land_type == 10001)   //如果是玩家战争
        {
            DialogManager.Show<_D_FleetAction_base>().OnShowPlayerWar(_mainDialog.GetPlanetInfo(), _actionInfo.gtid, _actionInfo.end_ts);
            _mainDialog.Close();
        }
        else        //否则是星球战争
        {
            DialogManager.Show<_D_FleetAction_base>().OnShowPlanetWar(_mainDialog.GetPlanetInfo(), _actionInfo.gtid, _actionInfo.end_ts );
            _mainDialog.Close();

        }

        

    }


    void ShowTime()
    {
        _timeInfo.text = WorldUtils.getLastTime(_endTs);
    }


    void ShowUI()
    {


        // These labels are provisional: the map request at the end of SetInfo replaces both with
        // attacker- and defender-tagged names.
        _playerInfo1.text = string.Format("[{0}]{1}", GameText.GetStateNameAbbr(_actionInfo.state), _actionInfo.tname);
        _playerInfo2.text = string.Format("[{0}]{1}", GameText.GetStateNameAbbr(_actionInfo.def_state), _targetInfo.planet_name2);
        _SoldierNum1.text = Lang.Get("参战兵力:") + " " + GLobal.NumFormat(_actionInfo.atk_soldier);
        _SoldierNum2.text = Lang.Get("参战兵力:") + " " + GLobal.NumFormat(_actionInfo.def_soldier);

        ShowTime();
    }


    public void Show()
    {
        UI.gameObject.SetActive (true);
    }

    public void Hide()
    {
        UI.gameObject.SetActive(false);
    }

    public void SetY(float Y)
    {
        UI.gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(5, Y, 0);
    }

    public void SetInfo(P_PlanetWarInfo p, P_WorldUnitInfo planet)
    {
        JDDebug.Dump(p, "WarInfo");
        JDDebug.Dump(planet, "planetInfo");
        _state1.sprite = WorldUtils.GetStateIconMini(p.state);
        _state2.sprite = WorldUtils.GetStateIconMini(p.def_state);

        _actionInfo = p;
        _targetInfo = planet;
        _endTs = _actionInfo.end_ts;

        ShowUI();



        // Attacker origin and target positions, in that order, for the map lookup below.
        int[] pos = new int[2] { p.ori_pos, p.aim_pos };

        _btnEngage.gameObject.SetActive(false);
        _btnReturn.gameObject.SetActive(false);

        // Joining is offered for every war except those on the player's own castle.
        Button btn = null;
        if(planet.planet_id != Uinfo.Instance.Player.Info.castle_id)
            btn = _btnEngage;

        // Cached for the return button, which sends back the first fleet action in this list.
        _fleets = WorldFleetInfo.Inst.GetPlayerFleetAction();

       
        
        if (btn != null)
            btn.gameObject.SetActive(true);
        


        // Reinforcements are offered only for player wars where this user owns the target or the
        // attack came from this user's castle.
        if (PlanetTypeID.GetPlanetType (p.land_type)== PlanetType.Player
            && (planet.cqr_uid == User.Uid || p.ori_pos == Uinfo.Instance.Player.Info.castle_id))  //如果是我的玩家战争
        { 

            _btnCallBackup.gameObject.SetActive(true);
            
            // With both buttons shown, they sit 150 units either side of centre. A lone button is
            // centred at x 0. All buttons share the row at y -108.
            if(btn != null)
            {
                btn.transform.localPosition = new Vector3(150, -108, 0);
                _btnCallBackup.transform.localPosition = new Vector3(-150, -108, 0);
            }
            else
            {
                _btnCallBackup.transform.localPosition = new Vector3(0, -108, 0);
            }
              
        }
        
        else
        {


              if(btn != null)
                btn.transform.localPosition = new Vector3(0, -108, 0);
            _btnCallBackup.gameObject.SetActive (false);

        }


        // Relies on the default sprite captured in SetButtonClick, so Init must run before
        // SetInfo.
        WorldUtils.SetAtkButtonSprite(_btnEngage, WorldFleetInfo.Inst.CheckFleetFree(), _defaultS_Engage);

        // Each returned planet is matched against the origin and target of the war passed in; any
        // other planet is ignored.
        WorldNetwork.Inst.getLocalMapByPos(pos, false, (List<P_WorldUnitInfo> planets, Action action) =>
        {
            for (int i = 0; i < planets.Count; i++)
            {

                if (planets[i].planet_id == p.ori_pos)
                {
                    _playerInfo1.text = string.Format(Lang.Get("[攻]{0}"), (planets[i].planet_name2));
                }
                else if (planets[i].planet_id == p.aim_pos)
                {
                    _playerInfo2.text = string.Format(Lang.Get("[守]{0}"), (planets[i].planet_name2));
                }
            }
        });
    }


    public GameObject gameObject { get { return UI.gameObject; } }



    public void SetButtonClick()
    {
        _btnEngage.onClick.AddListener(Engage);
        _btnCallBackup.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Tips_CallBackup>().OnShow(_actionInfo);
            _mainDialog.Close();
        });

        _btnReturn.onClick.AddListener(() =>
        {
            WorldFleetInfo.Return(_fleets[0], ()=> {
                _mainDialog.Close();
            });
        });


        // Captured once so that later SetInfo calls can hand the engage button its default look.
        _defaultS_Engage = _btnEngage.image.sprite;

        _btnEngage.gameObject.GetComponentInChildren<Text>().text = Lang.Get("加入战役");


        // Tapping either name makes the map jump to that side's position and closes the dialog.
        _playerBtn1.onClick.AddListener(() =>
        {
            WorldTrigger.Inst.SetNextTargetPos(_actionInfo.ori_pos);
            _mainDialog.Close();
        });


        _playerBtn2.onClick.AddListener(() =>
        {
            WorldTrigger.Inst.SetNextTargetPos(_actionInfo.aim_pos);
            _mainDialog.Close();
        });

    }


    /// <summary>
    /// Keeps the countdown text current each frame; nothing is drawn until SetInfo sets a positive
    /// end timestamp.
    /// </summary>
    public void Update()
    {
        if (_endTs > 0)
        {
            ShowTime();
        }


    }




    Sprite _defaultS_Engage;

    List<P_FleetAction_common> _fleets;
    

}
