/*
 * Shows one resource row: it binds child widgets, then fills in the name, the description, the
 * price and a button that is either in use mode or in buy mode. The mode depends on how many of
 * the item the bag holds compared with how many the row needs. InitUI must run before Init,
 * because it fills the fields that Init, RefreshUI and Refresh write to. Init sets the price and
 * counts first, RefreshUI then picks the button mode, and Refresh applies player-level limits to
 * the buy button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetResourcesItem
{
    private Text _nameText;
    private Text _descText;
    public Button _btn;
    private Text _btnText;
    private Text _priceText;
    private Image _bgUse;
    private Image _bgBuyUse;
    private Image _bgUseCoin;
    private Text _leftText;

    private int _id;
    private int _price;
    private int _costNum;
    private int _ownedNum;

    protected Transform transform;
    public GameObject gameObject;

    [SerializeField]
    private Image _iconImg;
    [SerializeField]
    private GameObject _buyButton;
    [SerializeField]
    private GameObject _buyLimit;
    [SerializeField]
    private Text _buyLimitText;

    private int _itemId;
    private ObjectGroup UI;
    private int limit1 = 45;
    private int limit2 = 70;

    /// <summary>
    /// Keeps trs as the row root and finds every text, the button and the background images by
    /// paths under it. InitUI calls this after its ObjectGroup lookups.
    /// </summary>
    public  void InitUIItems(Transform trs)
    {
        transform = trs;
        gameObject = transform.gameObject;
        _nameText =transform.FindText("NameText");
        _descText = transform.FindText("DescText");
        _btn = transform.FindButton("Button");
        _btnText = transform.FindText("Button/Text");
        _priceText =transform.FindText("Nub/PriceText");
        _bgUse = transform.Find<Image>("Button/UseBg");
        _bgBuyUse = transform.Find<Image>("Button/BuyUseBg");
        _bgUseCoin = transform.Find<Image>("Button/CoinBg");
        _leftText = transform.FindText("Nub/LeftText");
    }

    void Awake()
    {

    }

    public virtual void Init(int id)
    {
        // Sets up a row that needs one item. The price of -1 and the null description make the
        // overload below take the shop price and the configured description.
        Init(id,1, -1, null);


    }

    public virtual void Init(int id, int count,int price,string desc)
    {
        _id = id;
        _costNum = count;
        // The owned count is read only here, so the row shows the bag as it was at Init until Init
        // runs again.
        _ownedNum = (int)Uinfo.Instance.Bag.GetItemCount(_id);
        _nameText.text = Cfg.Item.GetItemName(id);
        if (desc!=null)
        {
            _descText.text = desc;
        }
        else
        {
            _descText.text = Cfg.Item.GetItemDesc(id);
        }
        // The price is chosen in order. Item 12004 costs 0. A negative price on a non-privileged
        // item is computed from the shop gold price for the missing amount only. Otherwise the
        // given price is used. For example, unit price 50, count 3 and owned 1 give 50 * max(0, 2)
        // = 100, and owning 3 or more gives 0.
        if (id == 12004)
        {
            _price = 0;
        }
        else if (price < 0 && !Cfg.Item.CheckPrivilege(id))
        {
            _price = Cfg.ShopItem.GetItemGoldPrice(id)*Mathf.Max(0, count - _ownedNum);
        }
        else
        {
            _price = price;
            
        }
        _priceText.text = _price + "";
         
        // RefreshUI reads _price, _costNum and _ownedNum, which are set above. _itemId must be set
        // before Refresh, which reads it.
        RefreshUI(id);
        _itemId = id;
        _iconImg.sprite = Cfg.Item.GetItemIcon(id);
        Refresh();



    }

    /// <summary>
    /// Returns the price by parsing the label, which Init filled from the integer _price.
    /// </summary>
    public int GetPrice()
    {
        return int.Parse(this._priceText.text);
    }

    /// <summary>
    /// For item 13 only the price decides: above 0 means buy mode, otherwise use mode. Item 18001
    /// always gets the use label and the owned count, and its use background is hidden when none
    /// are owned. Any other item is in use mode once owned &gt;= needed. Otherwise it is in buy
    /// mode, and a need above one shows the shortfall, e.g. need 5 and own 2 gives 3.
    /// </summary>
    public void RefreshUI(int id)
    {

        _bgUseCoin.gameObject.SetActive(false);
        if (_id == 13)
        {
            if (_price > 0)
            {
                _bgUse.gameObject.SetActive(false);
                _bgBuyUse.gameObject.SetActive(true);
                _leftText.gameObject.SetActive(false);
                _priceText.gameObject.SetActive(true);
                if (_costNum > 1)
                {
                    _btnText.text = string.Format(Lang.Get("购买{0}个"),(_costNum - _ownedNum));
                }
                else
                {
                    _btnText.text = Lang.Get("购买并使用");
                }
            }
            else
            {
                _bgUse.gameObject.SetActive(true);
                _bgBuyUse.gameObject.SetActive(false);
                _leftText.gameObject.SetActive(false);
                _priceText.gameObject.SetActive(false);
                _leftText.text = string.Format(Lang.Get("剩余数量： {0}"),_ownedNum);
                _btnText.text = Lang.Get("使用");
            }

        }
        else  if(_id==18001)
        {
            _bgUse.gameObject.SetActive(true);
            _bgBuyUse.gameObject.SetActive(false);
            _leftText.gameObject.SetActive(true);
            _priceText.gameObject.SetActive(false);
            _leftText.text = string.Format(Lang.Get("剩余数量： {0}"), _ownedNum);
            _btnText.text = Lang.Get("使用");
            if (_ownedNum <= 0)
            {
                _bgUse.gameObject.SetActive(false);
            }
        }
        else
        {
            if (_ownedNum >= _costNum)
            {
                _bgUse.gameObject.SetActive(true);
                _bgBuyUse.gameObject.SetActive(false);
                _leftText.gameObject.SetActive(true);
                _priceText.gameObject.SetActive(false);
                _leftText.text = string.Format(Lang.Get("剩余数量： {0}"), _ownedNum);
                _btnText.text = Lang.Get("使用");
            }
            else
            {
                _bgUse.gameObject.SetActive(false);
                _bgBuyUse.gameObject.SetActive(true);
                _leftText.gameObject.SetActive(false);
                _priceText.gameObject.SetActive(true);
                if (_costNum > 1)
                {
                    _btnText.text = string.Format(Lang.Get("购买{0}个"), (_costNum - _ownedNum));
                }
                else
                {
                    _btnText.text = Lang.Get("购买并使用");
                }
            }

        }

    }

    /// <summary>
    /// Takes the icon, the button and the limit widgets from the ObjectGroup by name, then passes
    /// its transform on for the path lookups.
    /// </summary>
    public void InitUI(ObjectGroup obj)
    {

        UI = obj;
        _iconImg = UI.Get<Image>("_iconImg");
        _buyButton = UI.Get<Transform>("Button").gameObject;
        _buyLimit = UI.Get<Transform>("DisableBg").gameObject;
        _buyLimitText = UI.Get<Text>("LimitText");
        InitUIItems(UI.transform);
       
    }

    /// <summary>
    /// Does anything only after InitUI has supplied the limit objects. A held copy with a non-zero
    /// count keeps the buy button visible and skips the level checks. Otherwise items 10005 to
    /// 10007 need level limit1 (45) and items 10009 to 10011 need limit2 (70). Below that level the
    /// button is swapped for the limit panel showing the required level, so level 50 passes the
    /// first group but is blocked for the second.
    /// </summary>
    private void Refresh()
    {
       
        if (_buyButton != null && _buyLimit != null && _buyLimitText != null)
        {
          
            var itemInbag = Uinfo.Instance.Bag.GetItem(_itemId);
            int playerlevel = Uinfo.Instance.Player.Info.ulevel;//玩家等级
            _buyLimit.gameObject.SetActive(false);
            _buyButton.SetActive(true);
            if (itemInbag != null && itemInbag.count != 0)
            {
                _buyButton.SetActive(true);
                _buyLimit.SetActive(false);
                return;
            }
            if (_itemId == 10005 || _itemId == 10006 || _itemId == 10007)
            {
                if(playerlevel <limit1)
                {
                    _buyButton.SetActive(false);
                    _buyLimit.SetActive(true);
                    _buyLimitText.text = string.Format(Lang.Get("指挥官\n{0}级"), limit1);
                }
            }
            if(_itemId==10009|| _itemId == 10010 || _itemId == 10011)
            {
                if (playerlevel < limit2)
                {
                    _buyButton.SetActive(false);
                    _buyLimit.SetActive(true);
                    _buyLimitText.text = string.Format(Lang.Get("指挥官\n{0}级"), limit2);
                }
            }
        }
    }

}
