/*
 * Shows one ship's details: its name, type icon, attributes, level progress, twelve equipment
 * slots and radar, plus lock states for the reform and tech-clone buttons. InitRef resolves every
 * widget, and OnShow then stores the ship id in _shipId. Every refresh method and event handler
 * reads _shipId to look the ship up again in Uinfo.Instance.ShipYard and Cfg.Ship. OnCreate
 * subscribes to EventCenter so that changes to level, quality, experience, equipment, items or
 * resources redraw only the affected parts. Equipment arrives through a callback into InitEquips,
 * which ignores the result once the dialog is no longer showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// 飞机界面
/// </summary>
public class _D_Airship : Dialog
{
    #region UI components
    [HideInInspector] public Text TextLevel;

    private Button _btnReform;
    private GameObject _refrom;
    private GameObject _btnLockReform;
    private GameObject _effectShipReform;
    private Text _reformLv;
    /// <summary>
    /// Each array index is a slot position as returned by Cfg.Ship.GetEquipPos. The order of
    /// construction in InitRef, not the child names, decides which widget shows which position.
    /// </summary>
    private _ShipEquipItem[] _equipItems;
    private Text _textShipName;
    private Text _textShipType;
    private Text _textAtkRate;
    /// <summary>
    /// The ship type is 1-based and picks the icon at index type - 1.
    /// </summary>
    private GameObject[] _imgType;
    private Text _textProperty;
    private Text _textBattlePower;
    private Slider _lvSlider;
    private Button _btnOpenTechClone;
    private GameObject _tipTechClone;
    private Text _lvText;
    private TouchRotate _touchRotate;
    private Button _btnOpenRadar;
    private Button _btnShipLvUp;
    private Button _tipBtn;
    private _ShipRadarItem _radarInfo;
    private Button _tipBtn1;
    #endregion

    protected override void InitRef()
    {
        _touchRotate = new TouchRotate(transform.Find("_D_Airship02/TouchPanel"));
        TextLevel = transform.Find<Text>("_D_Airship02/Button/01/TextLevel", true);
        _btnReform = transform.Find<Button>("_D_Airship02/Button/02", true);
        // This is the same object as _btnReform. CheckOpenLevel always toggles it opposite to
        // _btnLockReform.
        _refrom = transform.Find<Button>("_D_Airship02/Button/02", true).gameObject;
        _btnLockReform = transform.Find<Button>("_D_Airship02/Button/02Lock", true).gameObject;
        _effectShipReform = transform.Find("_D_Airship02/Button/02/RedPoint").gameObject;
        _reformLv = transform.Find<Text>("_D_Airship02/Button/02Lock/Text", true);
        // The order sets the position mapping. For example, position 0 is Equip01/02, position 3
        // is Equip01/01 and position 5 is Equip02/01.
        _equipItems = new[]
        {
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip01/02")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip01/03")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip01/04")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip01/01")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip02/02")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip02/01")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip02/03")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip02/04")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip03/01")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip03/02")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip03/03")),
            new _ShipEquipItem(transform.Find("_D_Airship02/Equip/Equip03/04"))
        };
        _imgType = new[]
        {
            transform.Find<Image>("_D_Airship02/Inf/Image01", true).gameObject,
            transform.Find<Image>("_D_Airship02/Inf/Image02", true).gameObject,
            transform.Find<Image>("_D_Airship02/Inf/Image03", true).gameObject,
            transform.Find<Image>("_D_Airship02/Inf/Image04", true).gameObject,
            transform.Find<Image>("_D_Airship02/Inf/Image05", true).gameObject
        };
        _textShipName = transform.Find<Text>("_D_Airship02/Inf/TextName", true);
        _textShipType = transform.Find<Text>("_D_Airship02/Inf/TextType", true);
        _textAtkRate = transform.Find<Text>("_D_Airship02/Inf/TextAtkRate", true);
        _textProperty = transform.Find<Text>("_D_Airship02/Inf/TextProperty", true);
        _textBattlePower = transform.Find<Text>("_D_Airship02/Inf/TextPoint", true);
        _lvSlider = transform.Find<Slider>("_D_Airship02/Button/01/Slider", true);
        _btnOpenTechClone = transform.Find<Button>("_D_Airship02/Button/03", true);
        _tipTechClone = transform.Find("_D_Airship02/Button/03/RedPoint").gameObject;
        _lvText = transform.Find<Text>("_D_Airship02/Button/01/Slider/Text", true);
        _radarInfo = new _ShipRadarItem(transform.Find("_D_Airship02/Equip/Equip04"));
        _btnShipLvUp = transform.Find<Button>("_D_Airship02/Button/01", true);

        _tipBtn = transform.Find<Button>("_D_Airship02/HelpButton", true);
        // The info panel itself is clickable and opens the same property tip as the help button.
        _tipBtn1 = transform.Find<Button>("_D_Airship02/Inf", true);

        BtnClose = transform.Find<Button>("_D_Airship02/CloseBtn/Button", true);
        BtnRecharge = transform.Find<Button>("_D_Airship02/Title_Main/Button", true);
        BtnHelp = transform.Find<Button>("_D_Airship02/Title_Main/Btn_Help", true);
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    /// <summary>
    /// This is the number of positions InitEquips walks. It equals the length of _equipItems, and
    /// the loop also skips any index past the array.
    /// </summary>
    private readonly int MAX_EQUIP_NUM = 12;

    /// <summary>
    /// Maps a slot position to the equipment in it. InitEquips rebuilds it each time, and slot
    /// click handlers read it when clicked rather than when created.
    /// </summary>
    private readonly Dictionary<int, P_ShipEquip> _dic = new Dictionary<int, P_ShipEquip>();

    protected override void OnCreate()
    {
        Instance = this;
        helpType = HelpType.AirShip;

        InitEvents();

        // The handlers read _shipId when clicked, so they always act on the ship from the latest
        // OnShow.
        _btnOpenTechClone.onClick.AddListener(
            () =>
            {
                DialogManager.Show<_D_Top_TechClone>().OnShow(_shipId);
                Game.Instance.AudioManager.PlaySound(AudioType.SE, 95, 1f);
            });

        _tipBtn.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_ShipPropertyTip>().OnShow(_shipId);
            Game.Instance.AudioManager.PlaySound(AudioType.SE, 9, 1f);
        });

        _tipBtn1.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_ShipPropertyTip>().OnShow(_shipId);
            Game.Instance.AudioManager.PlaySound(AudioType.SE, 9, 1f);
        });
    }

    /// <summary>
    /// Called from every OnShow rather than once in OnCreate. Both handlers pass the current
    /// _shipId.
    /// </summary>
    private void InitButtons()
    {
        _btnReform.onClick.SetListener(OnClickShipReformBtn);
        _btnShipLvUp.onClick.SetListener(OnClickShipUpgradeBtn);
    }

    private void OnClickShipReformBtn()
    {
        DialogManager.Show<_D_Top_ShipReform>().OnShow(_shipId);
        Game.Instance.AudioManager.PlaySound(AudioType.SE, 106, 1f);
    }

    private void OnClickShipUpgradeBtn()
    {
        DialogManager.Show<_D_ShipUpgrade>().OnShow(_shipId);
    }

    /// <summary>
    /// Some events get several listeners. ShipLvChanged, for example, updates the level text, runs
    /// CheckOpenLevel, and refreshes experience and locked slots. Handlers that call FindShip do
    /// not null-check its result, so they rely on OnShow having set a valid _shipId.
    /// </summary>
    private void InitEvents()
    {
        EventCenter.Instance.ShipLvChanged.AddListener(() =>
        {
            var info = Uinfo.Instance.ShipYard.FindShip(_shipId);
            TextLevel.text = string.Format(Lang.Get("Lv.{0}"), info.ship_lv);
        });
        EventCenter.Instance.ShipStarLvChanged.AddListener(CheckOpenLevel);
        EventCenter.Instance.ShipQuaChanged.AddListener(() =>
        {
            var info = Uinfo.Instance.ShipYard.FindShip(_shipId);
            // Unlike RefreshAttribute, this format adds the bracketed type name, so whichever runs
            // last decides the shown name. star_lv is used as an index into Constans.ReformNum.
            _textShipName.text = string.Format("<Color={0}>[{1}]{2} {3}</Color>",
                _ColorConfig.GetQuaColorText(info.qua),
                Cfg.Ship.GetShipTypeName(_shipId),
                Cfg.Ship.GetShipName(_shipId),
                Constans.ReformNum[info.star_lv]);
            ShowShip(info.ship_id);
        });
        EventCenter.Instance.ShipExpChanged.AddListener(RefreshExp);
        EventCenter.Instance.ShipAttributeChanged.AddListener(RefreshAttribute);
        EventCenter.Instance.ShipEquipUpgrade.AddListener((slot) =>
        {
            InitEquips(Uinfo.Instance.ShipYard.GetShipEquip(_shipId));
        });
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            InitEquips(Uinfo.Instance.ShipYard.GetShipEquip(_shipId));
        });
        EventCenter.Instance.UpdateResInfo.AddListener((res) =>
        {
            InitEquips(Uinfo.Instance.ShipYard.GetShipEquip(_shipId));
        });
        EventCenter.Instance.UpdatePlayerItem.AddListener(RefreshCanShowNoticeTip);
        EventCenter.Instance.UpdateResInfo.AddListener((res) =>
        {
            RefreshCanShowNoticeTip();
        });
        EventCenter.Instance.ShipLvChanged.AddListener(CheckOpenLevel);
        EventCenter.Instance.ShipNewEquip.AddListener(RefreshEquip);
        EventCenter.Instance.ShipLvChanged.AddListener(() =>
        {
            RefreshExp();
            // Only slots whose UnlockTag is false are reset here. Unlocked slots keep their
            // content until InitEquips runs again.
            for (int i = 0; i < _equipItems.Length; i++)
            {
                var item = _equipItems[i];
                if (!item.UnlockTag)
                {
                    item.RefreshBlank(0, 0, false, null, -1);
                }
            }
        });
        EventCenter.Instance.PlayerLvUp.AddListener(CheckOpenLevel);
        EventCenter.Instance.ShipQuaChanged.AddListener(RefreshTechCloneTip);
        EventCenter.Instance.ShipNewEquip.AddListener((i) => RefreshTechCloneTip());
        EventCenter.Instance.ShipEquipUpgrade.AddListener((i) => RefreshTechCloneTip());
        EventCenter.Instance.TechCloneUpdate.AddListener(RefreshTechCloneTip);
        EventCenter.Instance.ChangeShipRadar.AddListener(ShowRadar);
    }

    protected override void OnClose()
    {
        _ShipDisplayControl.Instance.CloseShipShow();
        base.OnClose();
    }

    /// <summary>
    /// _shipId must be assigned first because every call below reads it. Equipment is filled later
    /// through a callback, while the other parts are drawn right away.
    /// </summary>
    public void OnShow(P_ShipInfo info)
    {
        _shipId = info.ship_id;

        _textShipType.text = Cfg.Ship.GetShipTypeNameByType(Cfg.Ship.GetShipType(_shipId));
        for (int i = 0; i < _imgType.Length; i++)
        {
            // With ship type 2, only _imgType[1] stays active. A type outside 1 to 5 hides all
            // five icons.
            _imgType[i].SetActive(i == Cfg.Ship.GetShipType(_shipId) - 1);
        }
        ShowShip(info.ship_id);
        RefreshAttribute();
        RefreshCanShowNoticeTip();
        // InitEquips receives the list whenever ShipYard delivers it, which may be after OnShow
        // returns.
        Uinfo.Instance.ShipYard.RefreshShipEquip(info.ship_id, InitEquips);

        CheckOpenLevel();
        InitButtons();
        RefreshTechCloneTip();
        ShowRadar();
        ExposedUI.Expose(new S_ModifyEntryButton(_btnReform, info));
    }

    public void ShowRadar()
    {
        _radarInfo.ShowRadar(_shipId);
        RefreshAttribute();
    }

    void RefreshTechCloneTip()
    {
        // These events can fire while the dialog is closed, so the tip is only recomputed while it
        // is shown.
        if (DialogManager.IsDialogShown("_D_Airship"))
        {
            Uinfo.Instance.ShipYard.RefreshShowTechClone(_shipId);
            _tipTechClone.SetActive(Uinfo.Instance.ShipYard.CheckHasTechCloneUnlock(_shipId));
        }
    }
    void ShowShip(int shipId)
    {
        _ShipDisplayControl.Instance.ShowShip(shipId, _ShipDisplayControl.DisplayMode.AutoRotateOnly);
    }
    /// <summary>
    /// Rebuilds the name, level text, attack rate, property block and battle score, then finishes
    /// with RefreshExp so the level bar stays consistent.
    /// </summary>
    void RefreshAttribute()
    {
        P_ShipInfo info = Uinfo.Instance.ShipYard.FindShip(_shipId);
        _textShipName.text = string.Format("<Color={0}>{1} {2} </Color>",
            _ColorConfig.GetQuaColorText(info.qua),
            Cfg.Ship.GetShipName(_shipId),
            Constans.ReformNum[info.star_lv]);
        TextLevel.text = string.Format(Lang.Get("Lv.{0}"), info.ship_lv);

        int weaponAttack = Uinfo.Instance.ShipYard.GetWeaponDmg(info);
        string weaponTitle = info.GetEquipTypeName();
        // The interval is printed with one decimal place. For example, 2 is shown as 2.0.
        _textAtkRate.text = string.Format("<Color=#00ccffff>" + Lang.Get("攻击频率") + "</Color> : {0:0.0}", info.atk_interval);

        int hit = Cfg.Ship.GetPlayerShipData(_shipId).hit;
        int miss = Cfg.Ship.GetPlayerShipData(_shipId).miss;

        // The first line's label comes from the ship's equip type name; the others are fixed
        // localized labels.
        _textProperty.text = string.Format("<Color=#00ffccff>" + weaponTitle + " :</Color> {0}\n", weaponAttack) +
                             string.Format("<Color=#00ffccff>" + Lang.Get("激光防御") + " :</Color> {0}\n", info.shield) +
                             string.Format("<Color=#00ffccff>" + Lang.Get("制空防御") + " :</Color> {0}\n", info.anti_aircraft) +
                             string.Format("<Color=#00ffccff>" + Lang.Get("士兵载量") + " :</Color> {0}\n", info.hp_max);

        _textBattlePower.text = string.Format("<Color=#ff33ffff>" + Lang.Get("战舰评分") + " : {0}</Color>", Cfg.Ship.GetShipScore(_shipId));

        RefreshExp();
    }

    /// <summary>
    /// GetShipLvUpExp gives the experience threshold of a level. The bar shows progress from the
    /// current level's threshold to the next. Suppose level 5 starts at 1000, level 6 at 1500, and
    /// exp is 1200. The text then reads 200/500 and the slider is 0.4.
    /// </summary>
    void RefreshExp()
    {
        var info = Uinfo.Instance.ShipYard.FindShip(_shipId);
        int level = info.ship_lv;
        int type = Cfg.Ship.GetShipType(_shipId);
        var from = info.ship_exp - Cfg.Ship.GetShipLvUpExp(type, level);
        // At MAX_LEVEL there is no next threshold, so the text shows the level and the bar is
        // full.
        if (level + 1 <= Cfg.Ship.MAX_LEVEL)
        {
            var pass = Cfg.Ship.GetShipLvUpExp(type, level + 1) - Cfg.Ship.GetShipLvUpExp(type, level);
            _lvText.text = from + "/" + pass;
            _lvSlider.value = (float)from / pass;
        }
        else
        {
            _lvText.text = string.Format(Lang.Get("Lv.{0}"), level);
            _lvSlider.value = 1;
        }
    }

    /// <summary>
    /// There are three outcomes. If the player level is too low, the lock shows the required level.
    /// If the ship cannot go higher, the lock shows the top-model message. Otherwise the reform
    /// button is shown.
    /// </summary>
    void CheckOpenLevel()
    {
        var info = Uinfo.Instance.ShipYard.FindShip(_shipId);
        if (Uinfo.Instance.Player.Info.ulevel >= Uinfo.Instance.ShipYard.UnlockReformLv)
        {
            // Reform stays locked once the ship is flagged as non-upgradable or its star level has
            // reached the maximum, even when the player level would allow it.
            if (info.disable_update_star == 1 || info.star_lv >= info.max_star_lv)
            {
                _btnLockReform.SetActive(true);
                _refrom.SetActive(false);
                _reformLv.text = Lang.Get("您已达最高型号");
            }
            else
            {
                _btnLockReform.SetActive(false);
                _refrom.SetActive(true);
            }
        }
        else
        {
            _btnLockReform.SetActive(true);
            _refrom.SetActive(false);
            _reformLv.text = string.Format(Lang.Get("Lv.{0} 开启"), Uinfo.Instance.ShipYard.UnlockReformLv);
        }
    }

    /// <summary>
    /// Position by position, each slot is set to one of four states in this priority: equipped,
    /// unlocked but empty, the next slot to unlock, or locked.
    /// </summary>
    void InitEquips(List<P_ShipEquip> elist)
    {
        var instance = DialogManager.GetInstanceOfDialog<_D_Airship>();
        // Callbacks can arrive after the dialog is closed, and then they are dropped.
        if (instance == null || !instance.IsShowing) return;

        var tempShipEquipList = elist;
        // The list fetched with id 0 is passed to each slot widget as allShipEquip.
        var allShipEquip = Uinfo.Instance.ShipYard.GetShipEquip(0);
        var currentUnlockedSlotNum = Cfg.Equip.UnlockEquipSlotNum(Uinfo.Instance.ShipYard.GetShipLv(_shipId));
        var probableUnlockSlotNum = Cfg.Ship.GetEquipPosUnlockOrder(_shipId);
        // The ship level gives how many slots are open, and the first that many entries of the
        // unlock order are the open positions. For example, with order [3, 0, 5, ...] and a count
        // of 2, positions 3 and 0 are open and 5 is the next to unlock. GetRange requires the
        // count to be no larger than the order's length.
        var unlockedEquipSlots = probableUnlockSlotNum.GetRange(0, currentUnlockedSlotNum);
        var unlockingSlot = -1;
        if (currentUnlockedSlotNum < probableUnlockSlotNum.Count)
        {
            unlockingSlot = probableUnlockSlotNum[currentUnlockedSlotNum];
        }

        _dic.Clear();
        for (int i = 0; i < tempShipEquipList.Count; i++)
        {
            P_ShipEquip info = tempShipEquipList[i];
            var position = Cfg.Ship.GetEquipPos(_shipId, info.uship_slot);
            // If two equipment entries map to the same position, the first one is kept.
            if (!_dic.ContainsKey(position))
            {
                _dic.Add(position, info);
            }
        }

        JDDebug.Dump(unlockedEquipSlots, "");
        for (int i = 0; i < MAX_EQUIP_NUM; i++)
        {
            if (i >= _equipItems.Length) continue;

            // pos is a per-iteration copy captured by the click handler.
            int pos = i;
            if (_dic.ContainsKey(pos))
            {
                _equipItems[i].Init(pos, _shipId, _dic[i], allShipEquip, () =>
                {
                    Game.Instance.AudioManager.PlaySound(AudioType.UI, 106, 1f);
                    DialogManager.Show<_D_Top_Airship_Equip>().OnShow(_dic[pos], _shipId, pos);
                });
            }
            else if (unlockedEquipSlots.Contains(pos))
            {
                _equipItems[i].Init(pos, _shipId, allShipEquip);
            }
            else if (unlockingSlot == i)
            {
                // The slot next in line is given the count of currently open slots instead of a
                // position.
                _equipItems[i].Init(currentUnlockedSlotNum);
            }
            else
            {
                _equipItems[i].Init(-1);
            }
        }
    }

    /// <summary>
    /// Acts only while the dialog is shown. It reloads equipment and attributes for _shipId.
    /// </summary>
    public void RefreshEquip(int shipId)
    {
        if (DialogManager.IsDialogShown("_D_Airship"))
        {
            Uinfo.Instance.ShipYard.RefreshShipEquip(_shipId, InitEquips);
            RefreshAttribute();
        }
    }

    /// <summary>
    /// Several item and resource events in one frame start just one coroutine. The flag stays set
    /// until that coroutine runs.
    /// </summary>
    private void RefreshCanShowNoticeTip()
    {
        if (!_redPointNeedRefresh)
        {
            _redPointNeedRefresh = true;
            StartCoroutine(DelayRefreshNoticeTip());
        }
    }

    IEnumerator DelayRefreshNoticeTip()
    {
        // Waits one frame so all updates in the current frame are applied before the check.
        yield return null;
        _redPointNeedRefresh = false;
        bool showtip = Uinfo.Instance.ShipYard.CanUpgradeShipModel(_shipId);
        _effectShipReform.SetActive(showtip);
    }

    #region Fieleds

    public static _D_Airship Instance;

    /// <summary>
    /// Stays 0 until the first OnShow.
    /// </summary>
    private int _shipId;

    /// <summary>
    /// Perf Optimization
    /// </summary>
    bool _redPointNeedRefresh;

    #endregion

}
