/*
 * Dialog that offers a rebel reward for a price and claims it on request. OnShow stores the rebel
 * state and callback, and shows the reward item, quality and price taken from Cfg.Rebel. The
 * search button claims the reward through GetRebelPaper only when the price check passes. OnClose
 * runs the callback whenever the dialog closes, including after a successful claim.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_SearchItem : Dialog
{
    private Text _textItemName;

    private Button _btnSearch;

    private Text _textPrice;

    private Image _iconItem;

    private Image _iconItemQua;

    private int _itemid;
    private int _price;

    private P_Rebel_state _rebelState;

    private System.Action _callback;

    protected override void InitRef()
    {
        _textItemName = transform.FindText("Equip/equipName");
        _btnSearch = transform.FindButton("Btn");
        _textPrice = transform.FindText("Btn/Text_Price");
        _iconItem = transform.FindImage("Equip/Icon/Icon");
        _iconItemQua = transform.FindImage("Equip/Icon/Qua");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnSearch.onClick.AddListener(delegate
        {
            // If the check fails, handling is left to CheckWithFalseHandle and no request is sent.
            if (new ItemShipSection(_price).CheckWithFalseHandle())
            {
                Uinfo.Instance.Stage.GetRebelPaper(_rebelState.mid, delegate (P_GetRebelReward item)
                {
                    // The claim flags from the reply are written into _rebelState before the
                    // rewards are shown and the dialog closes.
                    _rebelState.get_first = item.get_first;
                    _rebelState.get_second = item.get_second;

                    MessageManager.ShowRewards(item.get_items);
                    Close();
                });
            }
        });
    }

    protected override void OnClose()
    {
        if (_callback != null)
        {
            _callback();
        }
    }

    public void OnShow(P_Rebel_state rebelInfo, System.Action callback)
    {
        _rebelState = rebelInfo;

        _itemid = Cfg.Rebel.GetRewardId(rebelInfo);
        _price = Cfg.Rebel.GetRewardPrice(rebelInfo);

        _iconItem.sprite = Cfg.Item.GetItemIcon(_itemid);
        _iconItemQua.sprite = SpriteConfig.GetQuaIcon(Cfg.Item.GetItemQua(_itemid));

        _textPrice.text = _price.ToString();

        _textItemName.text = string.Format(Lang.Get("恭喜获得:<Color={0}>{1}</Color>") , _ColorConfig.GetQuaColorText(Cfg.Item.GetItemQua(_itemid)) , Cfg.Item.GetItemName(_itemid));

        _callback = callback;
    }
}
