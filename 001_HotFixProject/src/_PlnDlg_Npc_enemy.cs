/*
 * Runs the popup for an NPC fortress planet, adding attack, join-battle and cannot-attack controls
 * on top of the base NPC page. The base SetFunction fetches castle data and then calls the
 * RefreshUI override here. RefreshUI resets the view and decides which controls show, using
 * atk_state, the player's state and the center-area protection time. While protection lasts, a
 * countdown action sits in _textTimeUpdate and UpdatePerFrame calls it each frame. When the
 * countdown runs out it sets _refreshNow, which makes the next frame rebuild the view. ShowAttack
 * runs the campaign flow: level and duplicate checks, a confirm box, then the createAtkGroup
 * request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// 要塞的界面
/// </summary>
public class _PlnDlg_Npc_enemy : _PlnDlg_npc_mod
{
    private Button _btnAttack;

    private Button _btnJoinAttack;


    private Button _btnCantAttack;


    GameObject ButtonList;

    Text _descTextCenterArea1;

    /// <summary>
    /// Maps land_lv to a battle preparation time; levels that are not listed fall back to 3600 in
    /// GetPlanetBattlePrepareTime.
    /// </summary>
    Dictionary<int,int> _timeTable;
    public _PlnDlg_Npc_enemy()
    {
        _timeTable = new Dictionary<int, int>();
        _timeTable.Add(1, 900);
        _timeTable.Add(2, 900);
        _timeTable.Add(3, 1200);
        _timeTable.Add(5, 1200);
        _timeTable.Add(9,  1800);
        _timeTable.Add(11,  1200);
        _timeTable.Add(12,  1200);
        _timeTable.Add(13, 1800);
        _timeTable.Add(15,  1800);
        _timeTable.Add(19, 2400);
        _timeTable.Add(21, 1200);
        _timeTable.Add(22, 1800);
        _timeTable.Add(23,  900);
        _timeTable.Add(29,  900);

        _textTimeUpdate = new List<Action<long>>();
    }

    public override void Init(GameObject obj, _D_Top_Star a)
    {
        base.Init(obj, a);
        _btnAttack = UI.Get<Button>("_btnAttack");
        _btnJoinAttack = UI.Get<Button>("_btnJoinAttack");
        _btnCantAttack = UI.Get<Button>("_btnCantAttack");
        ButtonList = UI.Get<Transform>("ButtonList").gameObject;
        _descTextCenterArea1 = UI.Get<Text>("_descTextCenterArea1");
    }

    private int GetPlanetBattlePrepareTime(int land_type, int land_lv)
    {
        // land_type 1101 and 1301 use fixed values and ignore the level. For other types, land_lv
        // 19 gives 2400 and land_lv 4, which is not in the table, gives 3600.
        int time = 0;
        switch (land_type)
        {
            case 1101 :
                time = 1800;
                break;
            case 1301:
                time = 900;
                break;
            default:
                time = 3600;
                if (_timeTable.ContainsKey(land_lv))
                {
                    time = _timeTable[land_lv];
                }
                break;
        }
        return time;
    }

    void ShowAttack()
    {
        // Players below level 45 get an alert, and nothing is sent to the server.
        if (Uinfo.Instance.Player.Info.ulevel < 45)
        {
            Alert.Ok(string.Format(Lang.Get("指挥官先磨砺至{0}级，再发动战役吧"), 45));
            return;
        }
        if (!string.IsNullOrEmpty(GetPlanetInfo().atk_state))
        {
            // atk_state is a comma-separated list of state ids; if the player's own state is in
            // it, the player is told to join instead of starting a second campaign. int.Parse
            // throws on any entry that is not an integer.
            var stateMarks = GetPlanetInfo().atk_state.Split(',');
            foreach (var mark in stateMarks)
            {
                if (int.Parse(mark) == Uinfo.Instance.Player.Info.ustate)
                {
                    Alert.Ok(Lang.Get("已有同势力的指挥官对其发起了战役，您可以点击战役标识加入。"));
                    return;
                }
            }
        }
        var _D = Alert.YesNo(Lang.Get("是否在此处发起战役？\n战役准备时间{0}。"), WorldUtils.getLastTime_desc(GetPlanetBattlePrepareTime(GetPlanetInfo().land_type, GetPlanetInfo().land_lv)));
        _D.SetYesCallback(() =>
       {
           // The request blocks touches until the reply arrives. This page and the confirm box
           // close right after sending, so the reply opens its own dialogs.
           Rpc.SendWithTouchBlocking("createAtkGroup", Json.ToJsonString(GetPlanetInfo().planet_id), (JsonData data) =>
            {
                // A 1 in data[0] means the campaign was created, and the player is offered the
                // join dialog; any other value shows the translated text from data[1].
                if ((int)data[0] == 1) //data[1] 返回的描述
                {
                    var _dOK = Alert.YesNo(Lang.Get("您已在该天体发起了战役，准备时间结束后开战。指挥官可点击战役标识加入战役。"));
                    _dOK.SetYesButonText(Lang.Get("加入战役"));
                    _dOK.SetNoButonText(Lang.Get("返回"));
                    _dOK.SetYesCallback(() =>
                    {
                        DialogManager.Show<_D_JoinBattle>().OnShow(GetPlanetInfo());
                        Close();
                        _dOK.Close();
                    });
                }
                else
                {
                    Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                }
            });
           Close();
           _D.Close();
       });
    }

    void CleanUI()
    {
        _btnJoinAttack.gameObject.SetActive(false);
        _btnCantAttack.gameObject.SetActive(false);
        ButtonList.SetActive(true);
        _descTextCenterArea1.gameObject.SetActive(false);
        _descTextCenterArea1.text = "";

        // Dropping the countdown action and the refresh flag means a rebuilt view starts with no
        // stale timers; RefreshUI adds the countdown again only if protection still applies.
        _textTimeUpdate.Clear();
        _refreshNow = false;
    }


    void RefreshDescTimeUI(long serverTime)
    {
        // Remaining protection is the planet's protection timestamp minus the server time. For
        // example, 1000 - 940 = 60 shows a 60-unit countdown, while 0 or less asks UpdatePerFrame
        // to rebuild the view on the next frame.
        int temp = (int)(GetPlanetInfo().longProtectTime - serverTime);

        if (temp <= 0)
        {
            _refreshNow = true;
        }
        else
        {
            _descTextCenterArea1.text = string.Format(Lang.Get("{0}后，可对要塞宣战。"), WorldUtils.CountTime_HMS(temp));
        }       
    }

    /// <summary>
    /// This runs once the base class has fetched castle data, and again from UpdatePerFrame
    /// whenever _refreshNow is set.
    /// </summary>
    public override void RefreshUI()
    {
        base.RefreshUI();
        CleanUI();
        // The join button's sprite reflects whether a fleet is free, even while the button itself
        // is hidden.
        WorldUtils.SetAtkButtonSprite(_btnJoinAttack, WorldFleetInfo.Inst.CheckFleetFree());
        long severTime = TimeManager.ServerTimestamp;
        if (GetPlanetInfo().atk_state != null && !string.IsNullOrEmpty(GetPlanetInfo().atk_state))
        {
            var stateMarks = GetPlanetInfo().atk_state.Split(',');
            foreach (var mark in stateMarks)
            {
                if (int.Parse(mark) == Uinfo.Instance.Player.Info.ustate)
                {
                    _btnJoinAttack.gameObject.SetActive(true);
                }
            }
        }

        // Only center-area planets get the protection countdown or the cannot-attack check;
        // elsewhere the view stays as CleanUI left it, apart from the join button.
        if ( WorldPositionCul.GetAreaIndex(GetPlanetInfo().planet_id) == WorldConfig.CENTER_AREA_INDEX )
        {
            //在保护时间内
            if (GetPlanetInfo().longProtectTime > severTime && GetPlanetInfo().cqr_uid <= 0 )
            {
                //显示剩余时间
                ButtonList.SetActive(false);
                // Protection applies only while the timestamp is in the future and no conqueror
                // uid is set; the action buttons are then replaced by the countdown text.
                _descTextCenterArea1.gameObject.SetActive(true);

                _textTimeUpdate.Add(RefreshDescTimeUI);

            }
            else
            {
                // flag becomes true as soon as any position of this planet passes
                // CheckEnableAttack with false as its second argument; only when none passes does
                // the cannot-attack button appear.
                bool flag = false;
                //超过保护时间
                foreach (WorldVector2 wv in GetPlanetInfo().GetPositions())
                {
                    int planet_id = WorldPositionCul.WorldPosToPlanetId(wv.ToFloat());
                    //如果有一块地可以攻击
                    if (_World_CenterAreaGridsController.Inst.CheckEnableAttack(planet_id, false))
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    //如果周围根本没有地可以攻击
                    _btnCantAttack.gameObject.SetActive(true);
                }
            }
        }
    }

    public override void SetButtonClick()
    {
        base.SetButtonClick();
        _btnAttack.onClick.AddListener(() =>
        {
            ShowAttack();
            Close();
        });

        _btnJoinAttack.onClick.AddListener(() =>
      {
          
          DialogManager.Show<_D_JoinBattle>().OnShow(GetPlanetInfo());
          Close();
      });
        _btnCantAttack.onClick.AddListener(() =>
        {
            // The click runs the controller check with planet id 0 and true as its second
            // argument, the same true the other click paths use.
            _World_CenterAreaGridsController.Inst.CheckEnableAttack(0, true);
        });
    }

    List<Action<long>> _textTimeUpdate;
    bool _refreshNow;
    /// <summary>
    /// The rebuild runs before the countdown actions, so that in the frame it happens, the actions
    /// called are the ones the fresh RefreshUI registered.
    /// </summary>
    public override void UpdatePerFrame()
    {
        base.UpdatePerFrame();
        if (_refreshNow)
            RefreshUI();
        if (_textTimeUpdate.Count > 0)
        {
            var temp = TimeManager.ServerTimestamp;
            foreach (var ut in _textTimeUpdate)
            {
                ut(temp);
            }
        }
    }
}
