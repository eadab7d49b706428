/*
 * Dialog page for an NPC planet that adds repair, quit and become-lord buttons to the base NPC
 * page. Init must run first, because it fetches the three buttons that RefreshUI and
 * SetButtonClick use. Each RefreshUI hides repair and become-lord, shows quit only to the planet's
 * conqueror, and then picks which extra button to show. It places the collection and harvest
 * buttons in the two- or three-slot positions to match. The click handlers refresh the planet info
 * after a repair, or close this dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlnDlg_Npc_friend : _PlnDlg_npc_mod
{
    Button _btnRepair;
    Button _btn_Quit;
    Button _btn_BeLord;

    public override void Init(GameObject obj, _D_Top_Star a)
    {
        base.Init(obj, a);
        _btnRepair = UI.Get<Button>("_btnRepair");
        _btn_BeLord = UI.Get<Button>("_btn_BeLord");
        _btn_Quit = UI.Get<Button>("_btn_Quit");
    }

    /// <summary>
    /// Confirms the repair cost and sends repairCity with the planet id. The reply is an item
    /// string: its parsed y component is added to uface, the planet info is reloaded, and
    /// repairItem is passed to AddItem.
    /// </summary>
    void RepairPlanet()
    {
        // Nothing to repair once the remaining defence reaches the maximum, for example 100 of
        // 100.
        if (_planetParams.nowleft >= _planetParams.allleft)
        {
            Alert.Ok(Lang.Get("该天体不需要修复"));
            return;
        }

        var al = Alert.YesNo(string.Format(Lang.Get("是否花费 {0} 修复天体防御？"), WorldUtils.ItemStrToDesc(_planetParams.repairItem)));
        al.SetYesCallback(() =>
        {
            Rpc.SendWithTouchBlocking<string>("repairCity", Json.ToJsonString(GetPlanetInfo().planet_id), (data) =>
            {
                MessageManager.Show(Lang.Get("获取")+"{0}", WorldUtils.ItemStrToDesc(data));
                WorldVector2 wn = WorldUtils.ItemStrToIdCount(data);
                Uinfo.Instance.Player.Info.uface += (int)wn.y;

                UpdatePlanetInfo();
                Uinfo.Instance.AddItem(_planetParams.repairItem, false, false);
            });
            // The confirm alert closes as soon as the request is sent, not when the reply arrives.
            al.Close();
        });
    }

    public override void RefreshUI()
    {
        base.RefreshUI();
        // Both optional buttons start hidden on every refresh, so nothing from the previous planet
        // stays visible.
        _btnRepair.gameObject.SetActive(false);
        _btn_BeLord.gameObject.SetActive(false);

        _btn_Quit.gameObject.SetActive(GetPlanetInfo().cqr_uid == User.Uid);

        //当前为当前玩家控制的星系
        if (GetPlanetInfo().cqr_uid == Uinfo.Instance.Player.Info.ustate)
        {
            //城池不是中立城池时才有"成为领主"按钮
            if (WorldPositionCul.GetAreaIndex(GetPlanetInfo().planet_id) != WorldConfig.CENTER_AREA_INDEX)
            {
                // Collection and harvest take the first two three-slot positions; the become-lord
                // button keeps its own placement.
                _btn_BeLord.gameObject.SetActive(true);
                _btnCollection.transform.localPosition = BUTTON_POSITION_TRIPLE[0];
                _btnHarvest.transform.localPosition = BUTTON_POSITION_TRIPLE[1];
            }
            else
            {
                _btnCollection.transform.localPosition = BUTTON_POSITION_DOUBLE[0];
                _btnHarvest.transform.localPosition = BUTTON_POSITION_DOUBLE[1];
            }
            // Returning here skips the repair check, so the repair button stays hidden in this
            // branch.
            return;
        }

        // For example, 60 of 100 remaining shows repair, and the three-slot layout below puts
        // repair third; 100 of 100 hides it and uses the two-slot layout.
        _btnRepair.gameObject.SetActive(_planetParams.nowleft < _planetParams.allleft);
        if (_btnRepair.gameObject.activeSelf)
        {
            _btnCollection.transform.localPosition = BUTTON_POSITION_TRIPLE[0];
            _btnHarvest.transform.localPosition = BUTTON_POSITION_TRIPLE[1];
            _btnRepair.transform.localPosition = BUTTON_POSITION_TRIPLE[2];
        }
        else
        {
            _btnCollection.transform.localPosition = BUTTON_POSITION_DOUBLE[0];
            _btnHarvest.transform.localPosition = BUTTON_POSITION_DOUBLE[1];
        }
    }

    public override void SetButtonClick()
    {
        base.SetButtonClick();
        _btnRepair.onClick.AddListener(() =>
        {
            // Repair goes through WorldUtils.Inst.RepairPlanet with the current counts and item,
            // and the planet info is reloaded in its callback.
            WorldUtils.Inst.RepairPlanet(_planetParams.planet_id, _planetParams.nowleft, _planetParams.allleft, _planetParams.repairItem, () =>
            {
                UpdatePlanetInfo();
            });
        });

        _btn_Quit.onClick.AddListener(delegate()
        {
            // Close is handed over as the callback, so the dialog closes when PlanetLordRetire
            // invokes it.
            WorldUtils.Inst.PlanetLordRetire(GetPlanetInfo().planet_id, Close);
        });

        _btn_BeLord.onClick.AddListener(delegate()
        {
            // Opens the become-lord dialog with the planet info and parameters, then closes this
            // page.
            DialogManager.Show<_D_Top_BeNpcPlanetLord>().OnShow(GetPlanetInfo(), _planetParams, null);
            Close();
        });

    }

}
