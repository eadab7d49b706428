/*
 * Shows a system chat line: the sender name in angle brackets followed by the message. The
 * background grows vertically to fit the text, and the row takes the background's size. Click
 * handling matches the other chat rows, except that MsgOnClick passes Vector3.zero instead of a
 * bubble position.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatSysItem : ListItem
{
	private Text _textSysMsg;
	private RectTransform _ImgBg;
	private RectTransform _chatRect;
	private P_Chat msg;
	private bool _enableClick;
	public override void OnCreate()
	{
		_textSysMsg = transform.Find<Text>("Image/Text_msg");
		_ImgBg = transform.Find<RectTransform>("Image");
		_chatRect = transform.GetComponent<RectTransform>();

	}

	public void RefreshAsSys(P_Chat data)
	{
		_textSysMsg.text = string.Format("<{0}>{1}", data.uname, data.msg);
		// Only the height changes: the text's preferred height plus 27 units of padding. The width
		// is kept from the prefab.
		_ImgBg.sizeDelta = new Vector2(_ImgBg.sizeDelta.x, _textSysMsg.preferredHeight + 27);
		_chatRect.sizeDelta = _ImgBg.sizeDelta;

		SetMsgClick(data, _textSysMsg);
	}

	private void SetMsgClick(P_Chat data, Text t)
	{
		// The Button is added lazily on the first call, so a reused row never gets a second
		// listener.
		msg = data;
		var btn = t.gameObject.GetComponent<Button>();
		if (btn == null)
		{
			btn = t.gameObject.AddComponent<Button>();
			t.gameObject.AddComponent<SoundTrigger>();
			btn.onClick.AddListener(MsgOnClick);
		}
		if (data.data != null && data.dataObj().type > 0)
		{
			_enableClick = true;
			btn.enabled = true;
		}
		else
		{
			_enableClick = false;
			btn.enabled = false;
		}
	}

	private void MsgOnClick()
	{
		if (!_enableClick)
		{
			return;
		}
		DialogManager.GetInstanceOfDialog<_D_Talk>().ClickMessage(msg, Vector3.zero);
	}
}
