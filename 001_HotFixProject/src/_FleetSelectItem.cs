/*
 * Drives a row in the change-fleet dialog that offers one ship for deployment. The target is
 * either a numbered fleet team or, when the team id is -1, a StarMeeting slot at _pos. OnCreate
 * looks up the child widgets. Refresh fills in the row and binds the select button. On click, the
 * handler picks a confirm prompt and request based on three things: the target kind, whether a
 * ship is being replaced, and whether the chosen ship is already in a team.
 */
using UnityEngine;
using UnityEngine.UI;

public class _FleetSelectItem : ListItem
{
    /// <summary>
    /// A team id of -1 sends the choice to the StarMeeting pick-up and replace calls instead of
    /// SwitchToAtk.
    /// </summary>
    private const int TEAM_SHIELD_DEPT = -1;

    public Image ImageIcon;
    public Image ImageIconBg;
    public Text TextName;
    public Text TextRobotNum;
    public GameObject[] ImgTeamID;
    public Button BtnSelect;
    public P_ShipInfo ShipInfo { get; private set; }

    int _shipId;
    P_ShipInfo _replacedShip;
    int _teamId;
    int _pos;

    /// <summary>
    /// A null replacedShipInfo means an empty slot is being filled. The shipId must be held by
    /// ShipYard, because the lookup result below is used without a null check.
    /// </summary>
    public void Refresh(P_ShipInfo replacedShipInfo, int shipId, int lv, string shipName, int robotNum, Sprite icon, int teamid, int pos = 0)
    {
        P_ShipInfo shipInfo = Uinfo.Instance.ShipYard.FindShip(shipId);
        _teamId = teamid;
        _pos = pos;
        // The fields are set from the same arguments the handler also captures, so within one
        // binding they agree.
        _replacedShip = replacedShipInfo;
        _shipId = shipId;

        TextName.text = string.Format(Lang.Get("Lv.{0} {1} {2}"), lv, shipName, Constans.ReformNum[shipInfo.star_lv]);
        TextName.color = _ColorConfig.GetQuaColor((Uinfo.Instance.ShipYard.GetShipQua(shipInfo.ship_id)));
        ImageIcon.sprite = icon;
        ImageIconBg.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(shipInfo.ship_id));
		// The row shows hp_max, the full troop capacity, not current hp.
		TextRobotNum.text = string.Format(Lang.Get ("总兵力") +": <color=#99FFFFFF>  {0}</color>", shipInfo.hp_max);

        SetTeamIdImg(shipInfo);
      

