/*
 * Draws one card of a shop list and opens the purchase dialog when the card is clicked. OnCreate
 * runs once per card: it caches child widgets, loads the crystal sprite and subscribes to the
 * global open and close effect events. RefreshItem then binds a P_VipShopInfo, loads its config
 * row into data, and sends the shop type to one of the Init methods. Each Init method switches the
 * same shared blocks on and off and writes their texts: the R01 original-price row, the R02
 * payment row, the mask, and the discount and special badges. A block that a branch does not touch
 * keeps the state from the previous refresh. Buff items also replace the count with a
 * remaining-time label through HandleBuffItem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class GoodsItem : ListItem {
    /// <summary>
    /// 独有的只显示一次的资源生产时间加速buff ids
    /// </summary>
    private readonly int[] _buffItem = new int[]{
        13004,
        13005,
        13006,
    };
    #region UI
    GameObject _imgGift;    // 礼包
    GameObject _imgItem;    // 道具
    GameObject _imgFree;    // 免费

    Text _itemTitle;                // 标题名称

    Image _itemIcon;        // 图标
    Image _itemIconQua;     // 品质

    GameObject _isDiscount; // 显示折扣
    Text _textDiscount;     // 折扣比例

    GameObject _isTehui;    // 特惠

    Text _textCount;        // 资源数量

    // 折扣
    GameObject _mask;               // 遮罩
    GameObject _r1GameObjectTextKr;    // 原价块
    GameObject _r1GameObjectTextMoney;    // 原价块
    Text _r1TextKr;                 // 非折扣原价
    Text _r1TextMoney;                 // 非折扣原价

    // 实际费用
    GameObject _r2GameObjectTextKr;     // 需要花费的块
    GameObject _r2GameObjectTextMoney;     // 需要花费的块
    GameObject _r2GameObjectTextFree;     // 需要花费的块
    Image _r2ImageKr;     // 需要花费的块
    Text _r2TextKr;
    Text _r2TextMoney;

    Button _openDetails;  
    /// <summary>
    /// Types 2 and the gift and item cards set one of these price text colors. InitFree2 sets none,
    /// so it keeps the color from the card's last refresh.
    /// </summary>
    private readonly Color _blue = new Color(135 / 255f, 231 / 255f, 255 / 255f);
    private readonly Color _yellow = new Color(255 / 255f, 204 / 255f, 000 / 255f);

    GameObject _imgCry;
    GameObject _imgKr;

    #endregion

    P_VipShopInfo _info;
    cfg_vip_shop data;

    /// <summary>
    /// Loaded once per card in OnCreate. It is reused as the price icon whenever a branch shows the
    /// crystal payment block with the _kr image.
    /// </summary>
    Sprite _kr;//晶体图片

    #region Dynamic Events

    // 此道具的标志特效
    GameObject _effect;

    /// <summary>
    /// Written by each RefreshItem. The open-effect listener shows the effect only when the goods
    /// bound last asked for it.
    /// </summary>
    bool _needEffect;
    #endregion

    #region 生命周期

    public override void OnCreate ()
    {
        _imgGift = transform.Find("Content/ImageGift").gameObject;
        _imgItem = transform.Find("Content/ImageItem").gameObject;
        _imgFree = transform.Find("Content/ImageFree").gameObject;

        _itemTitle = transform.FindText("Content/Text_Title");

        _itemIcon = transform.Find<Image>("Content/Icon/Image");
        _itemIconQua = transform.Find<Image>("Content/Icon/ImageQua");

        _isDiscount = transform.Find("Content/ImageDis").gameObject;
        _textDiscount = transform.FindText("Content/ImageDis/Text");

        _isTehui = transform.Find<Transform>("Content/ImageTehui").gameObject;

        _textCount = transform.FindText("Content/TextCount");

        _mask = transform.Find<Transform>("Content/R01/Mask").gameObject;
        _r1GameObjectTextKr = transform.Find<Transform>("Content/R01/TextKr").gameObject;
        _r1GameObjectTextMoney = transform.Find<Transform>("Content/R01/TextMoney").gameObject;
        _r1TextKr = transform.FindText("Content/R01/TextKr/Text_01");
        _r1TextMoney = transform.FindText("Content/R01/TextMoney");

        _r2GameObjectTextKr = transform.Find<Transform>("Content/R02/TextKr").gameObject;
        _r2GameObjectTextMoney = transform.Find<Transform>("Content/R02/TextMoney").gameObject;
        _r2GameObjectTextFree = transform.Find<Transform>("Content/R02/TextFree").gameObject;
        _r2ImageKr = transform.Find<Image>("Content/R02/TextKr/Image_01");
        _r2TextKr = transform.FindText("Content/R02/TextKr/Text_01");
        _r2TextMoney = transform.FindText("Content/R02/TextMoney");

        _openDetails = transform.FindButton("Content");

        _imgKr = transform.Find("Content/R02/TextKr/Image_01").gameObject;
        _imgCry = transform.Find("Content/R02/TextKr/Image_02").gameObject;

        _kr = AssetBundleLoader.Load<Sprite>("Icon/icon_192");
        //特效
        _effect = transform.Find("PFB_Dynamic_box").gameObject;
       
        // These listeners are added on every OnCreate. ListView destroys cards without telling
        // them, so a destroyed card removes its own listeners on the next event.
        System.Action closeEffect = null, openEffect = null;
        // Hides this card's effect whenever the close event fires, whatever _needEffect holds. The
        // delegate is declared null above so that the lambda can refer to itself when it
        // unsubscribes.
        closeEffect = ()=>
        {
            if (gameObject == null)
            {
                EventCenter.Instance.CloseGoodItemEffect.RemoveListener(closeEffect);
                return;
            }
            _effect.SetActive(false);
        };
        EventCenter.Instance.CloseGoodItemEffect.AddListener(closeEffect);
        // Acts only for cards whose last RefreshItem passed needEffect as true. Other cards ignore
        // the event.
        openEffect = () =>
        {
            if (gameObject == null)
            {
                EventCenter.Instance.OpenGoodItemEvent.RemoveListener(openEffect);
                return;
            }
            if (_needEffect)
            {
                _effect.SetActive(true);
            }
      
        };
        EventCenter.Instance.OpenGoodItemEvent.AddListener(openEffect);
    }
    #endregion

    #region 渲染
    /// <summary>
    /// 刷新道具 包含数据赋值与响应事件
    /// </summary>
    /// <param name="info"></param>
    /// <param name="needEffect"></param>
    public void RefreshItem( P_VipShopInfo info, bool needEffect = false)
    {
        _info = info;
        // InitItem, InitFree and InitFree2 read this row for itemid and count, so it must be
        // loaded before SetType.
        data = Cfg.VipShop.GetData(info.id);
        _needEffect = needEffect;

        // Hidden on every rebind, so a card bound to different goods does not keep the previous
        // effect. The effect can come back only through the open event.
        _effect.SetActive(false);

        _textCount.gameObject.SetActive(true);
        _itemTitle.text = Lang.Get(data.name);

        _itemIcon.sprite = Cfg.Item.GetItemIcon(data.itemid);
        _itemIconQua.sprite = Cfg.Item.GetItemQuaIcon(Cfg.Item.GetItemQua(data.itemid));

        SetType(_info.type);
        // The handler reads the _info field at click time, so it opens the dialog for whatever
        // goods the card was refreshed with last. It hides the effect before showing the dialog.
        _openDetails.onClick.SetListener (() => {
            _effect.SetActive(false);
            DialogManager.Show<_D_BuyMallItem>().OnShow(_info);
        });
    }
    
    /// <summary>
    /// 根据类型切换道具渲染
    /// </summary>
    /// <param name="type"></param>
    public void SetType(int type)
    {
        // Types -1, 1 and 5 use the gift frame, types 2 and 4 the free frame, and type 3 the item
        // frame. Any other type changes nothing, so the card stays as the previous refresh drew
        // it.
        switch (type)
        {
            case -1:
                _imgGift.SetActive(true);
                _imgItem.SetActive(false);
                _imgFree.SetActive(false);
                InitGift(-1);
                break;
            case 1:
                _imgGift.SetActive(true);
                _imgItem.SetActive(false);
                _imgFree.SetActive(false);
                InitGift(1);
                break;
            case 2:
                _imgGift.SetActive(false);
                _imgItem.SetActive(false);
                _imgFree.SetActive(true);

                InitFree();
                break;
            case 3:
                _imgGift.SetActive(false);
                _imgItem.SetActive(true);
                _imgFree.SetActive(false);

                InitItem();
                break;
            case 4:
                _imgGift.SetActive(false);
                _imgItem.SetActive(false);
                _imgFree.SetActive(true);

                InitFree2();
                break;
            case 5:
                _imgGift.SetActive(true);
                _imgItem.SetActive(false);
                _imgFree.SetActive(false);
                InitGift(5);

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 礼包商品
    /// </summary>
    private void InitGift(int type)
    {
        // Every gift type hides the discount badge, shows the special badge and uses yellow price
        // text. The type then decides which price rows are shown.
        _isDiscount.SetActive(false);
        _isTehui.SetActive(true);
        _r2TextKr.color = _yellow;

        cfg_vip_shop data = Cfg.VipShop.GetData(_info.id);

        _textCount.text = "";

        // Type -1 puts a level requirement from GetIntimacy in the R01 money row and charges
        // reduce_buy_gold in the R02 row with the _kr icon.
        if (type == -1)
        {
            _mask.SetActive(false);
            _r1GameObjectTextKr.SetActive(false);                                                           // 原价 （无折扣）

            _r1GameObjectTextMoney.SetActive(true);                                                         // 军备 需要  军备亲密度

            _r2GameObjectTextKr.SetActive(true);                                                            // 扣除晶体
            _r2GameObjectTextMoney.SetActive(false);                                                        // 真实付款金额
            _r2GameObjectTextFree.SetActive(false);                                                         // 免费
            _imgCry.SetActive(false);
            _imgKr.SetActive(true);


            _r1TextMoney.text = string.Format(Lang.Get("亲密度{0}级"), Cfg.VipShop.GetIntimacy(_info.id));
            _r2ImageKr.sprite = _kr;
            _r2TextKr.text = data.reduce_buy_gold.ToString();
        }
        else if (type == 1)
        {
            // Type 1 shows max_gold as the original price with the mask over it, and
            // reduce_buy_gold as the amount to pay.
            _mask.SetActive(true);
            _r1GameObjectTextKr.SetActive(true);                                                            // 原价 （无折扣）
            _r1GameObjectTextMoney.SetActive(false);                                                        // 军备 需要  军备亲密度
            _r2GameObjectTextKr.SetActive(true);                                                            // 扣除晶体
            _r2ImageKr.sprite = _kr;
            _r2GameObjectTextMoney.SetActive(false);                                                        // 真实付款金额
            _r2GameObjectTextFree.SetActive(false);                                                         // 免费
            _imgCry.SetActive(false);
            _imgKr.SetActive(true);


            _r1TextKr.text = data.max_gold.ToString();
            _r2TextKr.text = data.reduce_buy_gold.ToString();
        }
        else if(type == 5)//RMB充值购买
        {
            _r1GameObjectTextKr.SetActive(false);                                                            // 原价 （无折扣）
            _r1GameObjectTextMoney.SetActive(false);                                                        // 军备 需要  军备亲密度
            _r2GameObjectTextKr.SetActive(false);                                                            // 扣除晶体
            _r2GameObjectTextMoney.SetActive(true);                                                        // 真实付款金额
            _r2GameObjectTextFree.SetActive(false);                                                         // 免费
            _mask.gameObject.SetActive(false);

            // The payment entry id is the item id minus 20000, so item 20015 maps to entry 15.
            // Only the symbol and the price reach the label, joined by a space.
            var singelPay = Cfg.Payment.GetData(data.itemid - 20000);
            P_Pay itemPay = new P_Pay()
            {
                _id = singelPay.id,
                _name = singelPay.name,
                _price = singelPay.GetPrice(),
                _desc = singelPay.desc,
                _symbol = PayConfig.GetSymbol()
            };
            _r2TextMoney.text = itemPay._symbol + " " + itemPay._price;
        }
    }
    /// <summary>
    /// 道具
    /// </summary>
    private void InitItem()
    {
        _isTehui.SetActive(false);


        _textCount.text = "";
        _r2TextKr.color = _yellow;

        // The count label is filled by a chain where a later match overwrites an earlier one. Sell
        // item 18 shows data.count, a resource item shows its resource total rounded to an int,
        // and sell item 301 shows the soldier one-hour count. If none match, the label stays
        // empty.
        if (_info.sell_itemid == 18)                                            // 议会赠送
            _textCount.text = "x" + GLobal.NumFormat(data.count);
        if (DataItem.IsRes(data.itemid))
        {
            _textCount.text = "x" + GLobal.NumFormat((long)Mathf.RoundToInt(DataItem.GetResTotal(DataItem.GetResType(data.itemid))));//军备 + CONUT
        }
        if (_info.sell_itemid == 301)
        {
            _textCount.text = "x" + GLobal.NumFormat(Uinfo.Instance.Soldier.Get1hourCount());//军备 + CONUT
        }

        // When enable_reduce is 1, max_gold is shown as the original price under the mask, with a
        // discount badge and a lower price. Any other value shows only max_gold, with no original
        // price, mask or badge.
        if (_info.enable_reduce == 1)                                                                   // 是否为1按钮
        {
            _r1GameObjectTextKr.SetActive(true);                                                            // 原价 （无折扣）

            _r1GameObjectTextMoney.SetActive(false);                                                        // 军备 需要  军备亲密度

            _r2GameObjectTextKr.SetActive(true);                                                            // 扣除晶体
            _r2GameObjectTextMoney.SetActive(false);                                                        // 真实付款金额
            _r2GameObjectTextFree.SetActive(false);                                                         // 免费
            _r2ImageKr.sprite = _kr;
            _imgCry.SetActive(false);
            _imgKr.SetActive(true);

            _mask.SetActive(true);                                                                          // 可减少购买时的遮罩开启

            _isDiscount.SetActive(true);                                                                    // 折扣开启


            // Reads the same config row as the data field, since both are looked up by _info.id.
            cfg_vip_shop data = Cfg.VipShop.GetData(_info.id);

            _r1TextKr.text = data.max_gold.ToString();

            // While max_buy is still above reduce_buy, the fixed reduced price reduce_buy_gold
            // applies together with the configured discount text.
            if (_info.max_buy - _info.reduce_buy > 0)                                                       // 当前为整数折扣
            {
               

                _textDiscount.text = Cfg.VipShop.GetDiscountString(_info.id);
                _r2TextKr.text = data.reduce_buy_gold.ToString();
            }
            else                                                                                            // 小数折扣
            {
                string discount = Cfg.VipShop.GetDiscountStringWithInc(_info.id, _info.normal_buy);
                if (string.IsNullOrEmpty(discount))                                                       // 打折符号空
                    _isDiscount.gameObject.SetActive(false);
                else
                    _textDiscount.text = discount;

                // Once the reduced purchases are used up, the price grows with each normal
                // purchase: reduce_buy_gold + gold_inc * (normal_buy + 1). With 100, 20 and
                // normal_buy 2 that gives 160. If the result is above max_gold, say 150, the
                // payment row and the mask are hidden and only the original price is left.
                if (data.reduce_buy_gold + data.gold_inc * (_info.normal_buy + 1) > data.max_gold)
                {
                    _r2GameObjectTextKr.SetActive(false);
                    _mask.SetActive(false);
                }
                else
                    _r2TextKr.text = (data.reduce_buy_gold + data.gold_inc * (_info.normal_buy + 1)).ToString();
            }
        }
        else                                                                                            // 无减免情况下
        {
            _isDiscount.SetActive(false);
            _r1GameObjectTextKr.SetActive(false);                                                            // 原价 （无折扣）
            _r1GameObjectTextMoney.SetActive(false);                                                        // 军备 需要  军备亲密度
            _r2GameObjectTextKr.SetActive(true);                                                            // 扣除晶体
            _r2ImageKr.sprite = _kr;
            _r2GameObjectTextMoney.SetActive(false);                                                        // 真实付款金额
            _r2GameObjectTextFree.SetActive(false);                                                         // 免费
            _imgCry.SetActive(false);
            _imgKr.SetActive(true);
            _mask.SetActive(false);


            // Only items listed in _buffItem get the remaining-time label. The three ids differ,
            // so at most one entry matches.
            for (int i = 0; i < _buffItem.Length; i++)
            {                
                if (_buffItem[i] == data.itemid)
                {                    
                    HandleBuffItem(data.itemid);
                }
            }

            // The plain price comes from a new lookup by _info.id, which is the same row as data.
            _r2TextKr.text = Cfg.VipShop.GetData(_info.id).max_gold.ToString();
        }
    }
    /// <summary>
    /// 资源道具（只能扣除晶体）
    /// </summary>
    private void InitFree()
    {
        // Used for type 2. It starts as a free card, with the count from sell_count and blue price
        // text.
        _isDiscount.SetActive(false);
        _isTehui.SetActive(false);

        _textCount.text = "x" + _info.sell_count;
        _r2TextKr.color = _blue;

        if (DataItem.IsRes(data.itemid))
        {
            // For a resource item the count is the resource total times sell_count, rounded to an
            // int before formatting.
            _textCount.text = "x" + GLobal.NumFormat((long)Mathf.RoundToInt(DataItem.GetResTotal(DataItem.GetResType(data.itemid)) * _info.sell_count));
        }

        _r1GameObjectTextKr.SetActive(false);                                                            // 原价 （无折扣）
        _r1GameObjectTextMoney.SetActive(false);                                                        // 军备 需要  军备亲密度
        _r2GameObjectTextKr.SetActive(false);                                                            // 扣除晶体
        _r2GameObjectTextMoney.SetActive(false);                                                        // 真实付款金额
        _r2GameObjectTextFree.SetActive(true);                                                         // 免费
        _mask.SetActive(false);

        // A positive crystal cost replaces the free label with the payment row and the crystal
        // image instead of _kr. The amount shown is cost times sell_count, so 10 and 3 give 30.
        int cost = Cfg.VipShop.NeedCrystal(_info.id);
        if (cost > 0)
        {
            _r2GameObjectTextKr.SetActive(true);
            _r2GameObjectTextFree.SetActive(false);
            _imgCry.SetActive(true);
            _imgKr.SetActive(false);
            _r2TextKr.text = GLobal.NumFormat((long)(cost * _info.sell_count));
        }
    }
    /// <summary>
    /// Used for type 4. The payment row always shows the icon of the item from GetBuyItemId with a
    /// fixed quantity text. The count label follows the same overwrite chain as InitItem.
    /// </summary>
    private void InitFree2()
    {
        _isDiscount.SetActive(false);
        _isTehui.SetActive(false);

        _textCount.text = "x" + _info.sell_count;

        _r1GameObjectTextKr.SetActive(false);                                                            // 原价 （无折扣）
        _r1GameObjectTextMoney.SetActive(false);                                                        // 军备 需要  军备亲密度
        _r2GameObjectTextMoney.SetActive(false);                                                        // 真实付款金额
        _r2GameObjectTextKr.SetActive(true);
        _r2GameObjectTextFree.SetActive(false);                                                         // 免费
        _mask.SetActive(false);

        int itemid = Cfg.VipShop.GetBuyItemId(_info.id); //资源商品图片

        if (_info.sell_itemid == 18)                                            // 议会赠送
            _textCount.text = "x" + GLobal.NumFormat(data.count);
        if (DataItem.IsRes(data.itemid))
        {
            _textCount.text = "x" + GLobal.NumFormat((long)Mathf.RoundToInt(DataItem.GetResTotal(DataItem.GetResType(data.itemid))));//军备 + CONUT
        }
        if (_info.sell_itemid== 301)
        {
            _textCount.text = "x" + GLobal.NumFormat( Uinfo.Instance.Soldier.Get1hourCount());//军备 + CONUT
        }
        _imgKr.gameObject.SetActive(true);
        _imgCry.gameObject.SetActive(false);
        _r2ImageKr.sprite = Cfg.Item.GetItemIcon3(itemid);
        _r2TextKr.text = "  1";

        for (int i = 0; i < _buffItem.Length; i++)
        {
            if (_buffItem[i] == data.itemid)
            {
                HandleBuffItem(data.itemid);
            }
        }
    }

    /// <summary>
    /// Replaces the count with a remaining-time label in the R01 money row. Items 13005 and 13006
    /// read server buff 1002, and item 13004 reads buff 1001. Any other id keeps endTime at 0 and
    /// shows the one-day activation text.
    /// </summary>
    public void HandleBuffItem(int itemid)
    {
        _textCount.gameObject.SetActive(false);

        _r1GameObjectTextMoney.SetActive(true);
        _r1TextMoney.gameObject.SetActive(true);
        int endTime = 0;
        if (itemid == 13005 || itemid == 13006)
        {
            endTime = MainContext.Instance.GetModule<ServerBuffInfo>().GetBuffInfo(1002).end_ts;
        }
        else if (itemid == 13004)
        { 
            endTime = MainContext.Instance.GetModule<ServerBuffInfo>().GetBuffInfo(1001).end_ts;
        }

        if (endTime > 0)
        {
            // Both values round the seconds left upward. For example, 5400 s gives 2 hours, so
            // hours are shown. 3000 s gives an hour value of 1, so the 50 minutes are shown. Only
            // an hour or less left, which rounds the hour to 1 or below, reaches the minute label.
            long leftTime = endTime - TimeManager.ServerTimestamp;

            int hour = Mathf.CeilToInt(leftTime / 3600f);
            int min = Mathf.CeilToInt(leftTime / 60f);


           
            if(hour>1)
                _r1TextMoney.text = string.Format(Lang.Get("剩余{0}小时"), hour);
            else
                //剩余总分钟数
               _r1TextMoney.text = string.Format(Lang.Get("剩余{0}分钟"), min);
        }
        else
        {
            _r1TextMoney.text = Lang.Get("激活一天");
        }
    }
    #endregion
}
