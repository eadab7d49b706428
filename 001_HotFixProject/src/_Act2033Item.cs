/*
 * List row for one gift bag in a discounted shop activity. OnCreate caches the row's child
 * widgets, builds a nested reward list and wires the buy button once. RefreshItem then fills the
 * row from a P_GiftBag and stores both the bag and a P_Pay built from payment config. The button's
 * click handler reads those two later to request an order from the server and start platform
 * payment.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _Act2033Item : ListItem
{
    private GameObject _sellout;
    private Text _giftName;
    private Text _price;
    private Button _btnBuy;
    private Text _discount;

    private ListView _list;
    private P_GiftBag info;
    private P_Pay pay;

    public override void OnCreate()
    {
        _sellout = transform.Find<GameObject>("sellout", true);
        _giftName = transform.FindText("Title", true);
        _price = transform.FindText("price/Text", true);
        _btnBuy = transform.Find<Button>("price", true);
        _discount = transform.Find<Text>("discount/Text", true);

        _list = ListView.Create<_GiftItem>(transform.Find("Scroll View"));

        InitButton();
    }

    public void RefreshItem(P_GiftBag bag)
    {
        info = bag;

        // Percent off from max_gold to reduce_buy_gold, truncated by integer division: max 500 and
        // reduce 350 give 150*100/500 = 30, shown as -30%.
        int discount = (bag.max_gold - bag.reduce_buy_gold) * 100 / bag.max_gold;
        _discount.text = Lang.Get("特惠") + "-" + discount + "%";

        // The bag counts as sold out once sell_count reaches count, and then the buy button is
        // hidden.
        if (bag.sell_count < bag.count)
        {
            _sellout.SetActive(false);
            _btnBuy.gameObject.SetActive(true);
        }
        else
        {
            _sellout.SetActive(true);
            _btnBuy.gameObject.SetActive(false);
        }

        // The payment config id is the item id minus 20000, so item 20005 reads payment entry 5.
        cfg_payment pd = Cfg.Payment.GetData(bag.itemid - 20000);
        pay = new P_Pay()
        {
            _id = pd.id,
            _name = pd.name,
            _price = pd.GetPrice(),
            _desc = pd.desc,
            _symbol = PayConfig.GetSymbol()
        };

        _giftName.text = pay._name;
        _price.text = pay._symbol + " " + pay._price;

        _list.Clear();
        string[] strs = bag.reward.Split(',');
        foreach (string str in strs)
        {
            _GiftItem item = _list.AddItem<_GiftItem>();
            item.Refresh(str);
        }
    }

    private void InitButton()
    {
        _btnBuy.onClick.SetListener(() =>
        {
            if (PlatformSdk.GetInstance().getPlatformName() == "local")
            {
                Alert.YesNo("local平台无法购买");
                return;
            }
            IPlatform plat = PlatformSdk.GetInstance();
            Rpc.SendWithTouchBlocking<string>("buyActShopGift", Json.ToJsonString(plat.getPlatformName(), pay._price * 100f, info.id), orderId =>
            {
                P_PaymentSendData data = SdkHelper.CreatePayData(orderId, pay._id.ToString(), pay.GetName(), pay.GetPrice(), 1);
                plat.DoPay(data);
            });
        });
    }
}
