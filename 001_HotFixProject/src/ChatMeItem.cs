/*
 * Shows one chat row for the local player's own message. OnCreate looks up the child widgets by
 * path once, and Refresh then fills the header and avatar from a P_Chat and shows either the local
 * ("State") or the world bubble. Refresh sizes the bubble to the text and the row to the bubble.
 * SetMsgClick then decides whether the text acts as a button. MsgOnClick reads the _imgBgRect that
 * Refresh chose, so it only works after a Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatMeItem : ListItem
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

	//聊天内容父节点 本地
	private Transform _stateChat;
	//世界 
	private Transform _stateWorld;
	//气泡区域
	private RectTransform _chatRect;
	//气泡背景
	private RectTransform _imgBgRect;
	/// <summary>
	/// Set again on every Refresh by SetMsgClick. It gates MsgOnClick and decides whether Refresh
	/// installs the coordinate callback.
	/// </summary>
	private bool _enableClick;
	private P_Chat msg;
	private Vector3 _refPos;
	/// <summary>
	/// Parallel to _headFrames: the frame object at index i is shown when data.head_frame equals
	/// _headInt[i].
	/// </summary>
	private int[] _headInt;
	private GameObject[] _headFrames;

	private void MsgOnClick()
	{
		if (!_enableClick)
		{
			return;
		}
		// offsetMin and offsetMax are the bubble's corners relative to its anchors, so their
		// average is the bubble's midpoint. Assigning the Vector2 to a Vector3 leaves z at 0.
		_refPos = (_imgBgRect.offsetMax + _imgBgRect.offsetMin) / 2;
		// Converts the midpoint to world space through _stateChat, so ClickMessage receives a
		// world-space point.
		_refPos = _stateChat.transform.TransformPoint(_refPos);
		DialogManager.GetInstanceOfDialog<_D_Talk>().ClickMessage(msg, _refPos);
	}
	public override void OnCreate()
	{
		_chatRect = transform.GetComponent<RectTransform>();
		// Index 0 holds the local channel widgets and index 1 the world channel widgets. Refresh
		// picks one by data.channel.
		_textMsg = new Text[2];
		_ImgChat = new Image[2];
		_textMsg[0] = transform.Find<Text>("Chat/State/Text_msg");
		_textMsg[1] = transform.Find<Text>("Chat/World/Text_msg");
		_ImgChat[0] = transform.Find<Image>("Chat/State/Img_bg");
		_ImgChat[1] = transform.Find<Image>("Chat/World/Img_bg");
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

		_headInt = new[] { 0, 13008, 13007 };
		_headFrames = new GameObject[]
		{                         
			transform.Find("bg_01").gameObject,
			transform.Find("bg_02").gameObject,
			transform.Find("bg_03").gameObject,
		};
	}

	/// <summary>
	/// The Button, its SoundTrigger and the listener are added only when no Button exists yet, so
	/// refreshing the same item again does not stack listeners. After that, only the enabled flag
	/// changes.
	/// </summary>
	private void SetMsgClick(P_Chat data ,Text t)
	{
		msg = data;
		var btn = t.gameObject.GetComponent<Button>();
		if (btn == null)
		{
			btn = t.gameObject.AddComponent<Button>();
			t.gameObject.AddComponent<SoundTrigger>();
			btn.onClick.AddListener(MsgOnClick);
		}
		// The null test on data.data runs before dataObj() is called. Only a payload with type
		// above 0 makes the text clickable.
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

	public void Refresh(P_Chat data)
	{
		// 名字
		_textName.text = data.uname;
		// 等级
		_textLv.text = Lang.Get("Lv.") + data.ulevel;

		// The rank title is hidden on every refresh, whatever the data holds.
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
		Text t;
		// Extra bubble width for the world channel's icon: 44 there, 0 on the local channel.
		float w_icon;
		if (data.channel == (int)Talk.TalkChannel.world)
		{
			t = _textMsg[1];
			_stateChat.gameObject.SetActive(false);
			_stateWorld.gameObject.SetActive(true);
			w_icon = 44;
			_imgBgRect = _ImgChat[1].rectTransform;
		}
		else
		{
			t = _textMsg[0];
			_stateChat.gameObject.SetActive(true);
			_stateWorld.gameObject.SetActive(false);
			w_icon = 0;
			_imgBgRect = _ImgChat[0].rectTransform;
		}
		t.text = data.msg;
		t.raycastTarget = true;

		//气泡位置调整确定 默认算Chat节点 不算世界 不算世界icon
		Vector2 newSize = _imgBgRect.sizeDelta;
		// Bubble width follows the text but is capped at the text rect's width. Example: preferred
		// 300 and rect 250 give x = 250, so the bubble is 250 + 52 = 302 wide locally or 346 on
		// the world channel.
		float x = Mathf.Min(t.preferredWidth, t.rectTransform.rect.width);
		float y = t.preferredHeight;
		newSize.x = x + 52 + w_icon;
		// Adds 27 units of vertical padding around the text height.
		newSize.y = y + 27;
		_imgBgRect.sizeDelta = newSize;
		//文本点击
		SetMsgClick(data, t);

		// tip is null when the message widget is a plain Text. In that case no coordinate handling
		// is attached.
		Text4Coord tip = t as Text4Coord;
		if (!_enableClick)
		{
			// Only non-clickable messages get this callback. A tapped coordinate sets the next
			// world target from its planet id, closes the talk dialog and switches to the World
			// scene unless that scene is already current.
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

		// The row takes the bubble's full size, so the list spaces items by bubble height.
		_chatRect.sizeDelta = newSize;

		// Text that fits without wrapping is right-aligned. Text that reaches the width cap is
		// left-aligned.
		if (t.preferredWidth <= t.rectTransform.rect.width)
		{
			t.alignment = TextAnchor.MiddleRight;
		}
		else
		{
			t.alignment = TextAnchor.MiddleLeft;
		}
	}

	private void SetHeadFrame(P_Chat data)
	{
		// Each frame is switched on or off explicitly. If head_frame matches no entry, every frame
		// is hidden.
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
