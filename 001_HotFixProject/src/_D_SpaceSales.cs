using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ship draw of the mall's ship tab for one pool (lower or senior): the pool's reward text, the
/// free draw or its price (a draw item from the bag first, else crystals), and the draw button.
/// A draw grants its items, shows them and refreshes the ship shop, which redraws the mall tab.
/// </summary>
public class _D_SpaceSales : Dialog
{
    private const int Kr = 10;

    private Text _textTitle;
    private Text _textReward;
    private Text _textDesc;
    private Text _textCost;
    private Image _imgCost;
    private Button _btnDraw;
    private GameObject _objFree;

    private MallShipType _type;
    private int _id;

    protected override void InitRef()
    {
        _textTitle = transform.FindText("Main/TextTitle", true);
        _textReward = transform.FindText("Main/TextReward", true);
        _textDesc = transform.FindText("Main/TextDesc", true);
        _btnDraw = transform.FindButton("Main/BtnDraw", true);
        _textCost = transform.FindText("Main/BtnDraw/Cost/Text", true);
        _imgCost = transform.Find<Image>("Main/BtnDraw/Cost/Icon", true);
        _objFree = transform.Find("Main/BtnDraw/Free").gameObject;
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnDraw.onClick.SetListener(Draw);
        EventCenter.Instance.ShipShopUpdate.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_SpaceSales"))
            {
                Refresh();
            }
        });
    }

    public void OnShow(MallShipType type)
    {
        _type = type;
        Refresh();
    }

    private void Refresh()
    {
        var shop = Uinfo.Instance.ShipShop;
        _id = _type == MallShipType.Lower ? shop.lowerId : shop.seniorId;
        _textTitle.text = _type == MallShipType.Lower ? Lang.Get("初级星际特卖") : Lang.Get("高级星际特卖");
        _textReward.text = Cfg.ShipShop.GetDesc2(_id);
        _textReward.color = Cfg.ShipShop.GetDesc2Color(_id);
        _textDesc.text = Cfg.ShipShop.GetDesc1(_id);

        ShipShopData data;
        if (!shop.DataDict.TryGetValue(_id, out data))
        {
            return;
        }
        _objFree.SetActive(data.free);
        _textCost.transform.parent.gameObject.SetActive(!data.free);
        if (!data.free)
        {
            bool hasItem = Uinfo.Instance.Bag.GetItemCount(data.itemId) > 0;
            _textCost.text = hasItem ? "x1" : shop.GetPrice1(_id);
            _imgCost.sprite = Cfg.Item.GetItemIcon2(hasItem ? data.itemId : Kr);
        }
    }

    private void Draw()
    {
        ShipShopData data;
        if (!Uinfo.Instance.ShipShop.DataDict.TryGetValue(_id, out data))
        {
            return;
        }
        // Paid with crystals only when it is neither free nor covered by a draw item.
        if (!data.free && Uinfo.Instance.Bag.GetItemCount(data.itemId) <= 0)
        {
            int price;
            int.TryParse(Uinfo.Instance.ShipShop.GetPrice1(_id), out price);
            if (!new ItemGold(price).CheckWithFalseHandle())
            {
                return;
            }
        }
        Rpc.SendWithTouchBlocking<P_DrawShipShop>("drawShipShop", Json.ToJsonString(_id), result =>
        {
            Uinfo.Instance.AddAndReduceItem(result.get_items ?? "", result.cost_items ?? "");
            MessageManager.ShowRewards(result.get_items ?? "");
            Uinfo.Instance.ShipShop.Refresh(null);
        });
    }

    /// <summary>Reply of a ship draw: items gained and items / crystals spent.</summary>
    public class P_DrawShipShop
    {
        public string get_items;
        public string cost_items;
    }
}
