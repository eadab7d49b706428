/*
 * Lets the player choose up to six radars and dismantle them together. The chosen radars live in
 * Uinfo.Instance.Radar._resolve, a list shared with the choose dialog; this dialog mirrors that
 * list into six _ResolveItem slots in Refresh, which runs on the ChooseRadarFinish event and after
 * auto-place. The dismantle button asks for confirmation when any chosen radar has AlertNum or
 * more extra attributes, then calls ResolveRadar. A non-empty get_items result clears the
 * selection and opens the reward dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>    /// 雷达属性：拆解
/// </summary>
public class _D_RadarResolve : Dialog
{
    /// <summary>
    /// A radar with this many or more extra attributes triggers the confirmation before
    /// dismantling.
    /// </summary>
    private const int AlertNum = 5;
    private _ResolveItem[] _resolve;
    private Button _placeAll;
    private Button _resolveBtn;

    protected override void InitRef()
    {
        _placeAll = transform.Find<Button>("Main/Main/Btn_place");
        _resolveBtn = transform.Find<Button>("Main/Main/Btn_resolve");

        _resolve = new[]
        {
            new _ResolveItem(transform.Find("Main/Main/01")),
            new _ResolveItem(transform.Find("Main/Main/02")),
            new _ResolveItem(transform.Find("Main/Main/03")),
            new _ResolveItem(transform.Find("Main/Main/04")),
            new _ResolveItem(transform.Find("Main/Main/05")),
            new _ResolveItem(transform.Find("Main/Main/06"))
        };

        _resolveBtn.onClick.AddListener(() =>
        {
            // Set when any chosen radar has at least AlertNum extra attributes; one match is
            // enough to require confirmation.
            var three = false;
            var resloveList = Uinfo.Instance.Radar._resolve;
            // An empty selection shows an alert and sends nothing.
            if (resloveList.Count == 0)
            {
                Alert.Ok(Lang.Get("您需要至少放置一个雷达"));
                return;
            }
            for (var i = 0; i < resloveList.Count; i++)
            {
                var r = resloveList[i];
                if (r._extraAttr.Count >= AlertNum)
                {
                    three = true;
                }
            }
            if (three)
            {
                var alert = Alert.YesNo(string.Format(Lang.Get("当前拆解的雷达中存在至少{0}条属性的雷达，是否拆解"), AlertNum));
                alert.SetYesButonText(Lang.Get("拆解"));
                alert.SetYesCallback(() =>
                {
                    alert.Close();
                    Uinfo.Instance.Radar.ResolveRadar((data) =>
                        {
                            // Only a non-empty get_items result resets the screen and shows the
                            // reward; otherwise the selection stays as it was.
                            if (!string.IsNullOrEmpty(data.get_items))
                            {
                                OnShow();
                                DialogManager.Show<_D_MissionAccomplished>().OnShow(data);
                            }
                        });
                });
            }
            else
            {
                Uinfo.Instance.Radar.ResolveRadar((data) =>
                        {
                            if (!string.IsNullOrEmpty(data.get_items))
                            {
                                OnShow();
                                DialogManager.Show<_D_MissionAccomplished>().OnShow(data);
                            }
                        });
            }
        });
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        for (int i = 0; i < _resolve.Length; i++)
        {
            // Every slot opens the same chooser without passing its index, so the chooser fills
            // the shared list as a whole.
            _resolve[i]._equip.onClick.AddListener(() =>
            {
                DialogManager.Show<_D_RadarChoose>().OnShow();
            });
        }
        _placeAll.onClick.AddListener(AddRadars);
        // Refresh redraws the slots from the shared list whenever choosing finishes.
        EventCenter.Instance.ChooseRadarFinish.AddListener(Refresh);
    }

    /// <summary>    /// 显示拆解界面
    /// </summary>
    public void OnShow()
    {
        // ClearAll empties the shared list as well as the slots, so each opening starts with no
        // radars selected.
        ClearAll();
        Uinfo.Instance.Radar.SortOrder();
    }

    /// <summary>
    /// 更新拆解界面
    /// </summary>
    public void Refresh()
    {
        var resloveList = Uinfo.Instance.Radar._resolve;
        var count = resloveList.Count;
        for (int i = 0; i < _resolve.Length; i++)
        {
            // Slots past the list's length are cleared; if the list holds more than six radars,
            // only the first six appear.
            if (i >= count)
            {
                _resolve[i].Clear();
            }
            else
            {
                var r = resloveList[i];
                _resolve[i].Refresh(r.radar_id, Cfg.Radar.GetQuailty(r.radar_id));
            }
        }
    }

    private void ClearAll()
    {
        for (int i = 0; i < _resolve.Length; i++)
        {
            _resolve[i].Clear();
        }
        Uinfo.Instance.Radar._resolve.Clear();
    }

    /// <summary>
    /// 一键放置
    /// </summary>
    private void AddRadars()
    {
        // Replaces the current selection with the first six free radars, or fewer if fewer exist,
        // in the order GetFreeRadarList returns them.
        List<P_RadarInfo> availableLists = Uinfo.Instance.Radar.GetFreeRadarList();
        if (availableLists.Count == 0)
        {
            Alert.Ok(Lang.Get("暂无雷达可拆解"));
            return;
        }
        List<P_RadarInfo> place = Uinfo.Instance.Radar._resolve;
        place.Clear();
        for (int i = 0; i < _resolve.Length && i < availableLists.Count; i++)
        {
            place.Add(availableLists[i]);
        }
        Refresh();
    }
}
