/*
 * Player planet page that adds a mail button, usable only by commanders of level 30 or above. Its
 * SetFunction runs after OnShow resets the view, so the page ends up in the detail view.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlanetPage_player : _PlanetPage {
	private Button _sendMail;
	public override void Init(GameObject obj, _D_Top_Star a) {
		base.Init(obj, a);
		_sendMail = UI.Get<Button>("_sendMail");
	}
	/* ======================================按鈕功能 */
	void SendMail () {
		if (Uinfo.Instance.Player.Info.ulevel < 30) {
			Alert.Ok(string.Format(Lang.Get("需要指挥官{0}级才能发送消息"), 30));
		} else {
			DialogManager.Show<_D_Tips_SendMail>().OnShow(GetPlanetInfo());
		}
	}
	public override void SetButtonClick() {
		base.SetButtonClick();
		if (_sendMail != null)
			_sendMail.onClick.AddListener(SendMail);
	}
	public override void SetFunction() {
		ShowDetail(true);
	}
}
