/*
 * Drives one slot in a fleet list, which shows one of three faces: a ship in the slot, an empty
 * slot, or a locked slot. The face depends on which Refresh overload is called. Awake looks up the
 * child objects by path and wires the buttons once, and Init stores the team id. Refresh with a
 * ship fills in the name, icon, level, soldier bar and notice marker. RefreshSoldier animates the
 * bar upward from the last fraction shown, which is kept in _exSoldier. SetState switches between
 * the Busy, Free and Lock children, and Hide sets the state to -2 and deactivates the whole slot.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;


public class _FleetItem : JDBehaviour
{
    /// <summary>
    /// State codes passed to SetState. Hide writes -2, which matches none of them.
    /// </summary>
    private const int STATE_FREE = 0;
    private const int STATE_BUSY = 1;
    private const int STATE_LOCK = -1;

    private Image _imageIcon;
    private Image _imageIconBg;
    private Text _textName;
    private Text _textRobotNum;
    private Slider _slider;
    private RectTransform _fillRect1;
    private RectTransform _fillRect2;
    public Text TextUnlockDesc;
    [Tooltip("战舰详情")]
    private Button _btnShipDetail;
    [Tooltip("补兵")]
    private Button _btnAddSoldier;
    [Tooltip("位置交换")]
    private Button _btnShipChange;
    [Tooltip("前往军港上阵")]
    private Button _btnGoToShipYard;
    [Tooltip("战舰等级")]
    public Text _textLevel;
    [Tooltip("提示战舰可升品或装备可升级或有专属科技可解锁")]
    private GameObject _noticeTip;
    private GameObject _busy;
    private GameObject _free;
    private GameObject _lock;
    /// <summary>
    /// Last fill fraction shown on the slider. -1 means nothing has been shown yet, so the first
    /// RefreshSoldier sets the value directly with no tween.
    /// </summary>
    private float _exSoldier = -1f;

    public P_ShipInfo ShipInfo { get; private set; }

    /// <summary>
    /// Holds the last value given to SetState, or -2 after Hide.
    /// </summary>
    public int _state { get; private set; }

    private int _teamid;

    public override void Awake()
    {
        // These lookups expect the prefab to have Busy, Free, Lock and Img_redmind children. Every
        // Refresh overload uses these fields, so Awake must run before any of them.
        _imageIcon = transform.Find<Image>("Busy/Icon/Img_icon");
        _imageIconBg = transform.Find<Image>("Busy/Icon/Img_bg");
        _textName = transform.Find<Text>("Busy/Text_name");
        _textRobotNum = transform.Find<Text>("Busy/Slider/Text_solider");
        _slider = transform.Find<Slider>("Busy/Slider");
        _fillRect1 = transform.Find<RectTransform>("Busy/Slider/Fill Area/FillRect1");
        _fillRect2 = transform.Find<RectTransform>("Busy/Slider/Fill Area/FillRect2");
        TextUnlockDesc = transform.Find<Text>("Lock/Text_lockdesc");
        _btnShipDetail = transform.Find<Button>("Busy/Btn_detail");
        _btnAddSoldier = transform.Find<Button>("Busy/Btn_addsoldier");
        _btnShipChange = transform.Find<Button>("Busy/Btn_exchange");
        _btnGoToShipYard = transform.Find<Button>("Free");
        _textLevel = transform.Find<Text>("Busy/Icon/Text_lv");
        _noticeTip = transform.Find("Img_redmind").gameObject;
        _busy = transform.Find("Busy").gameObject;
        _free = transform.Find("Free").gameObject;
        _lock = transform.Find("Lock").gameObject;

        InitButtons();
    }

    /// <summary>
    /// Returns this so the call can be chained after AddBehaviour when slots are created.
    /// </summary>
    public _FleetItem Init(int teamId)
    {
        _teamid = teamId;
        return this;
    }

    void InitButtons()
    {
        // The handler reads ShipInfo when clicked, so it acts on whichever ship the last busy
        // Refresh assigned. On success it redraws the bar. On failure it shows the returned
        // message if the player owns any soldiers, and otherwise opens the jump-confirm dialog for
        // soldiers.
        _btnAddSoldier.onClick.AddListener(() => {

            Uinfo.Instance.ShipYard.RecoverSoldier(
                ShipInfo.ship_id,
                () => {
                    RefreshSoldier();
                    MessageManager.Show(Lang.Get("士兵补充完毕"));
                },
                (msg) =>
                {
                    if (Uinfo.Instance.Soldier.GetAllSoldierNum() > 0)
                    {
                        Alert.Ok(msg);
                    }
                    else
                    {
                        DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Soldier,()=> { });
                    }
                }
                );
        });
        _btnShipDetail.SetListener(() => {
            DialogManager.Show<_D_Airship>().OnShow(ShipInfo);
            // The look_ship sound plays only while the notice marker is visible.
            if (_noticeTip.activeSelf) {
                Game.Instance.AudioManager.PlaySound(AudioType.Button, (int)AudioButtonEum.look_ship);//查看战舰详情
            }
        });
        _btnShipChange.SetListener(() => {
            DialogManager.Show<_D_Top_ChangeFleet>().OnShow(ShipInfo, _teamid);
        });
        _btnGoToShipYard.SetListener(() => {
            DialogManager.Show<_D_Top_ChangeFleet>().OnShow(null, _teamid);
        });
    }

    /// <summary>
    /// Binds the same exchange and go-to-shipyard handlers again. Both read ShipInfo and _teamid at
    /// click time, not at bind time.
    /// </summary>
    void RefreshButton()
    {
        _btnShipChange.SetListener(() => {
            DialogManager.Show<_D_Top_ChangeFleet>().OnShow(ShipInfo, _teamid);
        });
        _btnGoToShipYard.SetListener(() => {
            DialogManager.Show<_D_Top_ChangeFleet>().OnShow(null, _teamid);
        });
    }

    public void Refresh(P_ShipInfo info,int seq, int teamId)
    {
        // The state is set before activation, so the slot never appears with a stale face.
        SetState(STATE_BUSY);
        gameObject.SetActive(true);
        ShipInfo = info;
        // Writes the slot number into the passed object itself, so the caller's P_ShipInfo now
        // carries this seq.
        ShipInfo.seq = seq;
        _teamid = teamId;

        // {1} is the quality colour wrapping the type tag, name and reform numeral. The numeral is
        // taken from Constans.ReformNum by star_lv; for example, star_lv 2 reads entry 2.
        _textName.text = string.Format(
            "<Color={1}>{0} {2} {3}</Color>",
            Cfg.Ship.ShipTypeTag[Cfg.Ship.GetShipType(info.ship_id)],
            _ColorConfig.GetQuaColorText(Uinfo.Instance.ShipYard.GetShipQua(info.ship_id)),
            Cfg.Ship.GetShipName(info.ship_id),
            Constans.ReformNum[info.star_lv]
            );

        _imageIcon.sprite = Cfg.Ship.GetShipIcon(ShipInfo.ship_id, ShipInfo.star_lv);
        _imageIconBg.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(ShipInfo.ship_id));
        _textLevel.text = string.Format(Lang.Get("Lv.{0}"), info.ship_lv);

        RefreshSoldier();
        RefreshCanShowNoticeTip();
        RefreshButton();

        // Registers the exchange and detail buttons with ExposedUI on every busy refresh, tied to
        // the current ship.
        ExposedUI.Expose(new S_ShipChangeBtn(_btnShipChange, Uinfo.Instance.ShipYard.FreeShipSlots, info));
        ExposedUI.Expose(new S_ShipListItem(_btnShipDetail, ShipInfo));
    }

    public void Refresh()
    {
        SetState(STATE_FREE);
        gameObject.SetActive(true);

        // Only the empty-slot button is exposed. ShipInfo keeps whatever the last busy Refresh
        // set.
        ExposedUI.Expose(new S_ShipListEmptyItem(_btnGoToShipYard, _teamid));
    }

    /// <summary>
    /// The argument picks the unlock text: 1 and 5 each have their own message, and any other value
    /// shows the tech level minus one. The tab passes MaxFleetCount, so with 3 the text asks for
    /// tech level 2.
    /// </summary>
    public void Refresh(int unlockShipSlot)
    {
        SetState(STATE_LOCK);
        gameObject.SetActive(true);
        //解锁需求
        if(unlockShipSlot == 1)
        {
            TextUnlockDesc.text = string.Format(Lang.Get("指挥官Lv.{0}时解锁"), 9);
        }
        else if (unlockShipSlot == 5)
        {
            TextUnlockDesc.text = string.Format(Lang.Get("完成王座厅任务主舰位扩充6解锁"));
        }
        else
        {
            TextUnlockDesc.text = string.Format(Lang.Get("科技：{0} Lv.{1}时解锁"), Lang.Get("舰位扩充"), unlockShipSlot - 1);
        }
    }

    public void Hide()
    {
        // -2 is outside the three state constants and marks a hidden slot.
        _state = -2;
        gameObject.SetActive(false);
    }

    void SetState(int state)
    {
        _state = state;

        switch (state)
        {
            case STATE_FREE:
                _free.SetActive(true);
                _busy.SetActive(false);
                _lock.SetActive(false);
                _noticeTip.SetActive(false);
                break;
            // The busy case leaves the notice marker as it was. A busy Refresh sets it right
            // afterwards in RefreshCanShowNoticeTip.
            case STATE_BUSY:
                _free.SetActive(false);
                _busy.SetActive(true);
                _lock.SetActive(false);
                break;
            case STATE_LOCK:
                _free.SetActive(false);
                _busy.SetActive(false);
                _lock.SetActive(true);
                _noticeTip.SetActive(false);
                break;

            // Any unknown state hides the whole slot.
            default:
                gameObject.SetActive(false);
                break;
        }
    }

    public void RefreshSoldier()
    {
        _textRobotNum.text = string.Format("{0}/{1}", ShipInfo.hp, ShipInfo.hp_max);
        // Both values are cast to float, so 150/200 gives 0.75 rather than 0. If hp_max is 0 the
        // result is NaN or infinity, not an exception.
        float target = (float)ShipInfo.hp / (float)ShipInfo.hp_max;
        // The fill art is chosen from the fraction already on screen, so it matches the slider
        // while the tween runs. Example: going from 0.4 to 1.0 keeps FillRect1 during the tween
        // and switches to FillRect2 when it completes.
        SetFillRect(_exSoldier >= 0 ? _exSoldier : target);
        DoAddSoliderEff(target);

        // The add-soldier button is enabled only while hp is below max.
        _btnAddSoldier.interactable = ShipInfo.hp < ShipInfo.hp_max;
        ExposedUI.Expose(new S_ShipChargeBtn(_btnAddSoldier, ShipInfo.hp >= ShipInfo.hp_max));
    }

    void DoAddSoliderEff(float percent)
    {
        // The bar tweens only when it grows from a known value. For example, 0.5 to 0.8 tweens
        // over 0.5 s and then stores 0.8. A first display or a decrease snaps at once.
        if (_exSoldier >= 0 && _exSoldier < percent)
        {
            _slider.DOValue(percent, 0.5f).OnComplete(() => {
                SetFillRect(percent);
                _exSoldier = percent;
            });
        }
        else
        {
            _slider.value = percent;
            _exSoldier = percent;
        }
    }

    void SetFillRect(float percent)
    {
        // 199/200 = 0.995 uses FillRect2, while 198/200 = 0.99 is not above the threshold and
        // keeps FillRect1.
        if (percent > 0.99)  //99.1%
        {
            _slider.fillRect = _fillRect2;
            _fillRect1.gameObject.SetActive(false);
            _fillRect2.gameObject.SetActive(true);
        }
        else
        {
            _slider.fillRect = _fillRect1;
            _fillRect1.gameObject.SetActive(true);
            _fillRect2.gameObject.SetActive(false);
        }
    }

    public void RefreshCanShowNoticeTip()
    {
        int shipid = ShipInfo.ship_id;
        // The checks short-circuit, so evaluation stops at the first one that returns true.
        bool hasNoticeTip = Uinfo.Instance.ShipYard.CanSwitchBetterEquip(shipid)
                                || Uinfo.Instance.ShipYard.CanUpgradeEquip(shipid)
                                || Uinfo.Instance.ShipYard.CheckHasTechCloneUnlock(shipid)
                                || Uinfo.Instance.ShipYard.CanUpgradeShipModel(shipid);
        _noticeTip.SetActive(hasNoticeTip);
    }

    public bool HasShipNotice()
    {
        // This reads the marker's own active flag. It is false after a Free or Lock state until
        // RefreshCanShowNoticeTip turns it on again.
        return _noticeTip.activeSelf;
    }
}