        BtnSelect.SetListener(() => {

            // 0 stands for "no ship replaced" in every SwitchToAtk call below.
            int replaceShipId = _replacedShip == null ? 0 : _replacedShip.ship_id;
            // The ship is looked up again at click time, so the prompts use its current team_id.
            P_ShipInfo selectedShip = Uinfo.Instance.ShipYard.FindShip(shipId);
            if (_teamId == TEAM_SHIELD_DEPT)
            {
                if (replacedShipInfo == null)
                {
                    //选中自由舰队直接确认替换
                    var msgBox = Alert.YesNo(Lang.Get("是否将此战舰上阵至神盾局？"));
                    // The request is sent and the box closed straight away. The change-fleet
                    // dialog closes only in the success callback.
                    msgBox.SetYesCallback(() =>
                    {
                        Uinfo.Instance.StarMeeting.PickUpSdShip(_pos, _shipId, () =>
                        {
                            MessageManager.Show(Lang.Get("成功上阵!"));
                            DialogManager.CloseDialog<_D_Top_ChangeFleet>();
                        });
                        msgBox.Close();
                    });
                }
                else
                {
                    //选中神盾局舰队时代表替换，不能直接替换
                    var msgBox = Alert.YesNo(Lang.Get("是否将神盾局守卫{0}替换为{1}？"),
                        Cfg.Ship.GetShipName(replacedShipInfo.ship_id), shipName);
                    msgBox.SetYesCallback(() =>
                        {
                            Uinfo.Instance.StarMeeting.ReplaceSdShip(_pos, shipId, () =>
                            {
                                MessageManager.Show(Lang.Get("成功上阵!"));
                                DialogManager.CloseDialog<_D_Top_ChangeFleet>();
                            });
                            msgBox.Close();
                        });
                }
            }
            else //编制舰队
            {
                //选择自己还未编制的，且不是替换动作
                if (null != Uinfo.Instance.ShipYard.FindShip(shipId)
                    && Uinfo.Instance.ShipYard.FindShip(shipId).team_id == 0)
                {
                    // When a ship is being replaced, the prompt asks a question. Yes passes 1 and
                    // No passes 0 as the fourth SwitchToAtk argument.
                    if (replaceShipId != 0)
                    {
                        var msgBox = Alert.YesNo(Lang.Get("是否将下阵战舰的装备全部卸下？"));
                        msgBox.SetYesCallback(() =>
                        {
                            Uinfo.Instance.ShipYard.SwitchToAtk(_shipId, replaceShipId, _teamId, 1, () =>
                            {
                                MessageManager.Show(Lang.Get("成功上阵!"));
                            });
                            msgBox.Close();
                        });
                        msgBox.SetNoCallback(() =>
                        {
                            Uinfo.Instance.ShipYard.SwitchToAtk(_shipId, replaceShipId, _teamId, 0, () =>
                            {
                                MessageManager.Show(Lang.Get("成功上阵!"));
                            });
                            msgBox.Close();
                        });
                    }
                    else
                    {
                        // Without a replacement, the request goes out directly with no prompt and
                        // 0 as the flag.
                        Uinfo.Instance.ShipYard.SwitchToAtk(_shipId, replaceShipId, _teamId, 0, () =>
                        {
                            MessageManager.Show(Lang.Get("成功上阵!"));
                        });
                    }
                    // Returning here keeps the already-in-team prompts below from running for a
                    // free ship.
                    return;
                }

                //选择已编队的
                if (replaceShipId == 0) //选择已编队的，但是他本来编在别的小队，那么他下阵
                {
                    // The chosen ship leaves its current team, selectedShip.team_id, and joins
                    // team teamid.
                    var msgBox = Alert.YesNo(Lang.Get("确定将 舰队{0}的{1}上阵到舰队{2}吗？"),
                        selectedShip.team_id, shipName, teamid);
                    msgBox.SetYesCallback(() =>
                    {
                        Uinfo.Instance.ShipYard.SwitchToAtk(_shipId, replaceShipId, _teamId, 0, () =>
                        {
                            MessageManager.Show(Lang.Get("成功上阵!"));
                        });
                        msgBox.Close();
                    });
                }
                else //选择了他人已编队的
                {
                    // Both ships are in teams, so the prompt names both teams and both ships
                    // before the swap.
                    var msgBox = Alert.YesNo(Lang.Get("确定将 舰队{0}的{1} 更换为舰队{2}的{3}么？\n更换后 {1}将在舰队{2}上阵"),
                        teamid, Cfg.Ship.GetShipName(replacedShipInfo.ship_id), selectedShip.team_id, shipName);
                    msgBox.SetYesCallback(() =>
                    {
                        Uinfo.Instance.ShipYard.SwitchToAtk(_shipId, replaceShipId, _teamId, 0, () =>
                        {
                            MessageManager.Show(Lang.Get("成功上阵!"));
                        });
                        msgBox.Close();
                    });
                }
            }
        });
        // Exposed after binding, so ExposedUI gets the button with its current listener.
        ExposedUI.Expose(new S_ShipSetAtkBtn(BtnSelect, _shipId));
    }

    void SetTeamIdImg(P_ShipInfo info)
    {
        // ImgTeamID[i] lights up for team i+1. For example, team_id 2 shows only index 1. A
        // team_id of 0, or one beyond the array, hides them all.
        for(int i = 0; i < ImgTeamID.Length; i ++)
        {
            if (i+1 == info.team_id)
            {
                ImgTeamID[i].gameObject.SetActive(true);
            }
            else
            {
                ImgTeamID[i].gameObject.SetActive(false);
            }
        }
    }

    public override void OnCreate()
    {
        ImageIcon = transform.Find<Image>("Busy/Icon/Icon");
        ImageIconBg = transform.Find<Image>("Busy/Icon/Bg");
        TextName = transform.FindText("Busy/Text_Name");
        TextRobotNum = transform.FindText("Busy/Num");
        BtnSelect = transform.FindButton("Busy/Btn_01");
        // Three markers, so only teams 1 to 3 can be shown.
        ImgTeamID = new GameObject[]{
            transform.Find("Image_01").gameObject,
            transform.Find("Image_02").gameObject,
            transform.Find("Image_03").gameObject,
            };
    }
}
