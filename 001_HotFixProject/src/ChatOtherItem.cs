/*
 * Shows one chat row for another player's message. It shares the header, bubble and click logic of
 * the own-message row, and adds a player-info dialog on avatar tap plus a per-message translation
 * toggle. Refresh stores the language settings and binds the channel's widgets into _chatText,
 * _noteText and _btnTrans. SetNoteText must run before SetLayout, because SetLayout reads the note
 * to size the bubble. SetTranslate switches between raw and translated text or asks
 * Uinfo.Instance.Chat to translate. The EventCenter handlers subscribed in OnCreate spin the
 * translate button and, once translation finishes, call SetTranslate again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChatOtherItem : ListItem
{
	//消息内容纯文本控件组
	private Text[] _textMsg;
	//气泡图组
	private Image[] _ImgChat;
	//用户名
	private Text _textName;
	//用户等级
	private Text _textLv;
	//用户等级称号
	private Text _textRank;
	//地区
	private Text _textRegion;
	//状态
	private Text _textState;
	//vip
	private Text _textVip;
	//用户等级图片
	private Image _imgRank;
	//用户头像图片
	private Image _imgHead;
	//占位按钮
	private Button _btnHead;

	//聊天内容父节点 本地
	private Transform _stateChat;
	//世界 
	private Transform _stateWorld;
	//气泡区域
	private RectTransform _chatRect;
	//气泡背景
	private RectTransform _imgBgRect;
	private bool _enableClick;
	/// <summary>
	/// Assigned in SetMsgClick during Refresh. CheckPlayerInfo, SetNoteText, SetTranslate and both
	/// event handlers read it, and the handlers match incoming ids against msg.msgid.
	/// </summary>
	public P_Chat msg;
	private Vector3 _refPos;
	private Text _chatText;
	private Text _noteText;
	/// <summary>
	/// Kept as a field because SetLayout runs again from SetMsgContent, long after Refresh chose
	/// the channel.
	/// </summary>
	private float w_icon;
	private Button[] _btnTranslate;
	private Button _btnTrans;
	//自动翻译
	private Text[] _textCountry;
	/// <summary>
	/// True while the bubble shows data.msg and false while it shows trans_msg. SetNoteText and
	/// SetTranslate branch on it.
	/// </summary>
	private bool _rawText;
	/// <summary>
	/// Set once the translate button or a translation event has touched this message. While the
	/// text is raw, it decides between the raw-text label and an empty note.
	/// </summary>
	private bool _btnTransClicked;
	/// <summary>
	/// Subtracted from the text rect width when SetLayout caps the bubble: 10 on the local channel,
	/// 0 on the world channel.
	/// </summary>
	private int _diff;
	private string _langCode;
	private bool _enableTrans;
	private Tween _tween;
	private int[] _headInt;
	private GameObject[] _headFrames;

	private void MsgOnClick()
	{
		if (!_enableClick)
		{
			return;
		}
		_refPos = (_imgBgRect.offsetMax + _imgBgRect.offsetMin) / 2;
		_refPos = _stateChat.transform.TransformPoint(_refPos);
		DialogManager.GetInstanceOfDialog<_D_Talk>().ClickMessage(msg, _refPos);
	}

	/// <summary>
	/// Opens the player info dialog for the message currently bound to this row.
	/// </summary>
	private void CheckPlayerInfo()
	{
		DialogManager.Show<_D_CheckPlayerInfo>().OnShow(msg);
	}
	public override void OnCreate()
	{
		_chatRect = transform.GetComponent<RectTransform>();
		_textMsg = new Text[2];
		_ImgChat = new Image[2];
		_textCountry = new Text[2];
		_btnTranslate = new Button[2];
		_textMsg[0] = transform.Find<Text>("Chat/State/Text_msg");
		_textMsg[1] = transform.Find<Text>("Chat/World/Text_msg");
		_ImgChat[0] = transform.Find<Image>("Chat/State/Img_bg");
		_ImgChat[1] = transform.Find<Image>("Chat/World/Img_bg");
		_textCountry[0] = transform.Find<Text>("Chat/State/Img_bg/Text_country");
		_textCountry[1] = transform.Find<Text>("Chat/World/Img_bg/Text_country");
		_btnTranslate[0] = transform.Find<Button>("Chat/State/Btn_translate");
		_btnTranslate[1] = transform.Find<Button>("Chat/World/Btn_translate");
		_textName = transform.Find<Text>("UserInf/Text_Name");
		_textLv = transform.Find<Text>("Text_Lv");
		_textRank = transform.Find<Text>("UserInf/Text_Rank");
		_textRegion = transform.Find<Text>("UserInf/Text_Region");
		_textState = transform.Find<Text>("UserInf/Text_State");
		_textVip = transform.Find<Text>("UserInf/Text_Vip");
		_imgRank = transform.Find<Image>("UserInf/Img_Rank");
		_imgHead = transform.Find<Image>("Img_Head");
		_stateChat = transform.Find<Transform>("Chat/State");
		_stateWorld = transform.Find<Transform>("Chat/World");
		_btnHead = transform.Find<Button>("Img_Head");
		// The avatar image and this button share the same path, so tapping the avatar opens the
		// player info dialog.
		_btnHead.onClick.AddListener(CheckPlayerInfo);

		// Registered once per item, so every row receives every translation event. TranslateId and
		// TransFinishId ignore ids that don't match this row's message.
		EventCenter.Instance.TranslateMsgId.AddListener(TranslateId);
		EventCenter.Instance.TranslateMsgIdFinish.AddListener(TransFinishId);

		_headInt = new[] { 0, 13008, 13007 };
		_headFrames = new GameObject[]
		{
			transform.Find("bg_01").gameObject,
			transform.Find("bg_02").gameObject,
			transform.Find("bg_03").gameObject,
		};
	}

	private void SetMsgClick(P_Chat data, Text t)
	{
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

	public void Refresh(P_Chat data, string langCode, bool enableTrans)
	{
		// Translation state is reset on each Refresh, so a previous message shown in this row
		// leaves nothing behind.
		_rawText = true;
		_btnTransClicked = false;
		_enableTrans = enableTrans;
		_langCode = langCode;
		// 名字
		_textName.text = data.uname;
		// 等级
		_textLv.text = Lang.Get("Lv.") + data.ulevel;

		_textRank.gameObject.SetActive(false);
		// 等级图片
		_imgRank.sprite = Cfg.Office.GetOfficeSprite(data.uoffice_lv);
		//地区
		_textRegion.text = Cfg.CastleName.GetAreaName(data.world_pos);

		//状态
		if (data.channel == (int)Talk.TalkChannel.world)
		{
			_textState.gameObject.SetActive(true);
			_textState.text = string.Format("<Color={0}>{1}</Color>", _ColorConfig.GetStateColor(data.ustate), GameText.GetStateName(data.ustate));
		}
		else
		{
			_textState.gameObject.SetActive(false);
		}
		//vip
		if (data.vip > 0)
		{
			_textVip.gameObject.SetActive(true);
			_textVip.text = "VIP" + data.vip;
		}
		else
		{
			_textVip.gameObject.SetActive(false);
		}

		//暂时不开放
		_textVip.gameObject.SetActive(false);

		SetHeadFrame(data);

		//头像
		_imgHead.sprite = Cfg.Role.GetHeadIcon(data.uphoto);
		//气泡位置调整，初始化
		//世界
		if (data.channel == (int)Talk.TalkChannel.world)
		{
			// World bubbles use the full text width. Local bubbles give up 10 units to _diff.
			_diff = 0;
			_chatText = _textMsg[1];
			_noteText = _textCountry[1];
			_btnTrans = _btnTranslate[1];
			_stateChat.gameObject.SetActive(false);
			_stateWorld.gameObject.SetActive(true);
			w_icon = 44;
			_imgBgRect = _ImgChat[1].rectTransform;
		}
		else
		{
			_diff = 10;
			_chatText = _textMsg[0];
			_noteText = _textCountry[0];
			_btnTrans = _btnTranslate[0];
			_stateChat.gameObject.SetActive(true);
			_stateWorld.gameObject.SetActive(false);
			w_icon = 0;
			_imgBgRect = _ImgChat[0].rectTransform;
		}

		// A message already translated opens on its translation. _rawText then stays false, which
		// keeps the auto-translate step below from sending a request.
		if (data.translated)
		{
			_rawText = false;
			_chatText.text = data.trans_msg;
		}
		else
		{
			_chatText.text = data.msg;
		}
		_chatText.raycastTarget = true;
		//文本点击
		SetMsgClick(data, _chatText);

		Text4Coord tip = _chatText as Text4Coord;
		if (!_enableClick)
		{
			if (tip != null) tip._CoordCallback = (coord) =>
			{
				WorldTrigger.Inst.SetNextTargetPos(WorldPositionCul.WorldPosToPlanetId(coord));
				DialogManager.CloseDialog<_D_Talk>();
				if (_GameSceneManager.Instance.CurrentScene.Name != "World")
				{
					_GameSceneManager.Instance.SwitchScene("World");
				}
			};
		}
		// Note first, then layout, because SetLayout sizes the bubble from the note's width and
		// from whether it is empty.
		SetNoteText();
		SetLayout();

		// The button appears only with translation enabled and no typed payload (data null or type
		// 0), the same messages SetTranslate will handle. This relies on msg, which SetMsgClick
		// assigned above.
		if (_enableTrans && (msg.data == null || msg.dataObj().type == 0))
		{
			_btnTrans.gameObject.SetActive(true);
		}
		else
		{
			_btnTrans.gameObject.SetActive(false);
		}
		_btnTrans.onClick.SetListener(SetTranslate);

		// A translation request goes out automatically only while the talk dialog is visible, both
		// languages are configured for auto-translate, and the row still shows raw text.
		bool dialogVisible = DialogManager.GetInstanceOfDialog<_D_Talk>().IsVisible();
		if (_enableTrans && Cfg.Lang.BothAutoTrans(data.lang, _langCode))
		{
			if (dialogVisible && _rawText)
			{
				SetTranslate();
			}
		}
	}

	/// <summary>
	/// The row height can change with new text, so the talk dialog is asked to redo its layout
	/// after the bubble is resized.
	/// </summary>
	private void SetMsgContent(string str)
	{
		SetNoteText();
		_chatText.text = str;
		SetLayout();
		TriggerLayout();
	}

	/// <summary>
	/// Three cases: raw text shows the raw-text label after a translate click, or nothing
	/// otherwise; a translation shows the source language name, or the auto-translate label when
	/// msg.lang is empty. The note is then sized to its text plus 5, at a height of 27.
	/// </summary>
	private void SetNoteText()
	{
		if (_rawText)
		{
			if (_btnTransClicked)
			{
				_noteText.text = Lang.Get("原文");//"Raw Text"
			}
			else
			{
				_noteText.text = string.Empty;
			}
		}
		else if (!string.IsNullOrEmpty(msg.lang))
		{
			_noteText.text = Cfg.Lang.GetName(msg.lang);
		}
		else
		{
			_noteText.text = string.Format(Lang.Get("自动翻译"));//Auto translate
		}
		_noteText.rectTransform.sizeDelta = new Vector2(_noteText.preferredWidth + 5f, 27f);
	}

	private void SetLayout()
	{
		Vector2 newSize = _imgBgRect.sizeDelta;
		// Width is the wider of note and text, capped at the text rect minus _diff. Example: note
		// 80, text 200, rect 250, local _diff 10 gives min(200, 240) = 200, so the bubble is 252
		// wide.
		float x = Mathf.Min(Mathf.Max(_noteText.preferredWidth, _chatText.preferredWidth), _chatText.rectTransform.rect.width - _diff);
		float y = _chatText.preferredHeight;
		newSize.x = x + 52 + w_icon;
		// An empty note keeps the 27 padding. A note line adds 20 more for 47.
		if (string.IsNullOrEmpty(_noteText.text))
		{
			newSize.y = y + 27;
		}
		else
		{
			newSize.y = y + 47;
		}
		_imgBgRect.sizeDelta = newSize;
		// Places the translate button at the bubble's x plus its width plus 30, and at half the
		// bubble height below its y. A bubble at (0,0) sized 252×67 puts the button at (282,
		// -33.5).
		_btnTrans.transform.localPosition = new Vector3(_imgBgRect.localPosition.x + newSize.x + 30, _imgBgRect.localPosition.y - newSize.y / 2, 0);
		// Only the row's height follows the bubble. Its width is left unchanged.
		_chatRect.sizeDelta = new Vector2(_chatRect.sizeDelta.x, newSize.y);
		_chatText.alignment = TextAnchor.MiddleLeft;
	}

	private void TriggerLayout()
	{
		DialogManager.GetInstanceOfDialog<_D_Talk>().RefreshLayout();
	}
	/// <summary>
	/// Messages with a typed payload never toggle, but the click is still recorded first. The text
	/// goes from translated back to raw, from raw to an existing translation, or else a translation
	/// is requested. TransFinishId later calls this method again, and it then takes the second
	/// branch if msg.translated has been set by then.
	/// </summary>
	public void SetTranslate()
	{
		_btnTransClicked = true;
		if (msg.data != null && msg.dataObj().type > 0)
		{
			return;
		}
		if (!_rawText)
		{
			_rawText = true;
			SetMsgContent(msg.msg);
			StopTranslateAnim();
		}
		else if (msg.translated)
		{
			_rawText = false;
			SetMsgContent(msg.trans_msg);
		}
		else
		{
			Uinfo.Instance.Chat.TranslateOneMsg(msg, _langCode);
		}
	}

	private void StartTranslateAnim()
	{
		// Spins the button two full turns clockwise over 5 seconds. FastBeyond360 is needed for
		// the rotation to pass 360 degrees. OnComplete resets the angle to zero.
		_tween = _btnTrans.transform.DOLocalRotate(new Vector3(0, 0, -720), 5f, RotateMode.FastBeyond360).OnComplete(() =>
		{
			_btnTrans.transform.localEulerAngles = Vector3.zero;
		});
	}

	private void StopTranslateAnim()
	{
		// Complete(true) jumps the tween to its end and fires OnComplete, so a stopped spin always
		// returns the button to zero rotation.
		if (_tween != null && _tween.IsPlaying())
		{
			_tween.Complete(true);
		}
	}
	//开始转换
	private void TranslateId(int id)
	{
		// Inactive rows don't start the spin, but they still receive the finish event below.
		if (id == msg.msgid && gameObject.activeSelf)
		{
			StartTranslateAnim();
			_btnTransClicked = true;
		}
	}
	//转换结束
	private void TransFinishId(int id)
	{
		// Any row bound to this message id stops its spin and then switches its text through
		// SetTranslate.
		if (id == msg.msgid)
		{
			StopTranslateAnim();
			SetTranslate();
		}
	}
	private void SetHeadFrame(P_Chat data)
	{
		for (var i = 0; i < _headInt.Length; i++)
		{
			if (data.head_frame == _headInt[i])
			{
				_headFrames[i].SetActive(true);
			}
			else
			{
				_headFrames[i].SetActive(false);
			}
		}
	}
}
