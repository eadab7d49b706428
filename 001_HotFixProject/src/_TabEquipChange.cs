/*
 * A tab that swaps or removes the equipment in one slot of a ship. OnShow stores the current
 * piece, the ship id and the slot position, and derives the equip type the slot accepts. It then
 * redraws the banner for the current piece and a list of candidate pieces of that type. Choosing a
 * candidate or pressing unwield first asks the ship yard whether a tech clone bonus would be lost.
 * If one would be, a yes/no alert must be confirmed, and after the change the top equip dialog
 * closes and the tech clone state is refreshed. Awake rebinds every widget by path, replacing
 * serialized references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _TabEquipChange : TabViewBase
{
    [SerializeField]
    private ListView _listView;
    [SerializeField]
    private Text _textUnequip;
    [SerializeField]
    private Text _textEquipName;
    [SerializeField]
    private Text _textProperty;
    [SerializeField]
    private Image _imgIcon;
    [SerializeField]
    private Image _imgQua;
	[SerializeField]
	private Button _btnUnwield;

    private P_ShipEquip _equip;
    private int _shipId;
    private int _pos;
    private int _etype;

    public override void OnCreate()
    {
        // Registered once, but it reads _equip and _shipId when clicked, so it always acts on the
        // latest OnShow.
        _btnUnwield.onClick.AddListener(() =>
        {
            if (_equip != null)
            {
                //卸下装备判断和科技
                cfg_ship_tech_clone techClone = Uinfo.Instance.ShipYard.CheckTechCloneConditionWhenChangeEquip(_shipId, Cfg.Equip.GetEquipQua(_equip.id), 0);
                if (techClone != null)
                {
                    _AlertYesNo alert = Alert.YesNo(Lang.Get(string.Format(Lang.Get("当前操作会导致本舰<color=#FFCC00FF>{0}</color>加成失效，是否继续？"), techClone.name)));
                    alert.SetYesButonText(Lang.Get("继续"));
                    alert.SetNoButonText(Lang.Get("取消"));
                    // Rich text is enabled only for this alert so the colored tech name renders.
                    // It is turned off again only in the confirm path.
                    alert.AlertText.supportRichText = true;
                    alert.SetYesCallback(() =>
                    {
                        alert.Close();
                        alert.AlertText.supportRichText = false;

                        // After a confirmed take-off, close the equip dialog, update the tech
                        // clone record for the removal, and refresh the shown tech clone and its
                        // values with false.
                        Uinfo.Instance.ShipYard.TakeOffEquip(_equip, () =>
                        {
                            DialogManager.CloseDialog<_D_Top_Airship_Equip>();
                            Uinfo.Instance.ShipYard.MotifyTechCloneEquipTakeOff(techClone);
                            Uinfo.Instance.ShipYard.RefreshShowTechClone(_shipId);
                            Uinfo.Instance.ShipYard.RefreshTechClonesAddValue(_shipId, false);
                        });
                    });

                }
                else
                {
                    Uinfo.Instance.ShipYard.TakeOffEquip(_equip, () =>
                    {
                        DialogManager.CloseDialog<_D_Top_Airship_Equip>();
                    });
                }
            }
        });
    }
    public void OnShow(P_ShipEquip equip, int shipId, int pos)
    {
        _equip = equip;
        _shipId = shipId;
        _pos = pos;
        // The slot's accepted equip type is cast to int so RefreshEquipList can compare it with
        // each piece's e_id.
        _etype = (int)Cfg.Ship.GetEquipType(_shipId, _pos);

        RefreshCurEquip();
        RefreshEquipList();
    }

    private void RefreshCurEquip()
    {
        // With no piece, only the unequipped text shows. With a piece, the icon frame, name in its
        // quality color, power text, quality frame and unwield button show instead.
        bool hasEquip = _equip != null;
        _textUnequip.gameObject.SetActive(!hasEquip);
        _imgIcon.transform.parent.gameObject.SetActive(hasEquip);
        _btnUnwield.gameObject.SetActive(hasEquip);
        _textEquipName.gameObject.SetActive(hasEquip);
        _textProperty.gameObject.SetActive(hasEquip);
        if (hasEquip)
        {
            int qua = Cfg.Equip.GetEquipQua(_equip.e_id, _equip.model);
            _imgIcon.sprite = Cfg.Equip.GetEquipIcon(_equip.e_id, _equip.model);
            _textEquipName.text = Cfg.Equip.GetEquipName(_equip.e_id, _equip.model);
            _textEquipName.color = _ColorConfig.GetQuaColor(qua);
            _textProperty.text = Cfg.Equip.GetEquipTypeName(Cfg.Equip.GetEquipPower(_equip.e_id, _equip.model), "ffff66ff");
            _imgQua.sprite = SpriteConfig.GetQuaIcon(qua);
        }
    }

    private void RefreshEquipList()
    {
        // Candidates come from GetShipEquip(0), filtered to the slot's type. The comparator sorts
        // by model descending, so models 1, 3, 2 are listed as 3, 2, 1. Order among equal models
        // is not fixed.
        List<P_ShipEquip> equips = Uinfo.Instance.ShipYard.GetShipEquip(0).Where(equip => (int)equip.e_id == _etype).ToList();
        equips.Sort((a, b) =>
        {
            if (a.model > b.model)
                return -1;
            else if (a.model == b.model)
                return 0;
            else
                return 1;
        });

        // The list is rebuilt from scratch, and each row gets OnSelectEquip as its pick callback.
        // The scroll view then returns to the top, normalized y 1.
        _listView.Clear();
        foreach (var item in equips)
        {
            _EquipChangeListItem listItem = _listView.AddItem<_EquipChangeListItem>();
            listItem.Refresh(item, _shipId, OnSelectEquip);
        }
        _listView.ScrollRect.normalizedPosition = Vector2.up;
    }

    private void OnSelectEquip(P_ShipEquip selectEquip)
    {
        // With no current piece there is nothing whose bonus could be lost, so the check is
        // skipped and the piece is equipped directly.
        cfg_ship_tech_clone techClone = _equip == null ? null :
        Uinfo.Instance.ShipYard.CheckTechCloneConditionWhenChangeEquip(_shipId,
            Cfg.Equip.GetEquipQua(_equip.id), Cfg.Equip.GetEquipQua(selectEquip.id));
        if (techClone != null)
        {
            _AlertYesNo alert = Alert.YesNo(Lang.Get(string.Format(Lang.Get("卸下/更换{0}将会导致本舰{1}加成失效"), Cfg.Equip.GetEquipName(_equip.e_id, _equip.model), techClone.name)));
            alert.SetYesButonText(Lang.Get("继续"));
            alert.SetNoButonText(Lang.Get("取消"));
            alert.SetYesCallback(() =>
            {
                alert.Close();
                // The slot number comes from ship config by position. PutOnEquip gets both the new
                // piece and the one it replaces, which may be null.
                int slot = Cfg.Ship.GetEquipSlot(_shipId, _pos);
                Uinfo.Instance.ShipYard.PutOnEquip(_shipId, slot, selectEquip, _equip, () =>
                {
                    DialogManager.CloseDialog<_D_Top_Airship_Equip>();
                    Uinfo.Instance.ShipYard.MotifyTechCloneEquipTakeOff(techClone);
                    Uinfo.Instance.ShipYard.RefreshShowTechClone(_shipId);
                    Uinfo.Instance.ShipYard.RefreshTechClonesAddValue(_shipId, true);
                });
            });
        }
        else
        {
            int slot = Cfg.Ship.GetEquipSlot(_shipId, _pos);
            Uinfo.Instance.ShipYard.PutOnEquip(_shipId, slot, selectEquip, _equip, () =>
            {
                DialogManager.CloseDialog<_D_Top_Airship_Equip>();
            });
        }

    }
    public override void OnClose()
    {
    }
    public override void Awake()
    {
        base.Awake();
        _listView = ListView.Create<_EquipChangeListItem>(this.transform.Find("Scroll View"));
        _textUnequip = transform.FindText("Banner/UnEquip", true);
        _textEquipName = transform.FindText("Banner/Name", true);
        _textProperty = transform.FindText("Banner/Property", true);
        _imgIcon = transform.Find<Image>("Banner/Equip/Icon", true);
        _imgQua = transform.Find<Image>("Banner/Equip/Qua", true);
        _btnUnwield = transform.FindButton("Banner/Button", true);
    }
}
