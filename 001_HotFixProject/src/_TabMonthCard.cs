/*
 * Builds the month-card tab: a paged list of privileges, the card's purchase or renewal button
 * with a live countdown, and a discounted gift-pack panel. Data comes from
 * Uinfo.Instance.MonthCard. OnShow refreshes it and, in the callback, caches it in _monthCardInfo
 * and calls InitUI, which picks which panels to show. Two per-second handlers, attached once in
 * OnCreate, keep the card and gift-pack countdowns current. When either countdown goes negative,
 * they refresh the data and rerun InitUI. The purchase buttons also rerun InitUI when they finish.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class _TabMonthCard : TabViewBase
{
	/// <summary>
	/// Template object that is cloned once per privilege page. The clones are parented under
	/// _viewPiont.
	/// </summary>
	_MonthCardPrivilege _privilegePanelPref;
	Transform _viewPiont;

	Text _timeText;
	Text _priceText;
	Button _buyMonthCardBtn;
	Text _buyMonthCardText;

	GameObject _awardGo;
	GameObject _noAwardGo;
	Text _rewardsTipText;
	Text _tipText;
	Text _awardText;
	GameObject[] _awards;
	Image[] _awardIcon;
	Text[] _nameAward;
	Text[] _countText;
	Text _originalPrice;
	Text _curPrice;
	Text _tittleText;
	Text _leftTimeText;
	Button _buyAwardBtn;
	Text _accountText;

	/// <summary>
	/// Stays null until the first Refresh callback in OnShow, which is why both tick handlers check
	/// for null before reading it.
	/// </summary>
	MonthCardInfo _monthCardInfo;

	public override void Awake()
	{
		base.Awake();
		_privilegePanelPref = transform.Find("01/PrivilegePref").gameObject.AddBehaviour<_MonthCardPrivilege>();
		_viewPiont = transform.Find<Transform>("01/Scroll View/Viewport/ContentSys", true);

		_timeText = transform.Find<Text>("01/Text_Free", true);
		_priceText = transform.Find<Text>("01/Button/PriceText", true);
		_buyMonthCardBtn = transform.Find<Button>("01/Button", true);
		_buyMonthCardText = transform.Find<Text>("01/Button/BtnText", true);
		_awardGo = transform.Find("02_02").gameObject;
		_noAwardGo = transform.Find("02_01").gameObject;
		_rewardsTipText = transform.Find<Text>("02_01/Text", true);
		_tipText = transform.Find<Text>("01/Text_Busy", true);
		_awardText = transform.Find<Text>("02_02/AwardTipText", true);
		// The four reward slots. Index i in _awards, _awardIcon, _nameAward and _countText always
		// refers to the same slot, and InitAwardUI depends on that.
		_awards = new[]
		{
			transform.Find("02_02/Rewards/01").gameObject,
			transform.Find("02_02/Rewards/02").gameObject,
			transform.Find("02_02/Rewards/03").gameObject,
			transform.Find("02_02/Rewards/04").gameObject
		};
		_awardIcon = new[]
		{
			transform.Find<Image>("02_02/Rewards/01/Img_Root/Icon", true),
			transform.Find<Image>("02_02/Rewards/02/Img_Root/Icon", true),
			transform.Find<Image>("02_02/Rewards/03/Img_Root/Icon", true),
			transform.Find<Image>("02_02/Rewards/04/Img_Root/Icon", true)
		};

		_nameAward = new[]
		{
			transform.Find<Text>("02_02/Rewards/01/Img_Root/NameText", true),
			transform.Find<Text>("02_02/Rewards/02/Img_Root/NameText", true),
			transform.Find<Text>("02_02/Rewards/03/Img_Root/NameText", true),
			transform.Find<Text>("02_02/Rewards/04/Img_Root/NameText", true)
		};

		_countText = new[]
		{
			transform.Find<Text>("02_02/Rewards/01/Img_Root/Text", true),
			transform.Find<Text>("02_02/Rewards/02/Img_Root/Text", true),
			transform.Find<Text>("02_02/Rewards/03/Img_Root/Text", true),
			transform.Find<Text>("02_02/Rewards/04/Img_Root/Text", true)
		};
		_originalPrice = transform.Find<Text>("02_02/Text/OriginText", true);
		_curPrice = transform.Find<Text>("02_02/Text/CurText", true);
		_tittleText = transform.Find<Text>("02_02/TittleText", true);
		_leftTimeText = transform.Find<Text>("02_02/LeftText", true);
		_buyAwardBtn = transform.Find<Button>("02_02/Button", true);
		_accountText = transform.Find<Text>("02_02/AccountImage/AccountText", true);
	}

	public override void OnCreate()
	{
		// The tick handlers and button listeners are attached here at creation rather than on each
		// show.
		InitListener();
	}

	public override void OnShow()
	{
		_accountText.transform.parent.gameObject.SetActive(false);

		// The panels keep whatever they showed last until this callback builds them from fresh
		// data.
		Uinfo.Instance.MonthCard.Refresh(()=>
			{
				_monthCardInfo = Uinfo.Instance.MonthCard;
				InitUI();
			});

	}

	public override void OnClose()
	{
		// 确保ScrollRect的初始Content是第一页我手动放到了Viewport里面，用来预览，这里删掉就可以了
		for (int i = 0; i < _viewPiont.childCount; i++)
		{
			// Destroy takes effect at the end of the frame, so childCount and the child indices
			// stay stable while this loop runs.
			UnityEngine.Object.Destroy(_viewPiont.GetChild(i).gameObject);
		}
	}

	void InitUI()
	{
		// The privilege pages are rebuilt every time InitUI runs, including after purchases and
		// after countdown refreshes.
		PrivilegesUI();

		// The card is held: show the renew label and the countdown, then choose between the
		// gift-pack offer and the sold-out message.
		if (_monthCardInfo.getCrad)
		{
			_buyMonthCardText.text = Lang.Get("续订（30天）");
			_tipText.gameObject.SetActive(false);
			_timeText.gameObject.SetActive(true);
			UpdateMonthCardTime(TimeManager.ServerTimestamp);
			// getReward true means the gift pack is already taken, so only the sold-out message is
			// shown.
			if (_monthCardInfo.getReward)
			{
				_awardGo.SetActive(false);
				_noAwardGo.SetActive(true);
				_rewardsTipText.text = Lang.Get("本次超值礼包已告罄，更多超值礼包即将上架，敬请期待！");
			}
			else
			{
				_awardGo.SetActive(true);
				_noAwardGo.SetActive(false);
				InitAwardUI();
			}
		}
		else
		{
			// No card: hide the countdown and gift pack, and show the buy label with a hint that
			// buying the card unlocks discount packs.
			_awardGo.SetActive(false);
			_noAwardGo.SetActive(true);

			_timeText.gameObject.SetActive(false);
			_tipText.gameObject.SetActive(true);
			_buyMonthCardText.text = Lang.Get("购买");
			_rewardsTipText.text = Lang.Get("开启月卡服务后将可购买折扣礼包,最低1折礼包等你开启");
		}

		// The price label is set in every branch.
		_priceText.text = PayConfig.MonthCard.GetPriceString();
	}

	void InitListener()
	{
		// Both handlers run every second for the lifetime of the tab and exit early while it is
		// hidden.
		TimeManager.Instance.TimePassSecond += UpdateMonthCardTime;
		TimeManager.Instance.TimePassSecond += UpdateRewardsTime;
		_buyMonthCardBtn.onClick.SetListener(() =>
			{
				// When the purchase completes, InitUI redraws the tab for the new card state.
				_monthCardInfo.BuyMonthCard(InitUI);
			});

		_buyAwardBtn.onClick.SetListener(() =>
			{
				_monthCardInfo.BuyAward(InitUI);
			});
	}

	void UpdateMonthCardTime(long obj)
	{
		// Ticks arrive even while the tab is hidden; nothing is updated until it is active in the
		// hierarchy.
		if (gameObject == null || !gameObject.activeInHierarchy)
		{
			return;
		}

		if (_timeText == null)
		{
			return;
		}

		// No data loaded yet, or no card held: there is no countdown to show.
		if (_monthCardInfo == null || !_monthCardInfo.getCrad)
		{
			return;
		}

		if (_monthCardInfo.leftTime >= 0)
		{
			if (!_timeText.IsActive())
			{
				_timeText.gameObject.SetActive(true);
			}

			// leftTime is read as seconds. For example, 90061 gives 1 day, 1 hour, 1 minute and 1
			// second, shown as "1d 1:1:1" because the fields are not zero-padded.
			TimeSpan leftTimeRecommendTS = new TimeSpan(0, 0, (int)_monthCardInfo.leftTime);
			_timeText.text = string.Format(Lang.Get("剩余时间 {0}d {1}:{2}:{3}"),
				leftTimeRecommendTS.Days, leftTimeRecommendTS.Hours, leftTimeRecommendTS.Minutes, leftTimeRecommendTS.Seconds);
		}
		else
		{
			_timeText.gameObject.SetActive(false);
			// The countdown has run out: hide it, reload the card data and rebuild the whole tab.
			_monthCardInfo.Refresh(() =>
				{
					InitUI();
				});
		}
	}

	void UpdateRewardsTime(long obj)
	{
		if (gameObject == null || !gameObject.activeInHierarchy)
		{
			return;
		}

		if (_leftTimeText == null)
		{
			return;
		}

		// Only runs while the gift pack can be bought and a card is held, which is the state in
		// which InitAwardUI shows _leftTimeText.
		if (_monthCardInfo == null || !_monthCardInfo.CanBuyAward() || !_monthCardInfo.getCrad)
		{
			return;
		}

		if (_monthCardInfo.AwardLeftTime >= 0)
		{
			if (!_leftTimeText.IsActive())
			{
				_leftTimeText.gameObject.SetActive(true);
			}

			TimeSpan leftTimeRecommendTS = new TimeSpan(0, 0, (int)_monthCardInfo.AwardLeftTime);
			_leftTimeText.text = string.Format(Lang.Get("超值礼包 剩余时间 {0}d {1}:{2}:{3}"),
				leftTimeRecommendTS.Days, leftTimeRecommendTS.Hours, leftTimeRecommendTS.Minutes, leftTimeRecommendTS.Seconds);
		}
		else
		{
			// The gift-pack window has ended: reload the data and let InitUI choose the panels
			// again.
			_monthCardInfo.Refresh(() =>
				{
					InitUI();
				});
		}
	}

	void InitAwardUI()
	{
		List<RewardItem> _awardList = _monthCardInfo.awardList;
		// The list index doubles as the slot index, so only the first four entries map onto the
		// four slots.
		for (int i = 0; i < _awardList.Count; i++)
		{
			var item = ItemHelper.CreateItemForShow(_awardList[i].id, _awardList[i].count);
			_awards[i].gameObject.SetActive(true);
			_awardIcon[i].sprite = item.GetIcon();
			_nameAward[i].text = item.GetName();
			_countText[i].text = "×" + GLobal.NumFormat((long)item.GetCount());

			_awardIcon[i].gameObject.SetActive(true);
			_nameAward[i].gameObject.SetActive(true);
			_countText[i].gameObject.SetActive(true);
			// Copy the loop variable so each click handler uses its own slot, not the final value
			// of i.
			int index = i;
			_awardIcon[i].GetComponent<Button>().onClick.SetListener(() =>
				{
					DialogManager.Show<_D_ItemTip>().OnShow(_awardList[index].id, _awardList[index].count, _awardIcon[index].gameObject.transform.position);
					Game.Instance.AudioManager.PlaySound(AudioType.Effect, 9);	
				});
		}

		// Hide the unused slots. For example, with two rewards, slots 2 and 3 are switched off.
		for (int i = _awardList.Count; i < 4; i++)
		{
			_awards[i].SetActive(false);
		}

		_originalPrice.text = _monthCardInfo.originPrice.ToString();
		_curPrice.text = _monthCardInfo.accountPrice.ToString();

		// If the pack can be bought, show its countdown and buy button. Otherwise show how much
		// more must be spent before it unlocks.
		if (_monthCardInfo.CanBuyAward())
		{
			_tittleText.gameObject.SetActive(false);
			_awardText.gameObject.SetActive(false);
			TimeSpan leftTimeRecommendTS = new TimeSpan(0, 0, (int)_monthCardInfo.AwardLeftTime);
			_leftTimeText.text = string.Format(Lang.Get("超值礼包 剩余时间 {0}d {1}:{2}:{3}"),
				leftTimeRecommendTS.Days, leftTimeRecommendTS.Hours, leftTimeRecommendTS.Minutes, leftTimeRecommendTS.Seconds);
			_leftTimeText.gameObject.SetActive(true);
			_buyAwardBtn.gameObject.SetActive(true);
		}
		else
		{
			_tittleText.gameObject.SetActive(true);
			_awardText.gameObject.SetActive(true);
			_awardText.text = string.Format(Lang.Get("再消费{0}氪晶即可购买"), _monthCardInfo.needCost);
			_leftTimeText.gameObject.SetActive(false);
			_buyAwardBtn.gameObject.SetActive(false);
		}
	}

	void PrivilegesUI()
	{
		OnClose();

		int _privilegeListCount = Cfg.MonthPrivilege.GetPrivilegeCount();
		// Ceiling division into pages of six. For example, 13 privileges give 13 / 6 + 1 = 3
		// pages, and 12 privileges give exactly 2.
		int page = _privilegeListCount % 6 == 0 ? _privilegeListCount / 6 : _privilegeListCount / 6 + 1;
		for (int i = 0; i < page; i++)
		{
			GameObject go = GameObject.Instantiate(_privilegePanelPref.gameObject, Vector3.zero, Quaternion.identity);
			go.transform.SetParent(_viewPiont, false);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.name = "page" + i;
			go.SetActive(true);
			// Each clone gets its own component initialised with its page index, which selects
			// that page's six entries.
			go.AddBehaviour<_MonthCardPrivilege>().InitUI(i);
		}
	}
}
