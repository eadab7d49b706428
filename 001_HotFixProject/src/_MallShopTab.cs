/*
 * Shows the VIP shop: a scrolling goods list, an intimacy banner with its level and exp bar, and a
 * countdown to the next restock. GetVipShopInfo refreshes Uinfo.Instance.VipShop and copies the
 * sell list, the shop info and the refresh timestamp, then RefreshInfo fills the banner and calls
 * RefreshItems to rebuild the list. RefreshItems counts rows so that the Move coroutine can scroll
 * to the item named in OnShow. _isMove and _pos coordinate that tween with the scroll listener,
 * which closes item effects when the user scrolls away. OnCreate sets the static Instance and
 * loads the per-user UseFirst toggle from PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
    
    /// <summary>
    /// Plain holder for the shop state returned by GetShopInfo; refresh_ts is compared against
    /// TimeManager.ServerTimestamp for the countdown, and shop_level picks the gifts and the exp
    /// threshold.
    /// </summary>
    public class VShopInfo
    {
        /// <summary>
        /// 用户ID
        /// </summary>        
        public int uid;
        /// <summary>
        /// 下一次刷新时间戳
        /// </summary>        
        public int refresh_ts;
        /// <summary>
        /// 商店等级
        /// </summary>        
        public int shop_level;
        /// <summary>
        /// 商店经验
        /// </summary>        
        public int shop_exp;
        /// <summary>
        /// 是否需要刷新商店
        /// </summary>        
        public int need_refresh;        
        /// <summary>
        /// A comma-separated list of integer gift ids, parsed in RefreshItems with int.Parse, which
        /// throws on a non-numeric entry.
        /// </summary>
        public string buy_gift;             
        public string buy_rmb_gift;             
        public string shop_func;             
    }

public class _MallShopTab : TabViewBase
    {
        private ListView _listView;
        private Text _intimacy;
        private Slider _intimacyProc;
        private Text _intimacyProcText;
        private Text _shopRefreshTime;
        private bool _needJump;
        private long _refreshTime;
        private _SetFunctionEnable _useFirst;

        private List<P_VipShopInfo> _infos;
        public VShopInfo VipShopInfo;

        /// <summary>
        /// Points at the most recently created tab, because OnCreate overwrites it each time.
        /// </summary>
        public static _MallShopTab Instance;
        
        public bool UseFirst;
        private int _itemIdForEffect;
        /// <summary>
        /// Scroll height of one row of cards, used by Move to compute the target offset.
        /// </summary>
        private float _cardHign = 283f;
        /// <summary>
        /// Content y recorded after the last automated scroll; the scroll listener measures user
        /// movement from it.
        /// </summary>
        private float _pos;
        private RectTransform _content;
        /// <summary>
        /// True while a scroll tween runs, so the scroll listener ignores changes caused by the
        /// tween itself.
        /// </summary>
        private bool _isMove;

        public override void OnCreate()
        {
            _intimacy = transform.Find<Text>("Banner/Text_intimacy");
            _intimacyProc = transform.Find<Slider>("Banner/Slider_intimacyProc");
            _intimacyProcText = transform.Find<Text>("Banner/Slider_intimacyProc/Text_intimacyProcText");
            _shopRefreshTime = transform.FindText("Text", true);
            _useFirst = new _SetFunctionEnable(transform.Find("List/UseFirst"));
            _content = transform.Find<RectTransform>("Scroll View/Viewport/Content");
            var go = transform.Find<Transform>("Scroll View");

            _listView = ListView.Create<GoodsItem>(go);

            Instance = this;
            _infos = new List<P_VipShopInfo>();
            VipShopInfo = new VShopInfo();
            // Defaults to 1 when no key exists, so UseFirst starts on; the key is prefixed with
            // the uid, so each account keeps its own setting.
            UseFirst = PlayerPrefs.GetInt(User.Uid + "useFirst", 1) == 1;
            _useFirst.OnEnableClick(() =>
                {
                    PlayerPrefs.SetInt(User.Uid + "useFirst", 1);
                    UseFirst = true;
                    RefreshItems();
                })
                .OnDisableClick(() =>
                {
                    PlayerPrefs.SetInt(User.Uid + "useFirst", 0);
                    UseFirst = false;
                    RefreshItems();
                });
            
            _useFirst.SetDefaultState(UseFirst);

            // Each second the countdown is redrawn while time remains; once it passes, a refetch
            // replaces _refreshTime, with the default needJump of true.
            TimeManager.Instance.TimePassSecond += ts =>
            {
                if(_refreshTime - TimeManager.ServerTimestamp >= 0)
                    _shopRefreshTime.text = Lang.Get("商城下一批货物到达") + "  " + GLobal.TimeFormat((float)(_refreshTime - TimeManager.ServerTimestamp), false, true);
                else
                {
                    GetVipShopInfo();
                }

            };
            // Buff, purchase and push events refetch with needJump false, so the list is rebuilt
            // without scrolling.
            EventCenter.Instance.GetNewBuff.AddListener(() =>
            {
                GetVipShopInfo(false);
            });
            
            _listView.ScrollRect.onValueChanged.AddListener((value) =>
            {
                if (_isMove) return;
                // Closes effects once the content is more than 275 units from _pos (just under one
                // 283-unit row), or when _pos lies outside the content's height.
                if((Mathf.Abs(_pos - _content.localPosition.y) > 275f) || _pos < -1 || _pos > _content.rect.height)
                {
                    EventCenter.Instance.CloseGoodItemEffect.Broadcast();                    
                }

                // Also closes effects when _pos is at the top (within 0.01) and the content has
                // moved more than 10 units, so even a small scroll from the top hides them.
                if (!(Mathf.Abs(_pos) < 0.01) || !(Mathf.Abs(_pos - _content.localPosition.y) > 10)) return;                
                EventCenter.Instance.CloseGoodItemEffect.Broadcast();
            });

            EventCenter.Instance.BuyShopItem.AddListener(() =>
            {
                // Clearing the target means the rebuilt list highlights nothing and Move
                // broadcasts no open event.
                _itemIdForEffect = 0;
                GetVipShopInfo(false);
            });
            EventCenter.Instance.Push.AddListener((opcode, data) =>
            {
                if (opcode == 2030)
                    GetVipShopInfo(false);
            });
        }

        public void OnShow(int itemid)
        {
            // Sets the item to highlight and jump to; 0 means no target, and then Move scrolls to
            // the top.
            _itemIdForEffect = itemid;
            _needJump = true;
            _isMove = false;
            GetVipShopInfo();
        }

        public void RefreshInfo()
        {
            _intimacy.text = Lang.Get("亲密度") + " Lv." + VipShopInfo.shop_level;
            // The exp bar fills toward the next level's requirement, so 150 exp against 300 gives
            // 0.5; if GetExp returns 0, the float division yields Infinity or NaN instead of
            // throwing.
            int needexp = Cfg.Shop.GetExp(VipShopInfo.shop_level + 1);

            _intimacyProcText.text = VipShopInfo.shop_exp + "/" + needexp;
            _intimacyProc.value = (float) VipShopInfo.shop_exp / needexp;
            RefreshItems();
        }

        public void RefreshItems()
        {
            // count is the number of rows placed before the highlighted item, maxcount the number
            // of sell rows added, find marks that the target was met, and all means every gift of
            // this level is already bought.
            var count = 0;
            var maxcount = 0;
            var find = false;
            var all = true;

            _listView.Clear();
            var giftIds = Cfg.VipShop.GetGiftIdsWithLevel(VipShopInfo.shop_level);
            // Any type-1 entry still on sale means the gifts are not all bought.
            foreach (var p_vipInfo in _infos)
            {
                if (p_vipInfo.type == 1)
                {
                    all = false;
                    break;
                }
            }
            // Otherwise every gift id configured for the level must also appear in buy_gift.
            if (all && !string.IsNullOrEmpty(VipShopInfo.buy_gift))
            {
                var tempStop = VipShopInfo.buy_gift.Split(',');
                var temp = new List<int>();
                for(int i = 0; i < tempStop.Length; i++)
                    temp.Add(int.Parse(tempStop[i]));
                
                for (int i = 0; i < giftIds.Count; i++)
                {
                    if (!temp.Contains(giftIds[i]))
                    {
                        all = false;
                        break;
                    }
                }
            }

            // When all are bought, a placeholder row of type -1 with zero counts previews the next
            // level's gift; it adds to count but not to maxcount.
            if (all)
            {
                var nextGift = Cfg.VipShop.GetNextGift(VipShopInfo.shop_level);
                if (nextGift != null)
                {
                    var giftInfo = new P_VipShopInfo
                    {
                        id = nextGift.id,
                        type = -1,
                        reduce_buy = 0,
                        normal_buy = 0,
                        enable_reduce = 0,
                        sell_itemid = nextGift.itemid,
                        sell_count = 0,
                        max_buy = 0
                    };

                    var item1 = _listView.AddItem<GoodsItem>();
                    item1.RefreshItem(giftInfo, false);
                    count++;
                }
            }

            // OrderBy is deferred, so the sort runs again each time ss is enumerated, both in this
            // loop and in the nested group lookup.
            var ss = _infos.OrderBy(a => Cfg.VipShop.GetPlace(a.id));
            
            foreach (var info in ss)
            {
                // Only the first row whose sell_itemid matches the target is highlighted; find is
                // set before the max_buy check, so a skipped match still stops later rows from
                // highlighting.
                var itemstate = info.sell_itemid == _itemIdForEffect && !find;
                if (!find && _itemIdForEffect != 0)
                {
                    if (itemstate) find = true;
                }
                // Rows with max_buy 0 are not listed.
                if (info.max_buy == 0)
                    continue;
                // Types 1, 2, 5 and -1 are always listed, whatever the UseFirst setting.
                if (info.type == 1 || info.type == 2 || info.type == 5 || info.type == -1)
                {
                    var item1 = _listView.AddItem<GoodsItem>();
                    item1.RefreshItem(info, itemstate);
                    maxcount++;
                    if (!itemstate && !find) count++;
                }
                else if (UseFirst)
                {
                    // With UseFirst on, only type-3 rows get through: each shows the first row in
                    // place order whose id is in its configured group, or itself when the group
                    // has no match or no config.
                    if (info.type == 3)
                    {
                        var ids = Cfg.VipShop.GetGroupItemId(info.id);
                        if (ids != null)
                        {
                            bool isAdd = true;
                            foreach (var i in ss)
                            {
                                if (ids.Contains(i.id))
                                {
                                    var item1 = _listView.AddItem<GoodsItem>();
                                    item1.RefreshItem(i, itemstate);
                                    maxcount++;
                                    if (!itemstate && !find) count++;
                                    isAdd = false;
                                    break;
                                }
                            }
                            if (isAdd)
                            {
                                var item1 = _listView.AddItem<GoodsItem>();
                                item1.RefreshItem(info, itemstate);
                                maxcount++;
                                if (!itemstate && !find) count++;
                            }
                        }
                        else
                        {
                            var item1 = _listView.AddItem<GoodsItem>();
                            item1.RefreshItem(info, itemstate);
                            maxcount++;
                            if (!itemstate && !find) count++;
                        }
                    }
                    // With UseFirst on, rows of any other type are skipped here.
                    continue;
                }
                else if(info.type == 4)
                    continue;
                else
                {
                    // With UseFirst off, type 4 is hidden and every remaining type is listed.
                    var item1 = _listView.AddItem<GoodsItem>();
                    item1.RefreshItem(info, itemstate);
                    maxcount++;
                    if (!itemstate && !find) count++;
                }
            }
            StartCoroutine(Move(count, maxcount));
        }

        /// <summary>
        /// Waits 0.1 s, then scrolls only if _needJump is set. An index below 6 or above count goes
        /// to the top; otherwise rows hold three cards, so index 10 gives ceil(10/3) = 4 and a y of
        /// (4 - 2) * 283 = 566. Either way, once the tween completes, _pos is set and highlight
        /// effects are opened if there is a target.
        /// </summary>
        private IEnumerator Move(int index, int count)
        {
            yield return new _WaitForSeconds(0.1f);
            if (_needJump)
            {
                // With no target, the index is forced to 0 so the first branch scrolls to the top.
                if (_itemIdForEffect == 0)
                {
                    index = 0;
                    count = 0;
                }

                if (index < 6 || index > count)
                {
                    _isMove = true;
                    _content.DOLocalMoveY(0, 0.05f).OnComplete(() =>
                    {
                        _pos = 0;
                        _isMove = false;
                        if (_itemIdForEffect > 0)
                            EventCenter.Instance.OpenGoodItemEvent.Broadcast();
                    });
                }
                else
                {
                    _isMove = true;
                    var cardNumber = Mathf.CeilToInt(index / 3f);
                    _content.DOLocalMoveY((cardNumber - 2) * _cardHign, 0.05f).OnComplete(() =>
                    {
                        _pos = _content.localPosition.y;
                        _isMove = false;
                        if (_itemIdForEffect > 0)
                            EventCenter.Instance.OpenGoodItemEvent.Broadcast();
                    });
                }
            }
        }

        public override void OnClose()
        {
            // Closes any open item effects so they do not stay visible after the tab closes.
            EventCenter.Instance.CloseGoodItemEffect.Broadcast();
        }

        public void GetVipShopInfo(bool needJump = true)
        {
            // Stored before the refresh, because Move reads _needJump only after the callback has
            // rebuilt the list.
            _needJump = needJump;
            Uinfo.Instance.VipShop.Refresh(() =>
            {
                _infos = Uinfo.Instance.VipShop.GetSellInfo();
                VipShopInfo = Uinfo.Instance.VipShop.GetShopInfo();
                _refreshTime = Uinfo.Instance.VipShop.GetShopInfo().refresh_ts;
                // Drawn here at once, so the label is correct without waiting for the next tick.
                _shopRefreshTime.text = Lang.Get("商城下一批货物到达") + "  " + GLobal.TimeFormat((float)(_refreshTime -  TimeManager.ServerTimestamp), false, true);
                RefreshInfo();
            });
        }
    }
