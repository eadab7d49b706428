/*
 * Shows a dialog that posts one help request for a planet war to the chat channel. OnShow stores
 * the war info and fills the texts for the player's side, and the send button wired in OnCreate
 * sends the cut-down input, the war id and a side code through Rpc.
 */
using UnityEngine.UI;
using UnityEngine;
using LitJson;
using System;
using System.Globalization;

public class _D_Tips_CallBackup: Dialog 
{
	private int _infoMaxLen;

	private Button _btnSendMail;
	private InputField _inputField;
	private Text _txt_Count;
	private Text _txt_Front;

	private int _left_count;



	private P_PlanetWarInfo _actionInfo;


	protected override void InitRef()
	{
		// This is the limit in UTF-16 units that MaxLen applies: a 14-character message keeps only
		// its first 10.
		_infoMaxLen = 10;

		_btnSendMail = UI.Get<Button>("_btnSendMail");
		_inputField = UI.Get<InputField> ("_inputField");
		_txt_Count = UI.Get<Text> ("_txt_Count");
		_txt_Front = UI.Get<Text> ("_txt_Front");
		InputField inputField = _inputField;
		// Returning '\0' from this validator makes the InputField drop the typed character. Each
		// half of a surrogate pair is rejected, so characters outside the Basic Multilingual
		// Plane, such as most emoji, cannot be entered.
		inputField.onValidateInput = (InputField.OnValidateInput)Delegate.Combine(inputField.onValidateInput, (InputField.OnValidateInput)((string text, int charIndex, char addedChar) =>
			{
				bool flag = Char.GetUnicodeCategory (addedChar) == UnicodeCategory.Surrogate;
				if (flag) {
					return '\0';
				}
				return addedChar;
			}));
	}

	public override bool IsFullScreen ()
	{
		return false;
	}


	private bool CheckStr(string info)
	{

		foreach (char chars in info) {
			if (chars > 'A') {
				return true;
			}
		}
		return false;
	}


	public override void Close ()
	{
		base.Close ();
	}


	private string MaxLen(string str){

		if (str.Length > _infoMaxLen) {
			return str.Substring (0, _infoMaxLen);
		}
		return str;
	}


	private void SendMail()
	{

		string _text = MaxLen(_inputField.text);

		int _type = 1;//1 = atk,2=def

		// The player counts as the defender when the war's defender state equals the player's own
		// state.
		if (_actionInfo.def_state == Uinfo.Instance.Player.Info.ustate) {
			_type = 2;
		}
		string _method = "sendPlayGroupInfoToChat";
			string _param = Json.ToJsonString(new object[]{ 
			_actionInfo.gtid,
			_text,
			_type
			});
			Rpc.SendWithTouchBlocking(_method, _param, delegate (JsonData data)
				{
				if((int)data[0] != 1)
				{
				Alert.Ok (Lang.TranslateJsonString(data[1].ToString()));
				}
				});
			// The dialog closes as soon as the request is issued. A reply whose first element is
			// not 1 shows its translated error afterwards.
			Close();

	}



	private void SetButtonFunction()
	{
		_btnSendMail.onClick.AddListener(SendMail);
	}

	protected override void OnCreate()
	{
		SetButtonFunction ();
	}


	public void OnShow(P_PlanetWarInfo _pInfo)
	{
		_inputField.text = "";
		_actionInfo = _pInfo;
		// This uses the same side test as SendMail, so the remaining-send count and the message
		// shown match the side code that will be sent.
		if (_pInfo.def_state == Uinfo.Instance.Player.Info.ustate) {
			_left_count = _pInfo.def_send_help;
			_txt_Front.text = string.Format(Lang.Get("{0}对我的基地<color=#ffdd20ff>{1}</color>发起了进攻，请求防御支援！"),_actionInfo.tname,WorldPositionCul.PlanetId_to_WorldPos_String(_actionInfo.aim_pos));
		} else {
			_left_count = _pInfo.atk_send_help;
			_txt_Front.text = string.Format(Lang.Get("我对{0}<color=#ffdd20ff>{1}</color>发起了进攻，请求火力支援！"),_actionInfo.planet_name,WorldPositionCul.PlanetId_to_WorldPos_String(_actionInfo.aim_pos));
		}
		_txt_Count.text = string.Format (Lang.Get ("发送一条求援信息到聊天频道，本次战斗还可发送{0}次"), _left_count);
	}



}
