/*
 * Drives one equipment slot on a ship screen, switching its child objects between three looks:
 * occupied, unlocked but empty, and locked. The constructor caches child nodes by path. One of the
 * three Init overloads has to run next, because it resets every overlay, fetches the Button that
 * RefreshBlank and Refresh attach listeners to, and records the slot position and ship id. Refresh
 * and RefreshBlank then fill in the look, and the occupied and empty overloads also register an
 * S_EquipSlot through ExposedUI. HasEquip and the SetEffect pair read the state left in UnlockTag,
 * _type and _model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//舰船装备栏
public class _ShipEquipItem
{
    private GameObject _equipBusy;      //装备已占用状态
    private GameObject _objUnlock;          //装备孔解锁状态
    private GameObject _objLockText;        //下一级解锁提示
    private Text _textUnlockCondition;  //下一级解锁条件
    private EquipEffect _equipEffect;   //free解锁动画
    private Image _imgBack;             //品质图片背景
    private Image _imgIcon;             //装备图片
    private GameObject _imgLvUp;            //可升级状态
    private GameObject _corner;         //空闲但替换更优装备
    private int _shipId;
    private Button Btn;
    private Canvas _canvas;
    /// <summary>
    /// Slot position, set only by the Init overloads that take pos and read by the unlocked slot's
    /// click handler.
    /// </summary>
    public int Pos { get; private set; }
    /// <summary>
    /// _type holds the equipped item's EquipType as an int and _model its model; both blank-slot
    /// Init overloads set them to 0, and HasEquip treats a _type of 0 as empty.
    /// </summary>
    private int _type;
    private int _model;
    public bool UnlockTag { get; private set; }
    private readonly Transform transform;
    public _ShipEquipItem(Transform t)
    {
        transform = t;
        _equipBusy = t.Find("Image").gameObject;
        _objUnlock = t.Find("Image_Free").gameObject;
        _objLockText = t.Find("Lock").gameObject;
        _textUnlockCondition = UguiExtension.Find<Text>(transform,"Lock/Text");
        _equipEffect = new EquipEffect(_objUnlock.transform);
        _imgBack = UguiExtension.Find<Image>(transform,"Image");
        _imgIcon = UguiExtension.Find<Image>(transform,"Image/ShipIcon_01");
        _imgLvUp = t.Find("PFB_Can_be_upgraded").gameObject;
        _corner = t.Find("corner").gameObject;
    }

    /// <summary>
    /// Shows the slot without equipment. When unlocked, it sets UnlockTag, shows the free marker
    /// with its effect and wires a click that opens the equip dialog for the stored _shipId and
    /// Pos. When locked, it clears UnlockTag and the click listeners and, if nextUnlock is not -1,
    /// shows the level read from Cfg.Equip.SlotData[nextUnlock]. Btn must already be assigned, so
    /// call this from an Init overload.
    /// </summary>
    public void RefreshBlank(int shipid, int pos, bool isUnlock, List<P_ShipEquip> idleEquips = null, int nextUnlock=-1)
    {
        _equipBusy.SetActive(false);
        if (isUnlock)
        {
            UnlockTag = true;
            _imgIcon.gameObject.SetActive(false);
            _objUnlock.SetActive(true);
            _equipEffect.OnEnable();
            Btn.onClick.SetListener(() =>
            {
                DialogManager.Show<_D_Top_Airship_Equip>().OnShow(null, _shipId, Pos);

                //播放音频
                Game.Instance.AudioManager.PlaySound(AudioType.Sound,94);
            });

            // The slot's equip type comes from the shipid and pos arguments, and the corner marker
            // appears if any idle item has that type, stopping at the first match. The marker is
            // never hidden here, so Init clears it beforehand.
            if (idleEquips != null)
            {
                EquipType type = Cfg.Ship.GetEquipType(shipid, pos);
                for (int i = 0, imax = idleEquips.Count; i < imax; i++)
                {
                    P_ShipEquip idleEquip = idleEquips[i];
                    if (idleEquip.e_id == type)//有同类装备
                    {
                        _corner.SetActive(true);
                        break;
                    }
                }
            }
        }
        else
        {
            UnlockTag = false;
            Btn.onClick.RemoveAllListeners();
            if (nextUnlock != -1)
            {
                _objLockText.SetActive(true);
                _textUnlockCondition.text = String.Format(Lang.Get("Lv.{0}"), Cfg.Equip.SlotData[nextUnlock].lv) + "\n" + Lang.Get("解锁");
            }
        }
    }

    /// <summary>
    /// Shows an equipped item: records its type and model, swaps the icon and the quality
    /// background, and sets the upgrade badge from Cfg.Equip.IsLvUpEnough.
    /// </summary>
    public void Refresh(P_ShipEquip equip, List<P_ShipEquip> idleEquips, Action callback)
    {
        this._type = (int)equip.e_id;
        this._model = equip.model;
        _equipBusy.SetActive(true);
        _objUnlock.SetActive(false);
        _equipEffect.OnDisable();

        _imgIcon.gameObject.SetActive(true);
        _imgIcon.sprite = Cfg.Equip.GetEquipIconTransparent(equip.e_id, equip.model);
        _imgBack.sprite = Cfg.Equip.GetEquipQuaIcon(Cfg.Equip.GetEquipQua(equip.e_id, this._model));

        bool lvState = Cfg.Equip.IsLvUpEnough(equip.e_id, this._model);
        if (lvState)
        {
            _imgLvUp.SetActive(true);
        }
        else
        {
            _imgLvUp.SetActive(false);
        }

        if (idleEquips != null)
        {
            for (int i = 0, imax = idleEquips.Count; i < imax; i++)
            {
                P_ShipEquip idleEquip = idleEquips[i];
                // Only a strictly higher model of the same type counts as better: with model 2
                // equipped, an idle model 3 shows the corner and another model 2 does not.
                if (idleEquip.e_id == equip.e_id && idleEquip.model > this._model)
                {
                    _corner.SetActive(true);
                    break;
                }
            }
        }

        // A null callback leaves the button's current listeners untouched; otherwise they are
        // replaced by a single listener that invokes the callback.
        if (callback != null)
        {
            Btn.onClick.RemoveAllListeners();
            Btn.onClick.AddListener(() => { callback(); });
        }
    }

    /// <summary>
    /// Sets up an occupied slot. Btn, Pos and _shipId are assigned before Refresh because Refresh
    /// may rebind Btn, and UnlockTag is set true here because Refresh does not touch it.
    /// </summary>
    public void Init(int pos, int id, P_ShipEquip equip, List<P_ShipEquip> idleEquips, Action callback)
    {
        _objUnlock.SetActive(false);
        _objLockText.SetActive(false);
        _equipEffect.OnDisable();
        _imgLvUp.SetActive(false);
        _imgIcon.gameObject.SetActive(false);
        _corner.SetActive(false);
        _equipBusy.SetActive(true);

        Btn = transform.GetComponent<Button>();
        Pos = pos;
        _shipId = id;
        UnlockTag = true;
        Refresh(equip, idleEquips, callback);

        S_EquipSlot fix = new S_EquipSlot(Btn, equip.e_id, equip.uship_slot, equip.model, equip.star);
        ExposedUI.Expose(fix);
    }

    //初始化该槽为解锁槽(参数用于解锁提示)
    public void Init(int nextUnlock = -1)
    {
        // Locked slot: _type and _model are zeroed so HasEquip and SetEffectTrue see no item, and
        // RefreshBlank's locked branch clears UnlockTag; its shipid and pos arguments are not read
        // on that branch.
        _objUnlock.SetActive(false);
        _objLockText.SetActive(false);
        _equipEffect.OnDisable();
        _imgLvUp.SetActive(false);
        _imgIcon.gameObject.SetActive(false);

        _corner.SetActive(false);
        _equipBusy.SetActive(false);
        Btn = transform.GetComponent<Button>();
        _type = 0;
        _model = 0;
        RefreshBlank(0, 0, false, null, nextUnlock);
    }

    //初始化该槽为未装备装备
    public void Init(int pos, int id, List<P_ShipEquip> idleEquips)
    {
        // Unlocked empty slot: Pos and _shipId are set before RefreshBlank because its click
        // handler reads them. The exposed S_EquipSlot uses EquipType.Undefined and the slot number
        // from Cfg.Ship.GetEquipSlot.
        _objUnlock.SetActive(false);
        _objLockText.SetActive(false);
        _equipEffect.OnDisable();
        _imgLvUp.SetActive(false);
        _imgIcon.gameObject.SetActive(false);

        _corner.SetActive(false);
        _equipBusy.SetActive(false);
        Btn = transform.GetComponent<Button>();
        Pos = pos;
        _shipId = id;
        _type = 0;
        _model = 0;
        RefreshBlank(id, pos, true, idleEquips);
        int slot = Cfg.Ship.GetEquipSlot(_shipId, pos);

        S_EquipSlot fix = new S_EquipSlot(Btn, EquipType.Undefined, slot, 0, 0);
        ExposedUI.Expose(fix);
    }

    /// <summary>
    /// True only for an unlocked slot with a nonzero _type; a locked slot returns false before
    /// _type is checked.
    /// </summary>
    public bool HasEquip()
    {
        if (!UnlockTag)
        {
            return false;
        }

        if (_type == 0)
        {
            return false;
        }

        return true;
    }

    public void SetEffectFalse()
    {
        _imgLvUp.SetActive(false);
    }

    /// <summary>
    /// Recomputes the upgrade badge from the stored _type and _model, undoing SetEffectFalse.
    /// </summary>
    public void SetEffectTrue()
    {
        bool lvState = Cfg.Equip.IsLvUpEnough((EquipType)_type, _model);

        if (lvState)
        {
            _imgLvUp.SetActive(true);
        }
        else
        {
            _imgLvUp.SetActive(false);
        }
    }
}
