/*
 * Shows one equipment's icon, quality frame, name and power text, each looked up in config by its
 * e_id and model. It also keeps the equipment and the caller's callback so that the button can
 * hand that equipment back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One idle equipment in the change-equipment list: icon, quality frame, name and its attribute
/// bonus; the equip button hands the equipment to the list's owner.
/// </summary>
public class _EquipChangeListItem : ListItem
{
    private Image _imgIcon;
    private Image _imgQua;
    private Text _textName;
    private Text _textProperty;
    private Button _btnEquip;
    private P_ShipEquip _equip;
    private Action<P_ShipEquip> _onSelect;

    public override void OnCreate()
    {
        _imgIcon = transform.Find<Image>("Equip/Icon", true);
        _imgQua = transform.Find<Image>("Equip/Qua", true);
        _textName = transform.FindText("Name", true);
        _textProperty = transform.FindText("Property", true);
        _btnEquip = transform.FindButton("Button", true);
        // The listener is set once but reads the fields at click time, so a reused row reports its
        // newest equipment; before the first Refresh a click does nothing.
        _btnEquip.onClick.SetListener(() =>
        {
            if (_onSelect != null && _equip != null)
            {
                _onSelect(_equip);
            }
        });
    }

    public void Refresh(P_ShipEquip equip, int shipId, Action<P_ShipEquip> onSelect)
    {
        _equip = equip;
        _onSelect = onSelect;
        _imgIcon.sprite = Cfg.Equip.GetEquipIcon(equip.e_id, equip.model);
        _imgQua.sprite = SpriteConfig.GetQuaIcon(Cfg.Equip.GetEquipQua(equip.e_id, equip.model));
        _textName.text = Cfg.Equip.GetEquipName(equip.e_id, equip.model);
        // The power value is turned into display text with the colour code ffff66ff.
        _textProperty.text = Cfg.Equip.GetEquipTypeName(Cfg.Equip.GetEquipPower(equip.e_id, equip.model), "ffff66ff");
    }
}
