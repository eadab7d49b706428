/*
 * Dialog page for a pirate planet that lists its drops and gates the attack button. Init builds a
 * five-per-line item module and wires the quit button. SetFunction clears the list, requests
 * getWildDropInfo and fills the items on success. On failure it broadcasts an event, offers to
 * chase the next pirate found by map search, and closes. The attack click checks the pirate level
 * limit and the daily kill count before opening the fleet dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class _PlnDlg_pirate : _PlanetPage
{
    Button _btnAtk;
    _PlnItemMod _itemMod;

    public override void Init(GameObject obj, _D_Top_Star a)
    {
        base.Init(obj, a);
        _btnAtk = UI.Get<Button>("_btnAtk");
        _itemMod = UI.GetGO("_itemMod").AddBehaviour<_PlnItemMod>();
        // Each item line holds 5 item slots.
        _itemMod.Init(5);

        UI.Get<Button>("_btnQuit").onClick.AddListener(() =>
        {
            Close();
        });
    }
    public override void SetFunction()
    {
        // The empty string clears any items from a previous planet before the request is sent.
        _itemMod.ShowProduction("");
        ExposedUI.Expose(new S_WorldAtkBtn(_btnAtk, GetPlanetInfo().land_type, GetPlanetInfo().land_lv));

        Rpc.Send("getWildDropInfo", Json.ToJsonString(GetPlanetInfo().planet_id), (data) =>
        {

            if ((int)data[0] == 1)
            {
                _itemMod.ShowProduction(data[1].ToString());
                ShowDetail(true);
            }
            else
            {
				EventCenter.Instance.GetWildDropInfoFailire.Broadcast(GetPlanetInfo().planet_id);
                // The chase button asks map search for the next pirate position; a null result
                // reports either no pirate of the target level or none nearby.
                Alert.Ok(Lang.Get("报告指挥官,狡猾的海盗刚刚逃离,请立即追击")).SetButtonText(Lang.Get("追击海盗")).SetCallback(() =>
                {
                    Uinfo.Instance.MapSearch.GetNextPiratePos((P_WorldUnitInfo_sim pdata) =>
                    {
                        if (pdata == null)
                        {
                            int level = Uinfo.Instance.MapSearch.TargetPariteLevel;
                            if (level > 0)
                            {

                                Alert.Ok(Lang.Get("当前区域没有{0}级海盗"), level);
                            }
                            else
                            {
                                Alert.Ok(Lang.Get("附近没有海盗"));
                            }
                        }
						else if (pdata.planet_id !=0 )
						{
							WorldTrigger.Inst.SetNextTargetPos(pdata.planet_id);
						}
                    }, false);
                });

                // The page closes right after the alert is shown; the chase runs later from the
                // alert callback.
                Close();
            }

        }, true, false, 0);
        // The attack sprite shows as available only when a fleet is free and longProtectTime has
        // already passed on the server clock.
        WorldUtils.SetAtkButtonSprite(_btnAtk, WorldFleetInfo.Inst.CheckFleetFree() && !(GetPlanetInfo().longProtectTime > TimeManager.ServerTimestamp));
    }

    public override void SetButtonClick()
    {
        base.SetButtonClick();
        _btnAtk.onClick.AddListener(() =>
        {
            // The same level limit as the pirate info panel: a pirate above the attackable level
            // is refused with that level in the message.
            if (GetPlanetInfo().land_lv > WorldUtils.Inst.GetEnableAttackPritateLv())
            {
                Alert.Ok(Lang.Get("不可冒进,先击败{0}级海盗吧。"), WorldUtils.Inst.GetEnableAttackPritateLv());
                return;
            }
            // Refuses once daily_pirate_count reaches daily_priates_max, for example 20 of 20.
            if (Uinfo.Instance.DailyAction.Info.daily_pirate_count >= Uinfo.Instance.DailyAction.Info.daily_priates_max) {
                Alert.Ok(Lang.Get("今日击杀海盗数量已到上限"));
                return;
            }
            DialogManager.Show<_D_FleetAction_base>().OnShow(GetPlanetInfo());
            Close();
        });
    }
}
