/*
 * Shows one candidate ship in the mining fleet change dialog and deploys it on click. Refresh
 * fills the row from the ship yard entry for mineShipId and binds the select button. If the target
 * slot already holds a ship, the player confirms first and the slot is replaced; otherwise the
 * ship is placed directly. When either request completes, it closes the change dialog and shows a
 * success message.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MineFleetSelectItem : ListItem
{
	public Image ImageIcon;
	public Image ImageIconBg;
	public Text TextName;
	public Text TextRobotNum;
	public Button BtnSelect;

	/// <summary>
	/// Stored by Refresh and read by the direct-deploy path when the button is clicked.
	/// </summary>
	int _shipId;

	public void Refresh(P_MineShip replacedMineShip, int mineShipId)
	{
		P_ShipInfo shipInfo = Uinfo.Instance.ShipYard.FindShip (mineShipId);

		_shipId = mineShipId;
		string shipName = Cfg.Ship.GetShipName (_shipId);

		TextName.text = string.Format (Lang.Get("Lv.{0} {1} {2}"), shipInfo.ship_lv, shipName, Constans.ReformNum[shipInfo.star_lv]);
		TextName.color = _ColorConfig.GetQuaColor (shipInfo.qua);

		ImageIcon.sprite = Cfg.Ship.GetShipIcon (shipInfo.ship_id, shipInfo.star_lv);
		ImageIconBg.sprite = Cfg.Ship.GetShipQuaIcon (shipInfo.qua);
		TextRobotNum.text = string.Format(Lang.Get("总兵力") + ": <color=#99FFFFFF>  {0}</color>", shipInfo.hp_max);

		BtnSelect.onClick.SetListener(() => {

			// A ship_id of 0 marks an empty slot, which needs no confirmation.
			if(replacedMineShip.ship_id != 0)
			{
				// 二次确认提示
				var alert = Alert.YesNo(Lang.Get("确定将 {0}替换{1}部署到星矿局吗？"), shipName, Cfg.Ship.GetShipName(replacedMineShip.ship_id));
				alert.SetYesCallback(() => {
					// The confirmation closes before the replace request is sent.
					alert.Close();
					Uinfo.Instance.StarMeeting.ReplaceMineShip(replacedMineShip, mineShipId, ()=>
						{
							// 替换成功提示
							DialogManager.CloseDialog<_D_Top_ChangeMineFleet>();
							MessageManager.Show(Lang.Get("成功部署!"));
						});
				});
				return;
			}

			Uinfo.Instance.StarMeeting.PutOnMineShip(replacedMineShip, _shipId, ()=>
				{
					// 替换成功提示
					DialogManager.CloseDialog<_D_Top_ChangeMineFleet>();
					MessageManager.Show(Lang.Get("成功部署!"));
				});
		});
	}

	public override void OnCreate()
	{
		ImageIcon = UguiExtension.Find<Image> (transform, "Busy/Icon/Icon",true);
		ImageIconBg = UguiExtension.Find<Image> (transform, "Busy/Icon/Bg",true);
		TextName = UguiExtension.FindText (transform, "Busy/Text_Name",true);
		TextRobotNum = UguiExtension.FindText (transform, "Busy/Num",true);
		BtnSelect = UguiExtension.FindButton (transform, "Busy/Btn_01",true);
	}
}
