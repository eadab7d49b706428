/*
 * Shows one item row in a speed-up selection list. Init fills in the name and description and
 * works out a price from how many items the player lacks. RefreshUI then picks which button
 * background, count text and label to show. The owned count is read from the bag again in
 * RefreshUI. SetPrice must run before the display branches, because both the item-13 case and the
 * price label depend on _price. GetPrice reads the price back from the label text that SetPrice
 * wrote.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SelectSpeedUpItem
{

    /// <summary>
    /// 道具名字Text
    /// </summary>
    private Text _nameText;
    /// <summary>
    /// 道具描述
    /// </summary>
    private Text _descText;
	/// <summary>
	/// 按钮
	/// </summary>
    public Button _btn;
	/// <summary>
	/// 按钮文本
	/// </summary>
	private Text _btnText;
	/// <summary>
	/// 按钮所需的氪晶文本
	/// </summary>
	private Text _priceText;
	/// <summary>
	/// 按钮的背景图（剩余数量足够时用）
	/// </summary>
	private Image _bgUse;
	/// <summary>
	/// 按钮的背景图（剩余数量不够且可以购买时用）
	/// </summary>
	private Image _bgBuyUse;
	/// <summary>
	/// 当剩余数量为0时显示的按钮bg
	/// </summary>
	private Image _bgUseCoin;
    /// <summary>
    /// 剩余道具数量
    /// </summary>
	private Text _leftText;

    private int _id;
    private int _price;
	private int _costNum;
	private int _ownedNum;
	/// <summary>
	/// 默认加速价格，小于0表示根据cfg计算
	/// </summary>
	private int _defaultPrice;


	protected Transform transform;
	public GameObject gameObject;

	/// <summary>
	/// Binds all child widgets at once; the parameterless constructor leaves them null, so
	/// InitUIItems must be called before Init on such an instance.
	/// </summary>
	public SelectSpeedUpItem(Transform trs)
	{
		InitUIItems(trs);
	}

	public void InitUIItems(Transform trs)
	{
		transform = trs;
		gameObject = transform.gameObject;

		_nameText = transform.FindText("NameText");
		_descText = transform.FindText("DescText");
		_btn = transform.FindButton("Button");
		_btnText = transform.FindText("Button/Text");
		_priceText = transform.FindText("Nub/PriceText");
		_bgUse = transform.Find<Image>("Button/UseBg");
		_bgBuyUse = transform.Find<Image>("Button/BuyUseBg");
		_bgUseCoin = transform.Find<Image>("Button/CoinBg");
		_leftText = transform.FindText("Nub/LeftText");
	}

	public SelectSpeedUpItem()
	{
	}

	void Awake()
	{
	}

	public virtual void Init(int id)
	{
		// Shortcut for a single item, with the price taken from config and the config description.
		Init(id, 1, -1, null);
	}

	public virtual void Init(int id, int count, int price, string desc)
	{
		_id = id;
		_costNum = count;
		_ownedNum = (int)Uinfo.Instance.Bag.GetItemCount(_id);
		_defaultPrice = price;	
		
		//道具名称
		if (count == 1)
		{
			_nameText.text = Cfg.Item.GetItemName(id);
		}
		else
		{
			// Example: an item named "A" with count 3 is shown as "A x3".
			_nameText.text = string.Format("{0} x{1}", Cfg.Item.GetItemName(id), count);
		}

		// 道具描述
		if (desc != null)
		{
			_descText.text = desc;
		}
		else
		{
			_descText.text = Cfg.Item.GetItemDesc(id);
		}

		SetPrice();

		RefreshUI(id);
	}



	/// <summary>
	/// 设置价格
	/// </summary>
	private void SetPrice()
	{
		if (_id == 12004)
		{
			//可行动次数不能购买
			_price = 0;
		}
		else if (_defaultPrice < 0 && Cfg.Item.CheckPrivilege(_id) == false)
		{
			// Charges only for the missing items: a unit gold price of 10, cost 3 and 1 owned
			// gives 10 × 2 = 20; owning 3 or more gives 0.
			_price = Cfg.ShopItem.GetItemGoldPrice(_id) * Mathf.Max(0, _costNum - _ownedNum);
			
		}
		else
		{
			// Reached when a non-negative default price was passed in or the item passes
			// CheckPrivilege; the caller's value is then used as is.
			_price = _defaultPrice;
		}

		_priceText.text = "" + _price;
	}

	/// <summary>
	/// 获得价格
	/// </summary>
	public int GetPrice()
	{
		// Returns whatever SetPrice last wrote, so it matches _price after the latest Init or
		// RefreshUI.
		return int.Parse(_priceText.text);
	}

    /// <summary>
    /// 根据crate的数量刷新界面
    /// </summary>
	public void RefreshUI(int id)
	{
		//刷新资源个数
		_bgUseCoin.gameObject.SetActive(false);
		// Reads the owned count again so that a refresh after buying or using shows the new total
		// and price.
		_ownedNum = (int)Uinfo.Instance.Bag.GetItemCount(_id);
		SetPrice();

		// Item 13 chooses its state from _price instead of comparing counts, and any positive
		// price shows buy-and-use; item 18001 always shows the use state and hides its background
		// when none are owned.
		if (_id == 13)
		{
			//战舰升级道具
			if (_price > 0)
			{
				_bgUse.gameObject.SetActive(false);
				_bgBuyUse.gameObject.SetActive(true);
				_leftText.gameObject.SetActive(false);
				_priceText.gameObject.SetActive(true);
				_btnText.text = Lang.Get("购买并使用");
			}
			else
			{
				_bgUse.gameObject.SetActive(true);
				_bgBuyUse.gameObject.SetActive(false);
				_leftText.gameObject.SetActive(false);
				_priceText.gameObject.SetActive(false);
				_leftText.text = string.Format(Lang.Get("剩余数量： {0}"), _ownedNum);
				_btnText.text = Lang.Get("使用");
			}
		}
		else if (_id == 18001)
		{

			//Vip体验券
			_bgUse.gameObject.SetActive(true);
			_bgBuyUse.gameObject.SetActive(false);
			_leftText.gameObject.SetActive(true);
			_priceText.gameObject.SetActive(false);
			_leftText.text = string.Format(Lang.Get("剩余数量： {0}"),_ownedNum);
			_btnText.text = Lang.Get("使用");

			if (_ownedNum <= 0)
			{
				_bgUse.gameObject.SetActive(false);
			}

		}
		else
		{

			// Owning enough for the cost shows the plain use button with the remaining count;
			// otherwise the buy-and-use background and the price label are shown.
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
				_btnText.text = Lang.Get("购买并使用");
			}
		}
	}
}
