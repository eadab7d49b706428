/*
 * Player page for an enemy base, adding attack and reconnaissance on top of the mail button.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlnDlg_Enemy : _PlanetPage_player
{
	private Button _btnAtk;
	private _PlnItemMod _itemMod;
	private Button _btnReconnaissance;
	public override void Init(GameObject obj, _D_Top_Star a) {
		base.Init(obj, a);
		_btnAtk              = UI.Get<Button>     ("_btnAtk");
		_btnReconnaissance   = UI.Get<Button>     ("_btnReconnaissance");
		// The item module is attached once here and filled again on each SetFunction.
		_itemMod             = UI.GetGO("_itemMod").AddBehaviour<_PlnItemMod>();
		_itemMod.Init(5);
	}
	/* ======按鈕功能 */
	void AtkPlayer() {// 玩家
		// An attack needs level 30 and an expired protection time. On success it opens the war
		// dialog and closes this page.
		if (Uinfo.Instance.Player.Info.ulevel < 30) {
			Alert.Ok(Lang.Get("指挥官不足{0}级，无法发起基地战"), 30);
		} else if (GetPlanetInfo().longProtectTime > TimeManager.ServerTimestamp) {
			Alert.Ok(Lang.Get("目标处于保护状态"));
		} else {
			DialogManager.Show<_D_FleetAction_war>().OnShowPlayerWar(GetPlanetInfo());
			Close();
		}
	}
	public override void SetButtonClick() {
		base.SetButtonClick();
		_btnAtk.onClick.AddListener(AtkPlayer);
		_btnReconnaissance.onClick.AddListener(()=>{
			// 侦查按钮
			DialogManager.Show<_D_Reconnaissance>().OnShow(GetPlanetInfo());
		});
	}

	public override void SetFunction() {
		base.SetFunction();
		_itemMod.ShowProduction("1,2,3");
		// Reconnaissance shows only once the player-detection tech is finished.
		_btnReconnaissance.gameObject.SetActive(Uinfo.Instance.Tech.HasFinished((int)Tech.TECH.PLAYER_DETECT));
		
		// The attack button's sprite follows whether WorldFleetInfo reports a free fleet.
		if (WorldFleetInfo.Inst.CheckFleetFree()) {
			// 设置为：出征
			WorldUtils.SetAtkButtonSprite(_btnAtk, true );
		} else {
			WorldUtils.SetAtkButtonSprite(_btnAtk, false);
		}
	}
}
