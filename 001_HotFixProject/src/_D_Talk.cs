/*
 * Runs the chat dialog: an input box, a same-state send and a world broadcast send, a scrolling
 * list built from four templates, a channel toggle, and a blocklist button. Messages arrive
 * through EventCenter.Chat and are classified by sender uid. A time divider is added after gaps
 * over 600 seconds, and the list is trimmed from the top to MaxChatRecords items. Other players'
 * items are tracked in _listOther, so when translation is enabled the visible ones are translated
 * on show and on scroll. ClickMessage handles message links.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using LitJson;

public class _D_Talk : Dialog
{
	/// <summary>
	/// Cap on list items, counting time dividers as well as messages. Once it is exceeded, the
	/// oldest items are removed from the top.
	/// </summary>
	private const int MaxChatRecords = 30;
    /// <summary>
    /// Minimum commander level for a world broadcast. LoaclMsgLimit is the minimum for a same-state
    /// message.
    /// </summary>
    private const int WorldMsgLimit = 40;
    private const int LoaclMsgLimit = 30;
    /// <summary>
    /// Passed to SendChat as the second argument for broadcasts, where same-state sends pass 1.
    /// </summary>
    private const int Distance = 100;

	private InputField _inputField;
	private Button _btnSend;
    private Button _btnWorld;
	private ScrollRect _scrollRect;
	private RectTransform _contentRect;
	private RectTransform _viewPortRect;

	private Transform _SendToLocal;
	private Transform _SendToWorld;
	private Button _swithChannel1;
	private Button _swithChannel2;

	private Transform _myMsg;
	private Transform _otherMsg;
	private Transform _sysMsg;
	private Transform _timeMsg;
	private Button _settingBtn;

    private string _langCode;
	private bool _sendToLocal;
	/// <summary>
	/// Number of items in _listView, dividers included. It is kept in step with every AddItem and
	/// RemoveItemAt.
	/// </summary>
	private int _chatRecordNum;
	private GameObject _contentSize;
	private bool _enableTrans;
	private ListView _listView;
	/// <summary>
	/// Other players' message items still in the list. Only these are considered for translation,
	/// and they are pruned along with the list.
	/// </summary>
	private List<ChatOtherItem> _listOther;

    public override bool IsFullScreen()
	{
		return true;
	}

	protected override void InitRef()
	{
		_inputField = transform.Find<InputField>("Input/InputField", true);
		_btnSend = transform.Find<Button>("Input/SendToLocal/Btn_send", true);
		_btnWorld = transform.Find<Button>("Input/SendToWorld/Btn_sendWorld", true);
		_settingBtn = transform.Find<Button>("Title/Btn_blocklist", true);
		_scrollRect = transform.Find<ScrollRect>("Main", true);
		string content = "Main/Viewport/Content";
		_contentRect = transform.Find<RectTransform>(content, true);
		_contentSize = transform.Find(content).gameObject;
		_viewPortRect = transform.Find<RectTransform>("Main/Viewport", true);

		_SendToLocal = transform.Find<Transform>("Input/SendToLocal", true);
		_SendToWorld = transform.Find<Transform>("Input/SendToWorld", true);
		_swithChannel1 = transform.Find<Button>("Input/SendToLocal/Btn_Switch1", true);
		_swithChannel2 = transform.Find<Button>("Input/SendToWorld/Btn_Switch2", true);

		_myMsg = transform.Find<Transform>($"{content}/ListItemModelMe", true);
		_otherMsg = transform.Find<Transform>($"{content}/ListItemModelOther", true);
		_sysMsg = transform.Find<Transform>($"{content}/ListItemModelSys", true);
		_timeMsg = transform.Find<Transform>($"{content}/ListItemModelTime", true);
	}

	protected override void OnCreate()
	{
		_enableTrans = GlobalUtils.GetIsOversea();
		_langCode = LangManager.GetCurrentLangCode();
		// ChatMeItem is the default model. The other three item types are registered as extra
		// models so AddItem<T> can build any of them.
		_listView = ListView.Create<ChatMeItem>(null, _contentRect, _myMsg.gameObject);
		_listView.AddItemModel<ChatOtherItem>(_otherMsg.gameObject);
		_listView.AddItemModel<ChatSysItem>(_sysMsg.gameObject);
		_listView.AddItemModel<ChatTimeItem>(_timeMsg.gameObject);
		_listOther = new List<ChatOtherItem>(8);

		_sendToLocal = true;
		_swithChannel1.onClick.AddListener(SelectChatChannel);
		_swithChannel2.onClick.AddListener(SelectChatChannel);

		//滑动时翻译可视区域内信息
		_scrollRect.onValueChanged.AddListener(TransByDrag);
		//委托，用于翻译后从底部刷新滚动区域大小时刷新布局
		EventCenter.Instance.TransFinish.AddListener(() => { StartCoroutine(JumpToBottomNextFrame()); });

		_btnSend.onClick.AddListener(() =>
		{
			if (Uinfo.Instance.Player.Info.ulevel < LoaclMsgLimit)
			{
				Alert.Ok(string.Format(Lang.Get("需要指挥官{0}级才能发送消息"), LoaclMsgLimit));
				return;
			}

			string msg = _inputField.text;
			if (string.IsNullOrEmpty(msg))
			{
				MessageManager.Show(Lang.Get("请输入聊天信息"));
				return;
			}

			// This button sits in the SendToLocal panel, which is shown only while _sendToLocal is
			// true. It always sends with 1 and the player's ustate.
			main.GetModule<ChatSystem>().SendChat(msg, 1, Uinfo.Instance.Player.Info.ustate);
			_inputField.text = "";
		});

        _btnWorld.onClick.AddListener(() =>
        {
			if (Uinfo.Instance.Player.Info.ulevel < WorldMsgLimit)
			{
				Alert.Ok(String.Format(Lang.Get("需要指挥官{0}级才能使用星际广播"),WorldMsgLimit));
				return;
			}
			string msg = _inputField.text;
            if (string.IsNullOrEmpty(msg))
            {
                MessageManager.Show(Lang.Get("请输入聊天信息"));
                return;
            }
            // Without a broadcast item, the player is offered one at its gold price. The message,
            // captured before the prompt, is sent only once BuyItem's callback runs.
            if (Uinfo.Instance.Bag.GetItemCount(14001) == 0)
            {
                var price = Cfg.ShopItem.GetItemGoldPrice(14001);
                var dialog = Alert.YesNo(String.Format(Lang.Get("{0}不足，是否花费{1}氪晶购买？"),Lang.Get("星际广播"),price));
                dialog.SetYesCallback(() => {
                    // The prompt closes either way. The purchase and the send happen only when the
                    // gold check passes.
                    if (new ItemGold(price).CheckWithFalseHandle())
                    {
                        dialog.Close();
                        Uinfo.Instance.Player.BuyItem(14001, 1, () => {
                            MessageManager.Show(Lang.Get("购买成功"));
                            main.GetModule<ChatSystem>().SendChat(msg, Distance, Uinfo.Instance.Player.Info.ustate);
                            _inputField.text = "";
                        });
                    }
                    else
                    {
                        dialog.Close();
                    }
                });
            }
            else
            {
                var dialog = Alert.YesNo(Lang.Get("确认发送星际广播么？"));
                dialog.SetYesCallback(() =>
                {
                    main.GetModule<ChatSystem>().SendChat(msg, Distance, Uinfo.Instance.Player.Info.ustate);
                    _inputField.text = "";
                    dialog.Close();
                });
            }
        });

        _settingBtn.onClick.AddListener(() =>
        {
            Dialog dialog = DialogManager.Show<_D_ChatSetting>();
            (dialog as _D_ChatSetting).OnShow();
        });

		EventCenter.Instance.Chat.AddListener(data =>
		{
			//跳过绿白体力消息
			if (data.mtype == (uint)ChatType.StaminaTip) return;

			data.msg = GlobalUtils.SolveLine(data.msg);

			int msgType;
			// uid 0 marks a system message (1), the current user's uid marks their own message
			// (0), and any other uid marks another player's message (-1).
			if (data.uid == 0) msgType = 1;
			else if (data.uid == User.Uid) msgType = 0;
			else msgType = -1;

			//添加时间分割
			if (_chatList.Count > 0 && data.ts - _chatList[_chatList.Count - 1].ts > 600)
			{
				// A gap of more than 600 seconds since the last message adds a divider first. For
				// example, timestamps 1000 then 1700 give a gap of 700, so a divider is added. The
				// divider counts toward the record limit.
				_listView.AddItem<ChatTimeItem>().Refresh(data);
				++_chatRecordNum;
			}

			// _chatList keeps every message for the divider comparison and is not trimmed along
			// with the view.
			_chatList.Add(data);
			switch (msgType)
			{
				case 1:
					_listView.AddItem<ChatSysItem>().RefreshAsSys(data);
					break;
				case 0:
					_listView.AddItem<ChatMeItem>().Refresh(data);
					break;
				case -1:
					var item = _listView.AddItem<ChatOtherItem>();
					item.Refresh(data, _langCode, _enableTrans);
                    _listOther.Add(item);
					break;
			}

			//当前可见且为自己发的消息时强制底部
			if (gameObject.activeInHierarchy)
			{
				// Own messages always scroll to the bottom. Other messages scroll only when
				// WatchChatLog reports the player is not reading history.
				if (msgType == 0)
				{
					StartCoroutine(JumpToBottomNextFrame());
				}
				else
				{
					//判断是否超出可视高度
					if (WatchChatLog()) { }
					else
					{
                        //自动跳转到底部
                        StartCoroutine(JumpToBottomNextFrame());
					}
				}
			}

			++_chatRecordNum;
			// Trims from the top. For example, at 30 items a new message plus a divider makes 32,
			// so the top two items are removed, and each is also dropped from _listOther if it was
			// another player's message.
			while (_chatRecordNum > MaxChatRecords)
			{
				var item0 = _listView._listItems[0] as ChatOtherItem;
				if (item0 != null)
					_listOther.Remove(item0);
				--_chatRecordNum;
				_listView.RemoveItemAt(0);
			}
		});
	}

	/// <summary>
	/// Waits one frame so the layout includes the new item before the scroll position is moved.
	/// </summary>
	private IEnumerator JumpToBottomNextFrame()
	{
		yield return null;
		JumpToBottom();
	}

	/// <summary>
	/// Returns true when the content's bottom lies more than 100 units below the viewport, meaning
	/// the user has scrolled up. For example, content 2000, viewport 800 and offset 1000 give 1200
	/// &gt; 1100, so it returns true.
	/// </summary>
	private bool WatchChatLog()
	{
		//pos:(0,??),y>=0,聊天记录向上滚动
		//根据是否看历史记录决定是否跳过消息
		if (_contentRect.sizeDelta.y - _viewPortRect.sizeDelta.y
		    > _contentRect.localPosition.y + 100)
			return true;
		return false;
	}

	private void JumpToBottom()
	{
		// 0 is the bottom of a vertical ScrollRect.
		_scrollRect.verticalNormalizedPosition = 0;
	}

	public void OnShow()
	{
		SetBtnState();
		JumpToBottom();
		if (_enableTrans)
			TranlateList();
	}

	public void RefreshLayout()
	{
		// Turning the content object off and on again is how this dialog refreshes the layout.
		_contentSize.SetActive(false);
		_contentSize.SetActive(true);
	}

	private void SetBtnState()
	{
		_SendToLocal.gameObject.SetActive(_sendToLocal);
		_SendToWorld.gameObject.SetActive(!_sendToLocal);
	}

	private void SelectChatChannel()
	{
		// Flips the channel and swaps which send panel is visible. Each panel holds its own switch
		// button, and both buttons are wired to this method.
		_sendToLocal = !_sendToLocal;
		string tip = string.Empty;
		if (_sendToLocal)
		{
			tip = Lang.Get("已切换到同势力聊天");
		}
		else
		{
			tip = Lang.Get("已切换到世界聊天");
		}
		MessageManager.Show(tip);
		SetBtnState();
	}

    //链接点击回调
    public void ClickMessage(P_Chat msg,Vector3 pos)
    {
	    // A planet link moves the world target, closes chat, and switches to the World scene if
	    // needed. The type-specific handling below still runs afterwards.
	    if (msg.dataObj().planet_id > 0)
	    {
		    WorldTrigger.Inst.SetNextTargetPos(msg.dataObj().planet_id);
		    DialogManager.CloseDialog<_D_Talk>();
		    if (_GameSceneManager.Instance.CurrentScene.Name != "World")
		    {
			    _GameSceneManager.Instance.SwitchScene("World");
		    }
	    }
        switch ((ChatType)msg.mtype)
        {
            case ChatType.ShareShipInfo:
                // The link's data field holds JSON for the shared object. The last argument tells
                // the viewer whether the sharer is the current user.
                var shipInfo = JsonMapper.ToObject<P_ShipInfo>(msg.dataObj().data);
                (DialogManager.Show<_D_ShareShipShow>()).Show(shipInfo,pos,msg.uid == User.Uid);
                break;
            case ChatType.ScoutShare:
                var scoutInfo = JsonMapper.ToObject<P_SpyMail>(msg.dataObj().data);
                //侦察战报与邮件的侦查战报完全一样
                DialogManager.Show<_D_Top_Email>().OnShowScout(scoutInfo);
                break;
            case ChatType.BattleShare:
                // Battle reports are fetched by mail id before the mail dialog opens.
                Rpc.Send<P_MailDetail>("getMailDetail",Json.ToJsonString(new object[]{msg.dataObj().mid}), (mailDetail) =>
                {
                    //战报不能在下次对话框打开时自动关闭，会屏蔽点击事件无法打开继续链接
                    DialogManager.Show<_D_Top_Email>().OnShowByDetail(mailDetail);
                });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 翻译整个可视区域内的消息
    /// </summary>
    void TranlateList()
    {
	    if (_enableTrans == false) return;
	    // Clears the pending set, then adds each visible, auto-translatable message whose data is
	    // null or of type 0, keyed by msgid. The whole batch is then translated.
	    Uinfo.Instance.Chat._msgNeedTrans.Clear();
	    for (int i = 0; i < _listOther.Count; i++)
	    {
		    var item = _listOther[i];
		    var info = item.msg;
		    if (Cfg.Lang.BothAutoTrans(info.lang, _langCode) && IsVisible(item))
		    {
			    //跳过战报坐标军报等特殊消息
			    if (info.data == null || info.data.type == 0)
				    Uinfo.Instance.Chat._msgNeedTrans.Add(info.msgid, item.msg);
		    }
	    }
	    Uinfo.Instance.Chat.TranslateMsgList(_langCode);
    }

    bool IsVisible(ChatOtherItem item)
    {
	    // Converts the item's y into viewport space. The item counts as visible when that value
	    // lies strictly between 0 and minus the viewport height. For example, viewport 800, item
	    // at -300 and content offset 100 give -200, which is visible.
	    var posY = item.transform.localPosition.y + _contentRect.localPosition.y;
	    if (posY < 0 && posY > -_viewPortRect.sizeDelta.y)
		    return true;
	    return false;
    }

    //滚动时翻译可视范围内语言
    private void TransByDrag(Vector2 v)
    {
	    if (_enableTrans == false) return;
	    for (int i = 0; i < _listOther.Count; i++)
	    {
		    var item = _listOther[i];
		    var info = item.msg;
		    // Messages already translated or still translating are skipped, so scrolling does not
		    // queue them again. Messages with special data are not filtered here.
		    if (info.translated || info.translating)
			    continue;
		    if (Cfg.Lang.BothAutoTrans(info.lang, _langCode) && IsVisible(item))
		    {
			    Uinfo.Instance.Chat.TranslateOneMsg(item.msg, _langCode);
		    }
	    }
    }


	/// <summary>
	/// Declared last but initialized when the object is constructed, so it exists before OnCreate's
	/// listeners read it.
	/// </summary>
	private List<P_Chat> _chatList = new List<P_Chat>(16);
}
