/*
 * Shows a dialog for writing a mail to one player. Either OnShow overload stores the target id,
 * the target's state and a mail id, and labels the receiver. The send button first requires
 * commander level 30, then charges a cost that depends on whether the target shares the player's
 * state: an item amount confirmed through a yes/no alert, or gold whose confirmation depends on
 * prompt flag 28. SendMail runs only after the cost check; it refuses text that fails CheckStr and
 * otherwise calls the server.
 */
using UnityEngine.UI;
using UnityEngine;
using LitJson;
using System;
using System.Globalization;

public class _D_Tips_SendMail: Dialog 
{
	private Button _btnSendMail;
	private Text _textRecver;
	private InputField _inputField;


	private int cost_item;
	private int cost_num;

	private int _targetState;

	private int _targetUID;
	private int _thisMailUID;


	public override bool IsFullScreen ()
	{
		return false;
	}


	protected override void InitRef()
	{
		_btnSendMail = UguiExtension.Find<Button> (transform, "Button/Btn_send", true);
		_textRecver = UguiExtension.Find<Text> (transform, "Text_receive", true);
		_inputField = UguiExtension.Find<InputField> (transform, "InputField", true);
		InputField inputField = _inputField;
		// Typed surrogate halves are replaced by '\0', which makes the InputField discard them, so
		// characters such as most emoji cannot be entered.
		inputField.onValidateInput = (InputField.OnValidateInput)Delegate.Combine(inputField.onValidateInput, (InputField.OnValidateInput)((string text, int charIndex, char addedChar) =>
			{
				bool flag = Char.GetUnicodeCategory (addedChar) == UnicodeCategory.Surrogate;
				if (flag) {
					return '\0';
				}
				return addedChar;
			}));
	}


	/// <summary>
	/// Returns true as soon as any character's code is above 'A'. An empty text, or one made only
	/// of digits, spaces, most ASCII punctuation or the letter 'A', returns false and SendMail
	/// refuses it.
	/// </summary>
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


	private void SendMail()
	{

		string _text = _inputField.text;
		if(CheckStr(_text))
		{
			string _method = "sendMailToUser";
			string _param = Json.ToJsonString(new object[]{ 
			_targetUID,
			_text,
			_thisMailUID
			});
			Rpc.SendWithTouchBlocking(_method, _param, delegate (JsonData data)
				{
				// On success the reply's second element goes to Uinfo.AddItem before the dialog
				// closes. On failure that element is translated and shown as the error.
				if((int)data[0] == 1)
				{
					Uinfo.Instance.AddItem(data[1].ToString());
					MessageManager.Show(Lang.Get("邮件已发送"));
					Close();
				}
				else
				{
				Alert.Ok (Lang.TranslateJsonString(data[1].ToString()));
				}
				});
		}
		else
		{
			Alert.Ok(Lang.Get("请不要发送无意义的信息"));
		}

	}



	private void SetButtonFunction()
	{
		_btnSendMail.onClick.AddListener(()=>
			{

				if(Uinfo.Instance.Player.Info.ulevel < 30)
				{
					Alert.Ok(string.Format(Lang.Get("需要指挥官{0}级才能发送消息"),30));

					return;
				}

				// For a target in the same state, the cost is 1000 of item 2. The bag is checked
				// only after the player confirms, and the confirm dialog closes whether or not the
				// mail is sent.
				if (Uinfo.Instance.Player.Info.ustate == _targetState) {
					cost_item = 2;
					cost_num = 1000;
					_AlertYesNo _dialog_group = Alert.YesNo(string.Format(Lang.Get("本次发送需要消耗{0}×{1}，确定发送么？"),Cfg.Item.GetItemName(cost_item),cost_num));
					_dialog_group.SetYesCallback(()=>{
						if(Uinfo.Instance.Bag.GetItemCount(cost_item) >= cost_num)
						{
							SendMail();
						}
						else
					    {
							Alert.Ok(string.Format(Lang.Get("所需{0}不足，发送失败"),Cfg.Item.GetItemName(cost_item)));
						}
						_dialog_group.Close();
					});
				} else {
					// For a target in another state, the cost is 2 of item 10, checked against
					// gold. When prompt flag 28 is false, no dialog appears and
					// ItemGold.CheckWithFalseHandle decides whether to send. When the flag is
					// true, a confirmation with a prompt toggle is shown.
					cost_item = 10;
					cost_num = 2;

					ItemGold _itemGold = new ItemGold(cost_num);
					bool _b;
					if(!Uinfo.Instance.Prompt.GetValue(28))
					{
						if(_itemGold.CheckWithFalseHandle(null))
						{
							SendMail();
						}
					}
					else 
					{
						int _opcode = 28;
						_b = Uinfo.Instance.Prompt.GetValue (_opcode);
						_AlertYesNoWithPrompt _dialog_withPropmpt = _AlertWithPrompt.YesNo (string.Format (Lang.Get ("本次发送需要消耗{0}×{1}，确定发送么？"), Cfg.Item.GetItemName (cost_item), cost_num), cost_num, _b);
						_dialog_withPropmpt.SetYesCallbackWithPrompt(()=>{

							// The toggle's choice is written back to flag 28 before the gold
							// check, so it is kept even when sending fails for lack of gold.
							Uinfo.Instance.Prompt.SetPrompt(_opcode, _dialog_withPropmpt.setPrompt);
							if (Uinfo.Instance.Player.Info.ugold >= cost_num) 
							{
								SendMail ();
							}
							else 
							{
								Alert.Ok (string.Format (Lang.Get ("所需{0}不足，发送失败"), Cfg.Item.GetItemName (cost_item)));
							}
							_dialog_withPropmpt.Close ();
						});
					}
				}
			});
	}

	protected override void OnCreate()
	{
		SetButtonFunction ();
	}

	public void OnShow(P_WorldUnitInfo _pInfo, int mid = 0)
	{
		string _colorStr;
		string _stateStr;

		_stateStr = GameText.GetStateName(_pInfo.state);

		_colorStr = _ColorConfig.GetStateColor(_pInfo.state);

		_targetState = _pInfo.state;

		_inputField.text = "";
		_targetUID = _pInfo.cqr_uid;
		// Opening from a world unit sends mail id 0; the receiver is the unit's occupier, cqr_uid.
		_thisMailUID = 0;

		_textRecver.text = string.Format("<Color={2}>{0}</Color> {1}",_stateStr,_pInfo.planet_name,_colorStr);
	}


	public void OnShow(int _uid,string _targetName, int state,int mid=0)
	{
	
		_inputField.text = "";
		_targetUID = _uid;

		_thisMailUID = mid;

		_targetState = state;

		string _colorStr;
		string _stateStr;

		_stateStr = GameText.GetStateName(state);

		_colorStr = _ColorConfig.GetStateColor(state);

		_textRecver.text = string.Format("<Color={2}>{0}</Color> {1}",_stateStr,_targetName,_colorStr);
	}
}
