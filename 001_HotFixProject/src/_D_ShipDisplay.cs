/*
 * Runs a full-screen ship reveal. Each public entry point sets the title and `_state`; state 1
 * shows the pre-unlock panel with a typed description, and state 2 shows the unlocked panel with
 * four animated stats. `Show` then loads the ship info, shows the 3D model auto-rotating and calls
 * `UpdateUI`. `UpdateUI` builds one DOTween sequence that types the name twice and the
 * description, and counts the stat values and sliders up from zero. A skip button jumps to the end
 * state. `Close` first re-shows any ids queued by `OnNextShow`, and `OnClose` runs the stored
 * callback once.
 */
using DG.Tweening;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;

public class _D_ShipDisplay : Dialog
{
    private Button _btnFinishAnime;
    private Text _textCloseTip;
    private Text _textName1;
    private Text _textName2;
    private Text _textTitle;
    private GameObject _shipPreUnlock;
    private Text _textDesc;
    private GameObject _shipUnlock;
    private Text[] _textList;
    private Text[] _textValue;
    private Slider[] _sliderAttributes;
    /// <summary>
    /// Durations in seconds. `DataValueTime` is how long a stat would take to fill a whole bar;
    /// each stat tween is scaled by its trait percentage. `DelayTime5` is the delay placed on the
    /// stat block.
    /// </summary>
    private float ShipNameTime = 0.5f;
    private float ShipDescTime = 2.5f;
    private float DataValueTime = 3.0f;
    private float DelayTime5 = 0.5f;
    /// <summary>
    /// Holds the running reveal sequence. It is set to null by the end callback, by the skip button
    /// and by `OnClose`, so `OnClose` only kills a sequence that has not yet reached that point.
    /// </summary>
    private Sequence _totalSequence;
    private P_ShipInfo _info;
    private bool _firstShow;
    /// <summary>
    /// 1 selects the pre-unlock panel and 2 the unlocked stats panel. Every entry point sets it
    /// before calling `Show`, because `Show` reads it to toggle the panels.
    /// </summary>
    private int _state = 1;
    /// <summary>
    /// Invoked once by `OnClose`. `Close` passes it back into `Show` for queued ships, so one
    /// callback covers a whole chain of reveals.
    /// </summary>
    private Action _doAfterClose;
    /// <summary>
    /// A stack, so ships queued by `OnNextShow` are shown last-pushed first.
    /// </summary>
    private Stack<int> _showMultiShips;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _btnFinishAnime = transform.Find<Button>("UI/Btn_finish");
        _textCloseTip = transform.Find<Text>("UI/Text_note");
        _textName1 = transform.Find<Text>("UI/Text_name1");
        _textName2 = transform.Find<Text>("UI/Text_name2");
        _textTitle = transform.Find<Text>("UI/Text_title");
        _shipPreUnlock = transform.Find("UI/ShipPreUnlock").gameObject;
        _textDesc = transform.Find<Text>("UI/ShipPreUnlock/Text_desc");
        _shipUnlock = transform.Find("UI/ShipUnlock").gameObject;
        _textList = new Text[]
        {
            transform.Find<Text>("UI/ShipUnlock/ship_data/Text_note/Text_damage"),
            transform.Find<Text>("UI/ShipUnlock/ship_data/Text_note/Text_shield"),
            transform.Find<Text>("UI/ShipUnlock/ship_data/Text_note/Text_antiair"),
            transform.Find<Text>("UI/ShipUnlock/ship_data/Text_note/Text_hp"),
        };
        _textValue = new Text[]
        {
            transform.Find<Text>("UI/ShipUnlock/ship_data/Text_value/Text_damage"),
            transform.Find<Text>("UI/ShipUnlock/ship_data/Text_value/Text_shield"),
            transform.Find<Text>("UI/ShipUnlock/ship_data/Text_value/Text_antiair"),
            transform.Find<Text>("UI/ShipUnlock/ship_data/Text_value/Text_hp"),
        };
        _sliderAttributes = new Slider[]
        {
            transform.Find<Slider>("UI/ShipUnlock/ship_data/Loading/Slider_damage"),
            transform.Find<Slider>("UI/ShipUnlock/ship_data/Loading/Slider_shield"),
            transform.Find<Slider>("UI/ShipUnlock/ship_data/Loading/Slider_antiair"),
            transform.Find<Slider>("UI/ShipUnlock/ship_data/Loading/Slider_hp"),
        };
    }

    protected override void OnCreate()
    {
        _showMultiShips = new Stack<int>();
        // The finish button is the skip control. It is visible only while the reveal is animating.
        _btnFinishAnime.onClick.AddListener(InitAnimeFinishState);
    }

    public void OnShow(int shipId, int unlockStage, bool firstShow = false, Action callback = null)
    {
        // A stage of 0 selects the current-chapter title; any other value is formatted into the
        // title as a chapter number.
        if (unlockStage != 0)
        {
            _textTitle.text = string.Format(Lang.Get("{0}章解锁"), unlockStage);
        }
        else
        {
            _textTitle.text = Lang.Get("本章解锁");
        }
        _state = 1;
        Show(shipId, firstShow, callback);
    }

    public void OnShowPreview(int shipId, bool firstShow = false, Action callback = null)
    {
        _textTitle.text = Lang.Get("即将获得");
        _state = 1;
        Show(shipId, firstShow, callback);
    }

    public void OnShowProbablyGet(int shipId, bool firstShow = false, Action callback = null)
    {
        _textTitle.text = Lang.Get("可能获得");
        _state = 1;
        Show(shipId, firstShow, callback);
    }

    /// <summary>
    /// Overload without a stage: the "obtained" form, which uses state 2 so the stat panel is
    /// shown.
    /// </summary>
    public void OnShow(int shipId, bool firstShow = false, Action callback = null)
    {
        _textTitle.text = Lang.Get("恭喜获得");
        _state = 2;
        Show(shipId, firstShow, callback);
    }

    /// <summary>
    /// The title reports that the duplicate ship becomes `sectionCount` of its configured item,
    /// coloured by item quality. `firstShow` is always false here.
    /// </summary>
    public void OnShowRepeat(int shipId, int sectionCount, Action callback = null)
    {
        int itemid = Cfg.Ship.GetPlayerShipData(shipId).itemid;
        int itemqua = Cfg.Item.GetItemQua(itemid);
        string itemName = Cfg.Item.GetItemName(itemid);
        _textTitle.text = string.Format(Lang.Get("已拥有此战舰，自动转化为<color={0}>{1}</color>*{2}\n零件可用于战舰改造"), _ColorConfig.GetQuaColorText(itemqua), itemName, sectionCount);
        _state = 2;
        Show(shipId, false, callback);
    }

    /// <summary>
    /// Only queues the id. The title and state change at once, but the ship appears only when
    /// `Close` pops it from the stack.
    /// </summary>
    public void OnNextShow(int shipId)
    {
        _textTitle.text = Lang.Get("恭喜获得");
        _state = 2;
        _showMultiShips.Push(shipId);
    }

    public void OnShowShareShip(P_ShipInfo shipInfo)
    {
        _textTitle.text = "";
        _state = 2;
        Show(shipInfo);
    }

    public void Show(int shipId, bool firstShow = false, Action callback = null)
    {
        // The callback is replaced only when one is given, so a re-show from `Close` or a call
        // without a callback keeps the earlier one.
        if (callback != null)
        {
            _doAfterClose = callback;
        }
        _firstShow = firstShow;
        _info = Cfg.Ship.ToShipInfo(shipId);

        _shipPreUnlock.SetActive(_state == 1);
        _shipUnlock.SetActive(_state == 2);
        _ShipDisplayControl.Instance.ShowShip(_info.ship_id, _ShipDisplayControl.DisplayMode.AutoRotateOnly);
        UpdateUI();
    }

    /// <summary>
    /// Uses the supplied info as-is instead of building it from config, and leaves `_firstShow` and
    /// `_doAfterClose` unchanged.
    /// </summary>
    public void Show(P_ShipInfo shipInfo)
    {
        _info = shipInfo;
        _shipPreUnlock.SetActive(_state == 1);
        _shipUnlock.SetActive(_state == 2);
        _ShipDisplayControl.Instance.ShowShip(_info.ship_id, _ShipDisplayControl.DisplayMode.AutoRotateOnly);
        UpdateUI();
    }

    private void UpdateUI()
    {
        // While animating, the close button and its tip are hidden and the skip button is shown.
        // The end callback or `InitAnimeFinishState` swaps them back.
        BtnClose.gameObject.SetActive(false);
        _textCloseTip.gameObject.SetActive(false);
        _btnFinishAnime.gameObject.SetActive(true);
        InitState();
        Tweener shipName1Tween = _textName1.DOText(GetShipText(_info), ShipNameTime);
        Tweener shipName2Tween = _textName2.DOText(GetShipText(_info), ShipNameTime);
        Tweener shipDescTween = _textDesc.DOText(Cfg.Ship.GetShipDesc(_info.ship_id), ShipDescTime);
        Sequence showShipDataTween = this.ShowShipDataTween();
        _totalSequence = DOTween.Sequence();
        // Name1 is typed, then name2, then the description. `Join` starts the stat block at the
        // same time as the description, so with 0.5 s per name both begin at 1.0 s. Because the
        // callback is prepended, it fires when the stat block starts, not when it ends. From that
        // point the close controls are back and `_totalSequence` is null.
        _totalSequence.Append(shipName1Tween).Append(shipName2Tween).Append(shipDescTween)
            .Join(showShipDataTween.PrependCallback(() =>
            {
                Game.Instance.AudioManager.PlaySound(AudioType.Ui, 75);
                BtnClose.gameObject.SetActive(true);
                _textCloseTip.gameObject.SetActive(true);
                _btnFinishAnime.gameObject.SetActive(false);
                _totalSequence = null;
            }));
    }

    /// <summary>
    /// Resets every row before a reveal. Values read "?", sliders read zero and all four rows are
    /// hidden, so that each stat tween's `OnStart` can reveal its own row. Label 0 uses the ship's
    /// equip type name rather than a fixed key.
    /// </summary>
    private void InitState()
    {
        _textName1.text = "";
        _textName2.text = "";
        _textDesc.text = "";
        _textList[0].text = string.Format("{0}:", _info.GetEquipTypeName());
        _textList[1].text = string.Format("{0}:", Lang.Get("激光防御"));
        _textList[2].text = string.Format("{0}:", Lang.Get("制空防御"));
        _textList[3].text = string.Format("{0}:", Lang.Get("士兵载量"));
        _textValue[0].text = "?";
        _textValue[1].text = "?";
        _textValue[2].text = "?";
        _textValue[3].text = "?";
        _sliderAttributes[0].normalizedValue = 0;
        _sliderAttributes[1].normalizedValue = 0;
        _sliderAttributes[2].normalizedValue = 0;
        _sliderAttributes[3].normalizedValue = 0;
        for (int i = 0; i < 4; i++)
        {
            _textList[i].gameObject.SetActive(false);
            _textValue[i].gameObject.SetActive(false);
            _sliderAttributes[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// `Complete` jumps the sequence to its end, so the tweens write their final values and its
    /// callbacks fire. The rows and buttons are then forced into the same finished state the end
    /// callback produces.
    /// </summary>
    private void InitAnimeFinishState()
    {
        _totalSequence.Complete();
        for (int i = 0; i < 4; i++)
        {
            _textList[i].gameObject.SetActive(true);
            _textValue[i].gameObject.SetActive(true);
            _sliderAttributes[i].gameObject.SetActive(true);
        }
        BtnClose.gameObject.SetActive(true);
        _textCloseTip.gameObject.SetActive(true);
        _btnFinishAnime.gameObject.SetActive(false);
        _totalSequence = null;
    }

    /// <summary>
    /// Each tween moves x from 0 to 1. Its text shows x times the ship's stat, truncated to an int,
    /// and its slider shows x times the trait percentage. Its duration is `DataValueTime` times
    /// that percentage, so weaker stats finish sooner. Example: trait fire 80 gives 0.8, so a 2.4 s
    /// tween whose slider stops at 0.8.
    /// </summary>
    private Sequence ShowShipDataTween()
    {
        float myPower = 0f;
        float myShield = 0f;
        float myAniAir = 0f;
        float myHp = 0f;
        Data.cfg_ship_trait cfg_ship_trait = Cfg.Ship.GetShipTrait(Cfg.Ship.GetPlayerShipData(_info.ship_id).ship_trait);
        float percentMaxPower = cfg_ship_trait.fire / 100f;
        float percentMaxShield = cfg_ship_trait.shield / 100f;
        float percentMaxAniAir = cfg_ship_trait.anti_aircraft / 100f;
        float percentMaxHp = cfg_ship_trait.hp_max / 100f;
        Tween dataPower = DOTween.To(() => myPower, delegate (float x)
            {
                myPower = x;
                _textValue[0].text = ((int)(x * _info.GetFirePower())).ToString();
                _sliderAttributes[0].normalizedValue = x * percentMaxPower;
            }, 1, DataValueTime * percentMaxPower).OnStart(() =>
            {
                _textList[0].gameObject.SetActive(true);
                _textValue[0].gameObject.SetActive(true);
                _sliderAttributes[0].gameObject.SetActive(true);
            });

        Tween dataShield = DOTween.To(() => myShield, delegate (float x)
            {
                myShield = x;
                _textValue[1].text = ((int)(x * _info.shield)).ToString();
                _sliderAttributes[1].normalizedValue = x * percentMaxShield;
            }, 1, DataValueTime * percentMaxShield).OnStart(() =>
            {
                _textList[1].gameObject.SetActive(true);
                _textValue[1].gameObject.SetActive(true);
                _sliderAttributes[1].gameObject.SetActive(true);
            });

        Tween AniAir = DOTween.To(() => myAniAir, delegate (float x)
            {
                myAniAir = x;
                _textValue[2].text = ((int)(x * _info.anti_aircraft)).ToString();
                _sliderAttributes[2].normalizedValue = x * percentMaxAniAir;
            }, 1, DataValueTime * percentMaxAniAir).OnStart(() =>
            {
                _textList[2].gameObject.SetActive(true);
                _textValue[2].gameObject.SetActive(true);
                _sliderAttributes[2].gameObject.SetActive(true);
            });

        Tween dataHp = DOTween.To(() => myHp, delegate (float x)
            {
                myHp = x;
                _textValue[3].text = ((int)(x * _info.hp_max)).ToString();
                _sliderAttributes[3].normalizedValue = x * percentMaxHp;
            }, 1, DataValueTime * percentMaxHp).OnStart(() =>
            {
                _textList[3].gameObject.SetActive(true);
                _textValue[3].gameObject.SetActive(true);
                _sliderAttributes[3].gameObject.SetActive(true);
            });

        // All four tweens are joined at the start, so they run in parallel; the join order does
        // not affect timing. `SetDelay` holds the block back by `DelayTime5`.
        Sequence sequence = DOTween.Sequence();
        sequence.Join(dataPower)
        .Join(AniAir)
        .Join(dataHp)
        .Join(dataShield)
        .SetDelay(DelayTime5);
        return sequence;
    }

    /// <summary>
    /// Removes the 3D model and stops a reveal that is still playing. It then runs the stored
    /// callback and clears it, so the callback fires only once per close.
    /// </summary>
    protected override void OnClose()
    {
        _ShipDisplayControl.Instance.CloseShipShow();
        if (_totalSequence != null)
        {
            _totalSequence.Kill();
            _totalSequence = null;
        }
        if (_doAfterClose != null)
        {
            _doAfterClose();
        }
        _doAfterClose = null;
    }

    /// <summary>
    /// While ships are queued, each call pops one and reveals it with the same `firstShow` and
    /// callback, returning without closing. The dialog really closes only when the stack is empty.
    /// The model is cleared first in both cases.
    /// </summary>
    public override void Close()
    {
        _ShipDisplayControl.Instance.CloseShipShow();
        if (_showMultiShips.Count > 0)
        {
            int shipId = _showMultiShips.Pop();
            Show(shipId, _firstShow, _doAfterClose);
            return;
        }
        base.Close();
    }

    /// <summary>
    /// Produces "[type] name reform" wrapped in the ship's quality colour. `star_lv` indexes
    /// `Constans.ReformNum`, so it must fall within that array.
    /// </summary>
    private string GetShipText(P_ShipInfo info)
    {
        string result = string.Format("<Color={1}>[{0}] {2} {3}</Color>", new object[]
        {
            Cfg.Ship.GetShipTypeName(info.ship_id),
            _ColorConfig.GetQuaColorText(info.qua),
            Cfg.Ship.GetShipName(info.ship_id),
            Constans.ReformNum[info.star_lv]
        });
        return result;
    }

    public override bool SkipWhenCloseAll()
    {
        return true;
    }
}
