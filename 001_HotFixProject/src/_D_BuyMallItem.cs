/*
 * A popup that shows one VIP shop entry and lets the player buy it. OnShow must be called first:
 * it stores the server entry, resets the quantity and purchase flag, looks up the config row, and
 * SetMain picks a panel. Gift bundles (type -1, 1 or 5) fill Main_01 through InitMain1. Every
 * other type fills Main_02 through InitMain2, where InitButton wires the quantity buttons and
 * SetButton recomputes the price and rebinds the buy button each time the quantity changes.
 * Purchase callbacks set _buyItem, and OnClose reads that flag to decide whether to broadcast the
 * purchase event.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class _D_BuyMallItem : Dialog {
    public override bool IsFullScreen() {
        return false;
    }

    protected override void OnCreate() {
        // Empties any gift rows left in the list view so a reused dialog starts with no stale
        // entries.
        _list.Clear();
    }

    /// <summary>
    /// Resolves widgets by hierarchy path, so these strings must match the prefab. Main_01 holds
    /// the gift-bundle widgets and Main_02 the item widgets.
    /// </summary>
    protected override void InitRef() {
        _main1 = transform.Find<Transform>("Main_01").gameObject;
        _main2 = transform.Find<Transform>("Main_02").gameObject;

        _main1TextTitle = transform.FindText("Main_01/Text_Title");
        _main1TextPriceWithDis = transform.FindText("Main_01/Button_Buy/TextPriceWithDis");
        _main1BtnRmbBuy = transform.FindButton("Main_01/Button_Buy");
        _main1BtnKrBuy = transform.FindButton("Main_01/Button");
        _main1Kr = transform.FindText("Main_01/Button/TextKr");
        _main1KrDis = transform.FindText("Main_01/Button/TextKrDis");
        _main1Dis = transform.Find<Image>("Main_01/ImageIcon").gameObject;
        _main1DisCount = transform.Find<Text>("Main_01/ImageIcon/Text");

        _main2Title = transform.FindText("Main_02/Text_Title");
        _main2Count = transform.Find<Text>("Main_02/IconInf/Text_Count");
        _main2Icon = transform.Find<Image>("Main_02/IconInf/Icon/Image");
        _main2Desc = transform.FindText("Main_02/IconInf/TextDesc");
        _main2Reduce10 = transform.FindButton("Main_02/ButtonNub/ButtonR10");
        _main2Add10 = transform.FindButton("Main_02/ButtonNub/ButtonA10");
        _main2Reduce1 = transform.FindButton("Main_02/ButtonNub/ButtonR1");
        _main2Add1 = transform.FindButton("Main_02/ButtonNub/ButtonA1");
        _main2TUseCount = transform.FindText("Main_02/ButtonNub/TextUseCount");
        _buttonCry = transform.FindButton("Main_02/Button_01");
        _buttonKr = transform.FindButton("Main_02/Button_02");
        _buttonFree = transform.FindButton("Main_02/Button_03");
        _main2Cry = transform.FindText("Main_02/Button_01/TextCry");
        _main2Price = transform.FindText("Main_02/Button_02/TextPrice");
        _main2NewText = transform.FindText("Main_02/Button_02/TextNew");
        _main2PriceWithDis = transform.FindText("Main_02/Button_02/TextPriceWithDis");

        _btnNum = transform.Find<Transform>("Main_02/ButtonNub").gameObject;
        _mask = transform.Find<Image>("Main_02/Button_02/Mask");
        _imageKr = transform.Find<Image>("Main_02/Button_02/ImageKr");
        _imageItem = transform.Find<Image>("Main_02/Button_01/Image");

        _txtLevel = transform.Find<Text>("Main_01/TextBuyLevel");
        Transform t = transform.Find<Transform>("Main_01/Scroll View");
        // List of _GiftItem rows under the Main_01 scroll view; InitMain1 clears and refills it on
        // every show.
        _list = ListView.Create<_GiftItem>(t);
    }

    /// <summary>
    /// Channels are divided by 255 because Color takes 0..1 floats, and alpha defaults to 1. _blue
    /// colours the crystal price and _yellow the gold prices.
    /// </summary>
    readonly Color _blue = new Color(135 / 255f, 231 / 255f, 255 / 255f);
    readonly Color _yellow = new Color(255 / 255f, 204 / 255f, 0);
    /// <summary>
    /// Item ids that SetButton hands to HandleBuffItem in types 3 and 4, which replaces the
    /// quantity controls with a one-day activate/renew label.
    /// </summary>
    readonly int[] _buffItem = { 13004, 13005, 13006 };
    ListView _list;
    /// <summary>
    /// 礼包类
    /// </summary>
    [Tooltip("礼包类")]
    GameObject _main1;
    /// <summary>
    /// 道具资源类
    /// </summary>
    [Tooltip("道具资源类")]
    GameObject _main2;
    #region 礼包
    Text _main1TextTitle;
    Text _main1TextPriceWithDis;
    Button _main1BtnRmbBuy;
    Button _main1BtnKrBuy;
    Text _main1Kr;
    Text _main1KrDis;
    GameObject _main1Dis;
    Text _main1DisCount;
    #endregion
    #region 道具
    Text _main2Title;
    Text _main2Count;
    Image _main2Icon;
    Text _main2Desc;
    GameObject _btnNum;
    Button _main2Reduce10;
    Button _main2Add10;
    Button _main2Reduce1;
    Button _main2Add1;
    Text _main2TUseCount;
    Button _buttonCry;
    Button _buttonKr;
    Button _buttonFree;
    Text _txtLevel;
    #endregion
    Text _main2Cry;
    Text _main2Price;
    Text _main2NewText;
    Text _main2PriceWithDis;
    Image _mask;
    Image _imageKr;
    Image _imageItem;

    /// <summary>
    /// Server state of the shown entry; its id keys _data and its type selects the panel and button
    /// logic.
    /// </summary>
    P_VipShopInfo _info;
    /// <summary>
    /// Quantity chosen in the item panel. The quantity buttons keep it at 1 or more, except in type
    /// 4 where it is capped at the bag count, which can be 0.
    /// </summary>
    int _useCount;
    cfg_vip_shop _data;

    /// <summary>
    /// Set only inside purchase success callbacks and reset by OnShow; OnClose broadcasts only when
    /// it is true.
    /// </summary>
    bool _buyItem = false;
    public void OnShow(P_VipShopInfo info) {
        _info = info;
        _useCount = 1;
        _buyItem = false;
        _data = Cfg.VipShop.GetData(_info.id);

        SetMain(info.type);
    }

    /// <summary>
    /// The default of -1 falls into the gift-bundle case, as do types 1 and 5; any other value
    /// shows the item panel.
    /// </summary>
    void SetMain(int type = -1) {
        switch (type) {
            case -1:
            case 1:
            case 5:
                _main1.SetActive(true);
                _main2.SetActive(false);
                InitMain1();
                break;
            default:
                _main1.SetActive(false);
                _main2.SetActive(true);
                InitMain2();
                break;
        }
    }

    /// <summary>
    /// Handles three gift variants. Type 1 is bought with discounted gold, type 5 with real money,
    /// and any other type is locked behind an intimacy level. SetListener replaces earlier
    /// handlers, so repeated shows do not stack clicks.
    /// </summary>
    public void InitMain1() {
        _main1TextTitle.text = _data.name;
        if (_info.type == 1) {
            _main1Dis.SetActive(false);
            _main1BtnRmbBuy.gameObject.SetActive(false);
            _main1BtnKrBuy.gameObject.SetActive(true);

            _txtLevel.gameObject.SetActive(false);
            _main1Kr.text = _data.max_gold.ToString();
            _main1KrDis.text = _data.reduce_buy_gold.ToString();

            _main1BtnKrBuy.SetListener(() => {
                // Charges the discounted reduce_buy_gold, not max_gold. The buy request with
                // quantity 1 is sent only when the gold check passes.
                ItemGold priceItem = new ItemGold(_data.reduce_buy_gold);
                if (priceItem.CheckWithFalseHandle()) {
                    Uinfo.Instance.VipShop.BuyItem(_info.id, 1,
                        () => {
                            _buyItem = true;
                            Close();
                        });
                }
            });
        } else if (_info.type == 5) {
            _main1Dis.SetActive(true);
            _main1BtnRmbBuy.gameObject.SetActive(true);
            _main1BtnKrBuy.gameObject.SetActive(false);

            _txtLevel.gameObject.SetActive(false);
            // The payment config id is the shop id plus 20000; the RPC below subtracts 20000 again
            // to send the shop id back to the server.
            cfg_payment item = Cfg.Payment.GetData(_data.id + 20000);
            P_Pay data = new P_Pay {
                _id = item.id,
                _name = item.name,
                _price = item.GetPrice(),
                _desc = item.desc,
                _symbol = PayConfig.GetSymbol()
            };
            // Integer percentage off max_gold, truncated. For example, max 100 and reduced 70 give
            // 30, shown as "-30%". A max_gold of 0 would throw DivideByZeroException.
            int discountPercent = (_data.max_gold - _data.reduce_buy_gold) * 100 / _data.max_gold;
            _main1DisCount.text = Lang.Get("特惠") + "-" + discountPercent + "%";

            _main1TextPriceWithDis.text = string.Format(data._symbol + " " + data._price);
            _main1BtnRmbBuy.SetListener(() => {
                // The local platform has no payment backend, so it shows an alert and never sends
                // the RPC.
                if (PlatformSdk.GetInstance().getPlatformName() == "local") {
                    Alert.YesNo("local平台无法购买");
                    return;
                }
                IPlatform platform = PlatformSdk.GetInstance();
                // Sends the platform name, the price times 100 and the shop id. The server replies
                // with an order id, which is wrapped into pay data for the platform SDK. The
                // dialog is marked bought and closed once DoPay has been called.
                Rpc.SendWithTouchBlocking<string>("buyVipShopRMBGift",
                    Json.ToJsonString(platform.getPlatformName(),
                        data._price * 100,
                        data._id - 20000),
                    delegate (string orderId) {
                        var sendData = SdkHelper.CreatePayData(orderId, data._id.ToString(), data.GetName(), data.GetPrice());
                        platform.DoPay(sendData);
                        _buyItem = true;
                        Close();
                    });
            });

        } else {
            _main1Dis.SetActive(false);

            _txtLevel.gameObject.SetActive(true);
            _main1BtnKrBuy.gameObject.SetActive(false);
            _main1BtnRmbBuy.gameObject.SetActive(false);
            int intim = Cfg.VipShop.GetIntimacy(_info.id);
            // Experience still missing for the required intimacy level. For example, a level
            // needing 500 with 300 owned gives 200, and the text asks for 200 × 10 = 2000
            // crystals.
            int needExp = Cfg.Shop.GetExp(intim) - Uinfo.Instance.VipShop.GetShopInfo().shop_exp; 
            _txtLevel.text = string.Format(Lang.Get("亲密度{0}级可购买该礼包"), intim) +
                "\n" +string.Format(Lang.Get("充值{0}氪晶可立刻提升亲密度到{1}级"), needExp*10, intim);
        }

        // Each comma-separated token of gift_contents becomes one row. An empty string still
        // yields one row with an empty token, because Split returns a single element.
        _list.Clear();
        {
            string[] arr = _data.gift_contents.Split(',');
            foreach (var one in arr) {
                _GiftItem item = _list.AddItem<_GiftItem>();
                item.Refresh(one);
            }
        }
    }

    /// <summary>
    /// Fills the item panel: title, icon, quantity text and description with discount hints. It
    /// then lets InitButton decide the buttons, and type 3 gets an initial price for one unit.
    /// </summary>
    public void InitMain2() {
        IItemForShow item = ItemHelper.CreateItemForShow(_data.itemid, _data.count, -1);

        _main2Title.text = _data.name;
        // Type 2 sells a fixed bundle, so its display quantity is sell_count; every other type
        // starts at 1.
        _useCount = _info.type == 2 ? _info.sell_count : 1;
        _main2Count.text = item.GetName() + "x" + _useCount;
        _main2TUseCount.text = "1";
        // For resource items, the quantity text shows the resource total from DataItem, rounded,
        // instead of _useCount.
        if (DataItem.IsRes(_data.itemid)) {
            float total = DataItem.GetResTotal(DataItem.GetResType(_data.itemid));
            _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Mathf.RoundToInt(total);
        }
        _main2Icon.sprite = item.GetIcon();
        _main2Desc.text = _data.desc;

        // Remaining discounted purchases are max_buy - reduce_buy. For example, 5 and 2 leave 3,
        // which the green line shows along with the discounted price.
        if (_info.enable_reduce == 1 && _info.max_buy - _info.reduce_buy > 0) {
            _main2Desc.text += string.Format("\n" + Lang.Get("<Color=#00ff00ff>还可{0}氪晶购买{1}次</Color>"),
                _data.reduce_buy_gold, _info.max_buy - _info.reduce_buy);
        } else {
            if (_info.enable_reduce == 0 && Cfg.VipShop.IsDiscount(_info.id, _MallShopTab.Instance.VipShopInfo.shop_level)) {
                _main2Desc.text += string.Format("\n" + Lang.Get("<Color=#00ff00ff>提升亲密度享受更多打折次数</Color>"));
            }
        }

        InitButton();

        if (_info.type == 3) {
            SetButton(_info.type, 1);
        }
    }

    /// <summary>
    /// Type 2 hides the quantity row and is priced once with max_buy. Type 3 has no upper bound on
    /// quantity. Type 4 is capped by how many of the paying item the bag holds.
    /// </summary>
    void InitButton() {
        _btnNum.SetActive(_info.type != 2);
        if (_info.type == 2) {
            SetButton(_info.type, _info.max_buy);
            return;
        }

        if (_info.type == 3) {
            _main2Add1.SetListener(() => {
                // Type 3 adding has no ceiling; only the price computed in SetButton grows.
                _useCount++;
                _main2TUseCount.text = _useCount.ToString();
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _useCount;
                SetButton(_info.type, _useCount);
            });
            _main2Add10.SetListener(() => {
                _useCount += 10;
                _main2TUseCount.text = _useCount.ToString();
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _useCount;
                SetButton(_info.type, _useCount);
            });
            _main2Reduce1.SetListener(() => {
                _useCount -= 1;
                // Clamps at 1. For example, 5 - 10 = -5 becomes 1.
                if (_useCount <= 0) {
                    _useCount = 1;
                }
                _main2TUseCount.text = _useCount.ToString();
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _useCount;
                SetButton(_info.type, _useCount);
            });
            _main2Reduce10.SetListener(() => {
                _useCount -= 10;
                if (_useCount <= 0) {
                    _useCount = 1;
                }
                _main2TUseCount.text = _useCount.ToString();
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _useCount;
                SetButton(_info.type, _useCount);
            });
            return;
        }

        if (_info.type == 4) {
            // Bag count of the item this entry is paid with, looked up when the buttons are wired
            // and not refreshed afterwards.
            int have = (int)Uinfo.Instance.Bag.GetItemCount(Cfg.VipShop.GetBuyItemId(_info.id));
            // With nothing in the bag the price is not shown yet. Pressing +1 then sets _useCount
            // to 0 through the cap, and the buy button answers with the invalid-count alert.
            if (have > 0) {
                SetButton(_info.type, 1);
            }
            _main2Add1.SetListener(() => {
                _useCount++;
                // Caps at the bag count. For example, have 7 and count 5 plus 10 gives 15, capped
                // to 7.
                if (_useCount >= have)
                    _useCount = have;
                _main2TUseCount.text = _useCount.ToString();
                SetButton(_info.type, _useCount);
            });

            _main2Add10.SetListener(() => {
                _useCount += 10;
                if (_useCount >= have)
                    _useCount = have;
                _main2TUseCount.text = _useCount.ToString();
                SetButton(_info.type, _useCount);
            });
            _main2Reduce1.SetListener(() => {
                _useCount -= 1;
                if (_useCount <= 0) {
                    _useCount = 1;
                }
                _main2TUseCount.text = _useCount.ToString();
                SetButton(_info.type, _useCount);
            });
            _main2Reduce10.SetListener(() => {
                _useCount -= 10;
                if (_useCount <= 0) {
                    _useCount = 1;
                }
                _main2TUseCount.text = _useCount.ToString();
                SetButton(_info.type, _useCount);
            });
        }
    }

    /// <summary>
    /// Configures the buy buttons for one type and count. Each listener captures count (and price)
    /// at call time, so every quantity change must call this again to rebind the handlers.
    /// </summary>
    private void SetButton(int type, int count) {
        if (type == 2) {
            int needCrystal = Cfg.VipShop.NeedCrystal(_info.id);
            // A crystal requirement of 0 or -1 shows the free button instead of a priced one.
            if (needCrystal == 0 || needCrystal == -1) {
                _buttonCry.gameObject.SetActive(false);
                _buttonKr.gameObject.SetActive(false);
                _buttonFree.gameObject.SetActive(true);
                _buttonFree.SetListener(() => {
                    if (count <= 0) {
                        Alert.Ok(Lang.Get("数量不正确！"));
                        return;
                    }
                    Uinfo.Instance.VipShop.BuyItem(_info.id, count, () => {
                        _buyItem = true;
                        Close();
                    });

                });
            } else {
                _buttonKr.gameObject.SetActive(false);
                _buttonFree.gameObject.SetActive(false);
                _buttonCry.gameObject.SetActive(true);

                // The crystal cost is reduce_buy_gold × sell_count, independent of count. For
                // example, 20 × 5 = 100.
                int num = _data.reduce_buy_gold * _info.sell_count;
                _imageItem.sprite = Cfg.Item.GetItemIcon3(2);
                _main2Cry.text = GLobal.NumFormat(num);
                _main2Cry.color = _blue;
                _buttonCry.SetListener(() => {
                    if (count <= 0) {
                        Alert.Ok(Lang.Get("数量不正确！"));
                        return;
                    }
                    if (Uinfo.Instance.Res.Info.num_crystal >= num) {
                        Uinfo.Instance.VipShop.BuyItem(_info.id, count, () => {
                            _buyItem = true;
                        });
                    } else {
                        DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal);
                    }
                    // Close runs right after either the buy request or the jump dialog, without
                    // waiting for the purchase callback.
                    Close();
                });
            }
        }

        if (type == 3) {
            int price = 0;
            _buttonCry.gameObject.SetActive(false);
            _buttonFree.gameObject.SetActive(false);
            _buttonKr.gameObject.SetActive(true);
            _main2NewText.gameObject.SetActive(false);
            _btnNum.SetActive(true);
            if (DataItem.IsRes(_data.itemid)) {
                float total = DataItem.GetResTotal(DataItem.GetResType(_data.itemid));
                // Resource quantity is the rounded resource total times the chosen count.
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Mathf.RoundToInt(total) * count;
            }
            if (_info.sell_itemid == 18) {
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _data.count * count;
            }
            if (_info.sell_itemid == 301) {
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Uinfo.Instance.Soldier.Get1hourCount() * count;
            }
            // Discount branch: reduce_buy discounted purchases are already used out of max_buy.
            if (_info.enable_reduce == 1) {
                _mask.gameObject.SetActive(true);
                _imageKr.gameObject.SetActive(true);
                _main2Price.gameObject.SetActive(true);
                int reduce = _info.reduce_buy;
                int needReduce = _info.max_buy - reduce;
                if (needReduce > 0) {
                    // Each discounted unit costs reduce_buy_gold. Units beyond them cost
                    // reduce_buy_gold + gold_inc × k, so the increase grows by gold_inc per unit
                    // until it reaches max_gold - reduce_buy_gold.
                    price = _data.reduce_buy_gold * count;
                    _main2Price.text = (_data.max_gold * count).ToString();
                    if (count <= needReduce) {
                        _main2PriceWithDis.text = (_data.reduce_buy_gold * count).ToString();
                    } else {
                        int normalCount = count - needReduce;
                        // Number of gold_inc steps from the reduced price up to max_gold; a
                        // gold_inc of 0 would throw. Example: max 100, reduced 60, inc 10, 2
                        // discounted left, count 8. Then tp is 4 and normalBuy is 2, so price =
                        // 480 + (10+20+30+40) + 2 × 40 = 660.
                        int tp = (_data.max_gold - _data.reduce_buy_gold) / _data.gold_inc;
                        int normalBuy = normalCount - tp;
                        //根据折扣数从新计算钱,按氪晶为一元{a1,a2,a3,a4,a5},a1=reduce;an=a(n-1)+inc
                        if (normalBuy > 0) {
                            for (int j = 0; j < tp; j++)
                                price += _data.gold_inc * (j + 1);
                            price += normalBuy * (_data.max_gold - _data.reduce_buy_gold);
                        } else {
                            for (int j = 0; j < normalCount; j++)
                                price += _data.gold_inc * (j + 1);
                        }

                        _main2PriceWithDis.text = price.ToString();
                    }
                    _main2Price.color = _yellow;
                    _main2PriceWithDis.color = _yellow;
                } else {
                    price = 0;
                    // No discounted buys are left, and normal_buy escalated purchases are already
                    // made. tp counts the steps still below max_gold. Example: max 100, reduced
                    // 60, inc 10, normal_buy 1 gives tp 3. Count 5 then costs 80 + 90 + 100 + 2 ×
                    // 100 = 470.
                    int tp = (_data.max_gold - _data.reduce_buy_gold) / _data.gold_inc - _info.normal_buy;

                    int normalCount = count - tp;
                    if (normalCount > 0) {
                        for (int j = 0; j < tp; j++)
                            price += _data.reduce_buy_gold + (_data.gold_inc * _info.normal_buy) + _data.gold_inc * (j + 1);
                        price += normalCount * _data.max_gold;
                    } else {
                        for (int j = 0; j < count; j++) {
                            price += _data.reduce_buy_gold + (_data.gold_inc * _info.normal_buy) + _data.gold_inc * (j + 1);
                        }
                    }
                    // Forces 0 because a negative tp makes normalCount positive even for a zero
                    // count, which would otherwise add max_gold charges.
                    if (count == 0) {
                        price = 0;
                    }
                    _main2Price.text = (_data.max_gold * count).ToString();
                    _main2Price.color = _yellow;
                    _main2PriceWithDis.text = price.ToString();
                }
            } else {
                // Without a discount every unit costs max_gold; for example, 3 × 50 = 150.
                price = _data.max_gold * count;

                _mask.gameObject.SetActive(false);
                _imageKr.gameObject.SetActive(false);
                _main2Price.gameObject.SetActive(false);
                _main2PriceWithDis.text = price.ToString();
                _main2PriceWithDis.color = _yellow;

                foreach (var one in _buffItem) {
                    if (one == _data.itemid) {
                        HandleBuffItem(_data.itemid);
                    }
                }
            }
            // The gold check uses the captured price. Close runs whether or not the check passes,
            // and before the buy callback returns.
            _buttonKr.SetListener(() => {
                if (count <= 0) {
                    Alert.Ok(Lang.Get("数量不正确！"));
                    return;
                }
                var itemGold = new ItemGold(price);
                if (itemGold.CheckWithFalseHandle()) {
                    Uinfo.Instance.VipShop.BuyItem(_info.id, count, () => {
                        _buyItem = true;
                    });
                }
                Close();
            });
        }

        if (type == 4) {
            _buttonCry.gameObject.SetActive(true);
            _buttonKr.gameObject.SetActive(false);
            _buttonFree.gameObject.SetActive(false);
            _main2NewText.gameObject.SetActive(false);
            // Type 4 pays with an item; one unit of it is charged per unit bought, so the shown
            // cost equals count.
            int moneyType = Cfg.VipShop.GetBuyItemId(_info.id);
            _imageItem.sprite = Cfg.Item.GetItemIcon3(moneyType);
            _main2Cry.text = count.ToString();

            foreach (var one in _buffItem) {
                if (one == _data.itemid) {
                    HandleBuffItem(_data.itemid);
                }
            }

            if (DataItem.IsRes(_data.itemid)) {
                IItemForShow resDetailItem = ItemHelper.CreateItemForShow(_data.itemid, _data.count, -1);
                int num0 = Mathf.FloorToInt(DataItem.GetResTotal(DataItem.GetResType(_data.itemid)));
                _main2Count.text = resDetailItem.GetName() + "x" + num0;
            }

            // Resource quantity is the rounded resource total times the chosen count.
            if (DataItem.IsRes(_data.itemid)) {
                float total = DataItem.GetResTotal(DataItem.GetResType(_data.itemid));
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Mathf.RoundToInt(total) * count;
            }
            if (_info.sell_itemid == 18) {
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _data.count * count;
            }
            if (_info.sell_itemid == 301) {
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Uinfo.Instance.Soldier.Get1hourCount() * count;
            }
            _buttonCry.SetListener(() => {
                if (count <= 0) {
                    Alert.Ok(Lang.Get("数量不正确！"));
                    return;
                }
                // Here the dialog closes only inside the success callback, unlike types 2 and 3.
                Uinfo.Instance.VipShop.BuyItem(_info.id, count, () => {
                    _buyItem = true;
                    Close();
                });
            });
        }
    }
    /// <summary>
    /// 不打折/不需要添加数量
    /// </summary>
    public void HandleBuffItem(int itemid) {
        _btnNum.SetActive(false);
        _main2NewText.gameObject.SetActive(true);
        int time = 0;
        if (itemid == 13005 || itemid == 13006) {
            time = main.GetModule<ServerBuffInfo>().GetBuffInfo(1002).end_ts;
        } else if (itemid == 13004) {
            time = main.GetModule<ServerBuffInfo>().GetBuffInfo(1001).end_ts;
        }

        if (time > 0) {
            _main2NewText.text = string.Format(Lang.Get("续费一天"));
        } else {
            _main2NewText.text = Lang.Get("激活一天");
        }
    }

    protected override void OnClose() {
        // Only purchases whose success callback ran before closing trigger the BuyShopItem
        // broadcast.
        if (_buyItem) {
            EventCenter.Instance.BuyShopItem.Broadcast();
        }
    }
}
