/*
 * Shows one radar-shop entry and wires up its two buy buttons. Refresh takes the icon, quality
 * frame and name from the radar config when the entry's item type is 300, and from the item config
 * otherwise. It then attaches a purchase handler chosen by the entry's type and by the currency in
 * its price string. Both buttons end up sharing one click event. SetPrice switches the price label
 * between a green ImageBd look for currency 50001 and a yellow ImageKr look for anything else.
 */
using UnityEngine;
using UnityEngine.UI;

public class _RadarShopItem : ListItem
{
    Image _imgIcon;
    Image _imgQua;
    Text _txtName;
    Text _txtKr;
    GameObject _priceBodao;
    GameObject _priceKr;
    Button _btnBuyImg;
    Button _btnBuy;
    cfg_radar _cfgRadar;
    P_RadarShopItem _info;

    readonly Color _yellow = new Color(1f, 204f / 255f, 0);
    readonly Color _green = new Color(0, 1f, 144f / 255f);

    public override void OnCreate()
    {
        _imgIcon = transform.Find<Image>("Icon");
        _imgQua = transform.Find<Image>("Mask_Icon");
        _txtName = transform.Find<Text>("Text_Name");
        _txtKr = transform.Find<Text>("TextKr/Text_01");
        _priceKr = transform.Find("TextKr/ImageKr").gameObject;
        _priceBodao = transform.Find("TextKr/ImageBd").gameObject;
        _btnBuy = transform.Find<Button>("Button");
        _btnBuyImg = transform.Find<Button>("Btn_Image");
    }

    public void Refresh(P_RadarShopItem info)
    {
        _info = info;

        var radarId = Cfg.RadarShop.GetRadarId(_info.id);
        var t = Cfg.RadarShop.GetItemType(_info.id);
        // Type 1 entries read an "item|count" price and can be paid in either currency; every
        // other type uses the ImageKr look and always confirms through a yes/no alert.
        if (_info.type == 1)
        {
            var price = Cfg.RadarShop.GetPrice(_info.id);
            // The price string is split on '|': for "50001|30", item is 50001 and count is 30. A
            // string without '|', or with a non-numeric part, makes these int.Parse calls throw.
            var count = int.Parse(price.Split('|')[1]);
            var item = int.Parse(price.Split('|')[0]);
            // Item type 300 is a radar: its data, icon and quality come from the radar config, and
            // buying opens the _D_BuyRadar dialog.
            if (t == 300)
            {
                _cfgRadar = Cfg.Radar.GetData(radarId);
                _imgIcon.sprite = Cfg.Radar.GetIcon(radarId);
                _imgQua.sprite = Cfg.Item.GetItemQuaIcon(_cfgRadar.quailty);
                _txtName.text = _cfgRadar.name;

                _btnBuy.onClick.SetListener(() =>
                {
                    DialogManager.Show<_D_BuyRadar>().OnShow(_info, 0);
                });
            }
            else
            {
                var cfgItem = Cfg.Item;
                _imgIcon.sprite = cfgItem.GetItemIcon(t);
                _imgQua.sprite = cfgItem.GetItemQuaIcon(cfgItem.GetItemQua(t));
                // The name is the item name followed by "x" and the value GetRadarId returned for
                // this entry.
                _txtName.text = cfgItem.GetItemName(t) + "x" + radarId;

                _btnBuy.onClick.SetListener(() =>
                {
                    // Paying with item 50001 checks the bag first: if the count is too low, the
                    // jump confirm dialog opens instead; if it is enough, the purchase is sent at
                    // once without an alert.
                    if (item == 50001)
                    {
                        var num = Uinfo.Instance.Bag.GetItemCount(50001);
                        if (num < int.Parse(price.Split('|')[1]))
                        {
                            DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Bodao);
                            return;
                        }
                        // 博到购买
                        Uinfo.Instance.RadarShop.BuyShopItem(_info.id);
                    }
                    else
                    {
                        // 氪晶购买
                        var temp = Alert.YesNo(Lang.Get("是否花费{0}氪晶购买"), count);
                        // The alert closes whether or not the gold check passes, but the purchase
                        // request is sent only when CheckWithFalseHandle returns true.
                        temp.SetYesCallback(() =>
                        {
                            if (new ItemGold(count).CheckWithFalseHandle())
                            {
                                Uinfo.Instance.RadarShop.BuyShopItem(_info.id);
                            }

                            temp.Close();
                        });
                    }
                });
            }

            // ButtonClickedEvent is a class, so both buttons now share one event object, and any
            // later listener change on _btnBuy also applies to _btnBuyImg.
            _btnBuyImg.onClick = _btnBuy.onClick;
            SetPrice(price);
        }
        else
        {
            var cfgItem = Cfg.Item;
            _imgIcon.sprite = cfgItem.GetItemIcon(t);
            _imgQua.sprite = cfgItem.GetItemQuaIcon(cfgItem.GetItemQua(t));
            _txtName.text = cfgItem.GetItemName(t) + "x" + radarId;

            // Only the count half of the price is used here; the currency id is ignored and the
            // ImageKr look is forced.
            var count = int.Parse(Cfg.RadarShop.GetPrice(_info.id).Split('|')[1]);
            _txtKr.text = count.ToString();
            _txtKr.color = _yellow;
            _priceKr.SetActive(true);
            _priceBodao.SetActive(false);

            _btnBuy.onClick.SetListener(() =>
            {
                var temp = Alert.YesNo(Lang.Get("是否花费{0}氪晶购买"), count);
                temp.SetYesCallback(() =>
                {
                    if (new ItemGold(count).CheckWithFalseHandle())
                    {
                        Uinfo.Instance.RadarShop.BuyShopItem(_info.id);
                    }

                    temp.Close();
                });
            });

            _btnBuyImg.onClick = _btnBuy.onClick;
        }
    }

    /// <summary>
    /// Expects the same "item|count" format as Refresh; for example "7|120" shows 120 in yellow
    /// with the ImageKr icon.
    /// </summary>
    void SetPrice(string price)
    {
        var item = int.Parse(price.Split('|')[0]);
        var num = int.Parse(price.Split('|')[1]);
        _txtKr.text = num.ToString();
        if (item == 50001)
        {
            _txtKr.color = _green;
            _priceKr.SetActive(false);
            _priceBodao.SetActive(true);
        }
        else
        {
            _txtKr.color = _yellow;
            _priceKr.SetActive(true);
            _priceBodao.SetActive(false);
        }
    }

    void Buy()
    {
    }
}
