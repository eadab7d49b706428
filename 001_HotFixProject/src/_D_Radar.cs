/*
 * Full-screen radar management dialog: a horizontal strip of the player's ships, the radar mounted
 * on the selected ship, and a bag grid of unmounted radars. OnShow rebuilds everything from the
 * player's ship yard and radar data and keeps MemberShipId as the selected ship across calls.
 * Button handlers and four radar events all call back into OnShow to refresh. Arrow buttons, and a
 * one-time scroll after reopening, move the ship strip in fixed card-width steps, and most actions
 * first close an open radar detail dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 雷达系统
/// </summary>
public class _D_Radar : Dialog
{
    private Button _btnFroward;
    private Button _btnBackward;

    #region 雷达详情
    private Image _imgRadarIcon;
    private Image _imgRadarQua;
    private Text _txtRadarName;
    private Text _txtProperty;
    private Button _btnUnload;
    private Button _btnReform;

    

    #endregion
    private Button _btnGoStage;
    private Button _btnBuyRadar;
    private Button _btnResolveRadar;

    private GameObject _txtSub;
    private GameObject _radarInfo;
    private GameObject _locked;
    private GameObject _bagList;

    private ListView _listShip;
    private ListView _listRadar;

    private Button _btnCloseDetail;

    private Text _txtTianxian;

    /// <summary>
    /// Selected ship id; it survives OnShow calls made with no argument, so refreshes stay on the
    /// same ship.
    /// </summary>
    public int MemberShipId;
    public int MemberRadarId;

    public static _D_Radar Instance;
    private P_RadarInfo _pRadarInfo;

    /// <summary>
    /// Radar mounted on the selected ship, or null when that ship has none.
    /// </summary>
    private P_RadarInfo _equiped;


    /// <summary>
    /// Ship count from the last OnShow; the arrows use it to decide whether scrolling is possible.
    /// </summary>
    private int _shipNum;
    private RectTransform _content;
    /// <summary>
    /// One-based position of the selected ship in the strip, computed in OnShow.
    /// </summary>
    private int _index;
    /// <summary>
    /// OnClose sets this so the next OnShow scrolls the strip to the selected ship once; it starts
    /// false, so the first show after creation does not scroll.
    /// </summary>
    private bool _initPos;

    protected override void InitRef()
    {
        _btnFroward = transform.Find<Button>("Menu/ButtonForward", true);
        _btnBackward = transform.Find<Button>("Menu/Buttonbackward", true);
        _imgRadarIcon = transform.Find<Image>("Inf/RadarInfo/Icon/ImageIcon", true);
        _imgRadarQua = transform.Find<Image>("Inf/RadarInfo/Icon/ImageQua", true);
        _txtRadarName = transform.Find<Text>("Inf/RadarInfo/TextName", true);
        _txtProperty = transform.Find<Text>("Inf/RadarInfo/TextProperty", true);
        _btnUnload = transform.Find<Button>("Inf/RadarInfo/ButtonUnload", true);
        _btnReform = transform.Find<Button>("Inf/RadarInfo/ButtonReform", true);
        _btnGoStage = transform.Find<Button>("Bag/Lock/Button", true);
        _btnBuyRadar = transform.Find<Button>("CloseBtn/ButtonBuy", true);
        _btnResolveRadar = transform.Find<Button>("CloseBtn/ButtonResolve", true);
        // The bag viewport works as a backdrop: clicking empty bag area closes the radar detail
        // dialog.
        _btnCloseDetail = transform.Find<Button>("Bag/Scroll View/Viewport", true);
        _txtTianxian = transform.Find<Text>("Title_Main/TianXian/Text", true);

        _txtSub = transform.Find("Inf/TextSubmit").gameObject;
        _radarInfo = transform.Find("Inf/RadarInfo").gameObject;
        _locked = transform.Find("Bag/Lock").gameObject;
        _bagList = transform.Find("Bag/Scroll View").gameObject;
        var transShip = transform.Find("Menu/Scroll View");
        _listShip = ListView.Create<_RadarShipItem>(transShip);
        var transRadar = transform.Find("Bag/Scroll View");
        _listRadar = ListView.Create<_RadarItem>(transRadar);
        _content = transform.Find<RectTransform>("Menu/Scroll View/Viewport/Content", true);
    }

    #region override
    public override bool IsFullScreen()
    {
        return true;
    }
    protected override void OnCreate()
    {
        Instance = this;
        _listShip.Clear();
        _listRadar.Clear();

        // Each of these navigations closes an open radar detail dialog before showing the next
        // dialog.
        _btnGoStage.onClick.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_RadarDetail"))
            {
                DialogManager.CloseDialog<_D_RadarDetail>();
            }
            DialogManager.Show<_D_Stages>().OnShow();
        });
        _btnBuyRadar.onClick.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_RadarDetail"))
            {
                DialogManager.CloseDialog<_D_RadarDetail>();
            }

            DialogManager.Show<_D_RadarShop>().OnShow();
        });
        _btnResolveRadar.onClick.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_RadarDetail"))
            {
                DialogManager.CloseDialog<_D_RadarDetail>();
            }
            DialogManager.Show<_D_RadarResolve>().OnShow();
        });

        _btnCloseDetail.onClick.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_RadarDetail"))
            {
                DialogManager.CloseDialog<_D_RadarDetail>();
            }
        });

        _btnFroward.onClick.AddListener(LeftArrowClick);
        _btnBackward.onClick.AddListener(RightArrowClick);
        // Ship-radar changes and purchases reload radar data before rebuilding; upgrades and count
        // changes rebuild from the data already held.
        EventCenter.Instance.ChangeShipRadar.AddListener(() =>
        {
            Uinfo.Instance.Radar.Refresh(() =>
            {
                OnShow();
            });
        });
        EventCenter.Instance.RadarUpgrade.AddListener(() =>
        {
            OnShow();
        });
        EventCenter.Instance.BuyRadar.AddListener(() =>
        {
            Uinfo.Instance.Radar.Refresh(() =>
            {
                OnShow();
            });
        });
        EventCenter.Instance.RadarNumChange.AddListener(() =>
        {
            OnShow();
        });
    }

    #endregion
    public void OnShow(int shipId = 0)
    {
        ShowTianXian();
        if (DialogManager.IsDialogShown("_D_RadarDetail"))
        {
            DialogManager.CloseDialog<_D_RadarDetail>();
        }
        _listShip.Clear();
        _listRadar.Clear();

        var shipList = new List<P_ShipInfo>();
        var attackShips = Uinfo.Instance.ShipYard.AttackShips;
        var idleShips = Uinfo.Instance.ShipYard.IdleShips;

        // Attacking ships come first, by team id and then by score descending, followed by idle
        // ships by quality and then by score descending.
        var temp1 = attackShips.OrderBy(a=>a.team_id).ThenByDescending(a => Cfg.Ship.GetShipScore(a.ship_id));
        var temp2 = idleShips.OrderByDescending(a => a.qua).ThenByDescending(a => Cfg.Ship.GetShipScore(a.ship_id));
        foreach (var info in temp1)
        {
            shipList.Add(info);
        }
        foreach (var info in temp2)
        {
            shipList.Add(info);
        }

        var radarList = Uinfo.Instance.Radar.GetRadarList();
        // Sorts by higher quality first, then higher upgrade level, then lower id; two quality-3
        // radars at levels 2 and 1 put the level 2 one first, and at equal level id 5 comes before
        // id 9.
        radarList.Sort(delegate(P_RadarInfo a, P_RadarInfo b)
        {
            var tempQua1 = Cfg.Radar.GetQuailty(a.radar_id);
            var tempQua2 = Cfg.Radar.GetQuailty(b.radar_id);
            var tempLv = a.upgrade_lv;
            var tempLv2 = b.upgrade_lv;
            var tempId = a.id;
            var tempId2 = b.id;

            if (tempQua1 > tempQua2)
            {
                return -1;
            }

            if (tempQua1 == tempQua2)
            {
                if (tempLv > tempLv2)
                {
                    return -1;
                }
                if (tempLv == tempLv2)
                {
                    if (tempId < tempId2)
                    {
                        return -1;
                    }
                    return tempId == tempId2 ? 0 : 1;
                }
            }
            return 1;
        });

        _shipNum = shipList.Count;
        // A zero argument keeps the previous selection; when nothing was ever selected, the first
        // ship of the sorted list is taken.
        MemberShipId = shipId > 0 ? shipId : MemberShipId;
        MemberShipId = MemberShipId == 0 ? shipList[0].ship_id : MemberShipId;
        _equiped = Uinfo.Instance.Radar.GetShipRadarInfo(MemberShipId);

        ShowInfo(MemberShipId);
        _index = 0;
        bool find = false;
        // Counts ships up to and including the selected one; for ships A, B, C with B selected,
        // _index ends at 2, and an id missing from the list leaves it equal to the ship count.
        foreach (var info in shipList)
        {
            if (!find)
            {
                _index++;
                if (info.ship_id == MemberShipId)
                {
                    find = true;
                }
            }
            _listShip.AddItem<_RadarShipItem>().Refresh(info, info.ship_id == MemberShipId);
        }
        // With no radars at all, the bag is replaced by the locked panel and its stage button.
        if (radarList.Count == 0)
        {
            _locked.SetActive(true);
            _bagList.SetActive(false);
        }
        else
        {
            _locked.SetActive(false);
            _bagList.SetActive(true);
            foreach (var info in radarList)
            {
                // Only radars with ship_id 0, that is not mounted, go into the bag; each item also
                // receives the selected ship's radar and id.
                if (info.ship_id == 0)
                {
                    _listRadar.AddItem<_RadarItem>().Refresh(_equiped, info, MemberShipId);
                }
            }
            // Empty items with null info pad the bag to 12 slots; a bag already holding 12 or more
            // gets no padding.
            for (int i = _listRadar._listItems.Count; i < 12; i++)
            {
                _listRadar.AddItem<_RadarItem>().Refresh(_equiped, null, MemberShipId);
            }
        }


        _btnUnload.onClick.SetListener(() =>
        {
            // Reads _equiped at click time, then rebuilds the dialog through OnShow once the
            // takedown callback runs.
            Uinfo.Instance.Radar.TakeRadarFromShip(_equiped, delegate
            {
                OnShow();
            });
        });
        if (_initPos)
        {
            // Scrolls only if the selected ship is not last; a selection within the first four
            // sets x to -324, otherwise to -324 minus 160 per preceding ship, so _index 6 gives
            // -1124.
            if (_index < shipList.Count)
            {
                int max = -324;
                int temp = _index <= 4 ? max : max - _cardWith * (_index - 1);//滑动的位置
                _content.DOLocalMoveX(temp, 0.3f);
            }
            _initPos = false;
        }
    }

    public void ShowInfo(int shipId)
    {
        // Reads the mount for MemberShipId rather than the argument; with no radar it shows the
        // prompt text and hides the detail panel.
        _equiped = Uinfo.Instance.Radar.GetShipRadarInfo(MemberShipId);
        if (_equiped == null)
        {
            _txtSub.SetActive(true);
            _radarInfo.SetActive(false);
            return;
        }
        _txtSub.SetActive(false);
        _radarInfo.SetActive(true);

        // Level 0 adds nothing to the name, level 3 adds " +3".
        var lvstr = _equiped.upgrade_lv > 0 ? " +" + _equiped.upgrade_lv : "";
        _txtRadarName.text = Cfg.Radar.GetName(_equiped.radar_id) + lvstr;
        _txtRadarName.color = _ColorConfig.GetQuaColor( Cfg.Radar.GetQuailty(_equiped.radar_id));
        _txtProperty.text = "<Color=#ffff66>" + Cfg.RadarAttribute.GetMainDescByLv(_equiped.main_attr, _equiped.upgrade_lv) +
                            "</Color>\n";
        // Extra attributes are described using the mounting ship's quality, or 0 when the radar's
        // ship id is not a ship.
        var qua = 0;
        if (GLobal.IsShip(_equiped.ship_id))
        {
            qua = Uinfo.Instance.ShipYard.FindShip(_equiped.ship_id).qua;
        }
        _txtProperty.text += Cfg.RadarAttribute.GetAttrsDesc(_equiped._extraAttr, true, qua);
        _imgRadarQua.sprite = Cfg.Item.GetItemQuaIcon(Cfg.Radar.GetQuailty(_equiped.radar_id));
        _imgRadarIcon.sprite = Cfg.Radar.GetIcon(_equiped.radar_id);

        SetRadarInfo(_equiped);
    }
    public void ShowTianXian()
    {
        _txtTianxian.text = GLobal.NumFormat(Uinfo.Instance.Bag.GetItemCount(50002));
    }

    public void SetRadarInfo(P_RadarInfo info)
    {
        _btnReform.onClick.SetListener(delegate
        {
            DialogManager.Show<_D_RadarReform>().OnShow(info);
        });
    }

    public void RefreshShipInfo()
    {
        for (int i = 0; i < _listShip._listItems.Count; i++)
        {
            var item = _listShip._listItems[i] as _RadarShipItem;
            item.RefreshSize();
        }
    }
    public void RefreshRadarInfo()
    {
        for (int i = 0; i < _listRadar._listItems.Count; i++)
        {
            var item = _listRadar._listItems[i] as _RadarItem;
            // Padding slots carry null info and are skipped.
            if (item._info != null)
            {
                item.CancelSelect();
            }
        }
    }

    protected override void OnClose()
    {
        _initPos = true;
        if (DialogManager.IsDialogShown("_D_RadarDetail"))
        {
            DialogManager.CloseDialog<_D_RadarDetail>();
        }
    }
    /// <summary>
    /// One ship card is 160 wide, and an arrow press moves four cards, which is 640.
    /// </summary>
    private int _cardWith = 160;
    private int _oneMove = 640;
    private void LeftArrowClick()
    {
        // Four or fewer ships fit without scrolling, so the arrows do nothing.
        if (_shipNum <= 4)
        {
            return;
        }
        _listShip.ScrollRect.StopMovement();
        int max = -324;
        int temp;
        // Moves content right by 640, stopping at -324; from -1124 it goes to -484, and from -800
        // it stops at -324.
        if (-_content.localPosition.x - _oneMove < -max)
        {
            temp = max;
        }
        else
        {
            temp = (int)_content.localPosition.x + _oneMove;
        }
        _content.DOLocalMoveX(temp, 0.3f);
    }

    private void RightArrowClick()
    {
        if (_shipNum <= 4)
        {
            return;
        }
        _listShip.ScrollRect.StopMovement();
        // The limit keeps the last four cards in view; with 10 ships it is -1284.
        int max = -324 - 160 * (_shipNum - 4);
        int temp;
        // Moves content left by 640, stopping at that limit; with 10 ships, a press from -324 goes
        // to -964 and a second press stops at -1284.
        if (-_content.localPosition.x + _oneMove > -max)
        {
            temp = max;
        }
        else
        {
            temp = (int)_content.localPosition.x - _oneMove;
        }
        _content.DOLocalMoveX(temp, 0.3f);
    }
}
