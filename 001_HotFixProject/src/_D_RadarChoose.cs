/*
 * Dialog for picking free radars for the player's resolve list while working on a scratch copy of
 * the chosen set. OnShow seeds the scratch dictionary from the current resolve list and hands it
 * to one row per free radar, and the rows add and remove entries directly. OK copies the scratch
 * set back into that list, closes, and broadcasts that choosing finished; closing any other way
 * leaves the list unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_RadarChoose : Dialog
{
    private ListView _listView;
    public Dictionary<int, P_RadarInfo> _tempIds;
    private Button _ok;

    protected override void InitRef()
    {
        _ok = transform.Find<Button>("Main/Main/Btn_ok", true);
    }

    #region override

    public override bool IsFullScreen()
    {
        return false;
    }//是否全屏，影响是否隐藏层级低的Dialog

    protected override void OnCreate()
    {
        _listView = ListView.Create<RadarChooseItem>(transform.Find("Main/Main/ScrollView"));
        _ok.onClick.AddListener(() =>
        {
            AddAndRemove();
            Close();
            EventCenter.Instance.ChooseRadarFinish.Broadcast();
        });
        // Sized for six entries, the same limit the rows enforce before adding.
        _tempIds = new Dictionary<int, P_RadarInfo>(6);
    }
    #endregion

    public void OnShow()
    {
        _listView.Clear();
        _tempIds.Clear();
        var equipList = Uinfo.Instance.Radar._resolve;
        for (int i = 0; i < equipList.Count; i++)
        {
            _tempIds.Add(equipList[i].id, equipList[i]);
        }
        var freeRadar = Uinfo.Instance.Radar.GetFreeRadarList();
        for (int i = 0; i < freeRadar.Count; i++)
        {
            _listView.AddItem<RadarChooseItem>().Refresh(freeRadar[i], _tempIds);
        }
    }

    protected override void OnClose()
    {
    }

    private void AddAndRemove()
    {
        // Existing entries are cleared first, so the list ends up holding exactly the scratch
        // selection.
        Uinfo.Instance.Radar._resolve.Clear();
        foreach (var temp in _tempIds)
        {
            Uinfo.Instance.Radar._resolve.Add(temp.Value);
        }
    }
}
