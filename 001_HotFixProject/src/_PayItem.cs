using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One crystal pack of the top-up tab: icon, name, description and price; the buy button asks
/// the server for an order id and hands it to the platform's payment, as the other real-money
/// purchases do; the order stays unpaid until the platform reports the payment (the local platform never pays).
/// </summary>
public class _PayItem
{
    public Transform transform { get; private set; }

    private readonly Image _icon;
    private readonly Text _name;
    private readonly Text _desc;
    private readonly Text _price;
    private readonly Button _btnBuy;
    private P_Pay _pay;

    public _PayItem(Transform trs)
    {
        transform = trs;
        _icon = trs.Find<Image>("Icon", true);
        _name = trs.FindText("Name", true);
        _desc = trs.FindText("Desc", true);
        _price = trs.FindText("BtnBuy/Text", true);
        _btnBuy = trs.FindButton("BtnBuy", true);
        _btnBuy.onClick.SetListener(Buy);
    }

    public void SetInfo(P_Pay pay)
    {
        _pay = pay;
        _icon.sprite = pay.GetIcon();
        _name.text = pay.GetName();
        _desc.text = pay.GetDesc();
        _price.text = pay.GetPriceString();
    }

    public void PlayEffect()
    {
        transform.DOKill(true);
        transform.localScale = Vector3.zero;
        transform.DOScale(1f, 0.2f).SetEase(Ease.OutQuart);
    }

    private void Buy()
    {
        if (_pay == null)
        {
            return;
        }
        IPlatform plat = PlatformSdk.GetInstance();
        P_Pay pay = _pay;
        Rpc.SendWithTouchBlocking<string>("buyPayItem", Json.ToJsonString(plat.getPlatformName(), pay._price * 100f, pay._id), orderId =>
        {
            plat.DoPay(SdkHelper.CreatePayData(orderId, pay._id.ToString(), pay.GetName(), pay.GetPrice(), 1));
        });
    }
}
