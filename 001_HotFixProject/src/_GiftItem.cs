/*
 * One reward row built from an "id|count" string. It picks an icon, a quality frame, a count, and
 * a quality-coloured name, and the icon button opens an item tip dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _GiftItem : ListItem
{
    private Image _icon;
    private Image _iconQua;
    private Text _count;
    private Text _name;
    private Button _showTip;
    public override void OnCreate()
    {
        _icon = transform.Find<Image>("Icon/Image");
        _iconQua = transform.Find<Image>("Icon/ImageIcon");
        _count = transform.FindText("TextCount");
        _name = transform.FindText("TextName");
        _showTip = transform.Find<Button>("Icon");
    }

    public void Refresh(string items)
    {
        // Input such as "5|20" gives itemId 5 and count 20. A string without '|' throws
        // IndexOutOfRangeException, and non-numeric parts throw FormatException.
        var itemId = int.Parse(items.Split('|')[0]);
        var count = int.Parse(items.Split('|')[1]);
        var item = ItemHelper.CreateItemForShow(itemId, count, -1);

        // The quality frame is hidden for ids 13007 and 13008 only.
        bool isBuildOrDebris = itemId == 13007 || itemId == 13008;
        _iconQua.gameObject.SetActive(!isBuildOrDebris);
        _icon.sprite = item.GetIcon();
        if (itemId == 100)
        {
            // For itemId 100, the second field is used as the key into Cfg.Equip, not as a
            // quantity.
            int color = Cfg.Equip.GetEquipData(count).qua;
            _iconQua.sprite = SpriteConfig.GetQuaIcon(color);
        }
        else if (GLobal.IsShip(itemId))
        {
            int color = Cfg.Ship.GetShipQua(itemId);
            _iconQua.sprite = SpriteConfig.GetQuaIcon(color);
        }
        else
        {
            _iconQua.sprite = Cfg.Item.GetItemQuaIconById(itemId);
        }
        _count.text = "x" + item.GetCount();
        _name.text = item.GetName();
        _name.color = _ColorConfig.GetQuaColor(item.GetQua());

        _showTip.onClick.SetListener(() =>
        {
            // The tip receives the parsed id and count and appears near this row's position.
            DialogManager.Show<_D_ItemTip>().OnShow(itemId, count, transform.position);
        });
    }
}
