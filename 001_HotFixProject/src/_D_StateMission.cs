/*
 * Shows the state mission dialog. A banner holds two sliders that compare the state storehouse's
 * crystal and metal against the caps for the current state level. It also shows a countdown to the
 * next mission refresh and a list of daily missions. OnShow starts both fetches: GetStateStoreInfo
 * reloads store data and redraws the banner, and GetStateMissionInfo reloads the missions and the
 * refresh timestamp before filling the list. OnCreate sets up three things: a per-second tick that
 * updates the countdown or triggers a refresh, a claim button that pulls stored resources and
 * credits them locally, and a push listener for code 2060.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

//国家任务
public class _D_StateMission : Dialog
{
    //领取缺少的资源
    private Button _btnGetRes;
    private Slider _crySlider;
    private Slider _metalSlider;
    private Text _cryCount;
    private Text _metalCount;
    private Text _refreshTime;
    private ListView _ListView;
	private P_StateStore _storageInfo;
	private cfg_lv_state _lv_state;
    private List<P_StateMission> _missions;
    /// <summary>
    /// Server timestamp of the next mission refresh. GetStateMissionInfo sets it, and it is
    /// compared with TimeManager.ServerTimestamp every second.
    /// </summary>
    private long RefreshTime;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
        _missions = new List<P_StateMission>(3);

        // Runs once per second. While RefreshTime is still 0 the difference is not positive for
        // any positive server time, so the else branch asks for a refresh.
        TimeManager.Instance.TimePassSecond += (ts) => {
            if (RefreshTime - TimeManager.ServerTimestamp > 0)
            {
                // For example, RefreshTime 1000 and server time 940 leave 60 seconds, which
                // GLobal.TimeFormat formats after the label.
                _refreshTime.text = Lang.Get("任务刷新倒计时") + "  " + GLobal.TimeFormat(RefreshTime - TimeManager.ServerTimestamp);
            }
            else
            {
                // OnShow is passed as the completion callback, so store and mission data are both
                // reloaded once the refresh returns.
                Uinfo.Instance.StateMission.Refresh(OnShow);
            }
        };

        _btnGetRes.onClick.AddListener(() =>
        {
            var dialog = Alert.YesNo(Lang.Get("是否领取势力仓库中的资源？"));
            dialog.SetYesCallback(() =>
            {
                // Sends no arguments. The reply carries the amounts moved out of the storehouse,
                // and the store is fetched again so the banner shows the reduced stock.
                Rpc.Send<P_CheckRes>("drawResourceFromStateStore", null, (data) =>
                {
                    GetStateStoreInfo();
                    // Builds the strings "1|<metal>" and "2|<crystal>", the form that AddItem and
                    // ShowRewards both take. For example, add_metal 500 gives "1|500".
                    string metalStr = string.Format("{0}|{1}", 1, data.add_metal);
                    string cryStr = string.Format("{0}|{1}", 2, data.add_crystal);
                    Uinfo.Instance.AddItem(metalStr);
                    Uinfo.Instance.AddItem(cryStr);
                    MessageManager.ShowRewards(metalStr);
                    MessageManager.ShowRewards(cryStr);
                });
                // The alert closes as soon as the request is sent, without waiting for the reply.
                dialog.Close();
            });
        });

        // Push code 2060 reloads the whole dialog. Other codes are ignored here.
        EventCenter.Instance.Push.AddListener((code, data) =>
        {
            if (code == 2060)
            {
                OnShow();
            }
        });
    }

    protected override void InitRef() {
        _btnGetRes = transform.Find<Button>("Tab_01/Banner/Button", true);
        _crySlider = transform.Find<Slider>("Tab_01/Banner/SliderCry", true);
        _metalSlider = transform.Find<Slider>("Tab_01/Banner/SliderMetal", true);
        _cryCount = transform.Find<Text>("Tab_01/Banner/SliderCry/Text", true);
        _metalCount = transform.Find<Text>("Tab_01/Banner/SliderMetal/Text", true);
        _refreshTime = transform.Find<Text>("Tab_01/Text/Text", true);
        Transform scrollRect = transform.Find("Tab_01/Scroll View");
        _ListView = ListView.Create<_StateMissionItem>(scrollRect);
    }

    public void OnShow() {
        // The list is cleared when the missions arrive, so overlapping fetches don't add them twice.
        GetStateStoreInfo();
        GetStateMissionInfo(()=> {
            _ListView.Clear();
            for (int i = 0, length = _missions.Count; i < length; i++)
            {
                var item = _ListView.AddItem<_StateMissionItem>();
                item.OnShow(_missions[i] , i);
            }
        });
    }

    public void ShowResInfo() {
        _cryCount.text = _storageInfo.store_crystal + "/" + _lv_state.store_crystal;
        _metalCount.text = _storageInfo.store_metal + "/" + _lv_state.store_metal;
        // Fill ratio of current stock to the level cap. For example, 300 of 1200 crystal sets the
        // slider to 0.25. The float casts stop the division from truncating to 0.
        _crySlider.value = (float)_storageInfo.store_crystal / (float)_lv_state.store_crystal;
        _metalSlider.value = (float)_storageInfo.store_metal / (float)_lv_state.store_metal;
    }

    /// <summary>
    /// 获取任务信息
    /// </summary>
    public void GetStateMissionInfo(Action callback)
    {
        Uinfo.Instance.StateMission.Refresh(()=> {
            RefreshTime = Uinfo.Instance.StateMission.GetRefreshTime();
            // Replaces the list object wholesale, so the capacity-3 list made in OnCreate is
            // discarded on the first reply.
            _missions = Uinfo.Instance.StateMission.GetDailyMission();
            if(callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 获取仓库信息
    /// </summary>
    public void GetStateStoreInfo(Action callback = null)
    {
        Uinfo.Instance.StateStore.Refresh(()=> {
            _storageInfo = Uinfo.Instance.StateStore.GetStoreStatu();
            // Caps are read from config for the player's current state level on every refresh, so
            // a level change updates the denominators.
            _lv_state = Cfg.State.GetStateLvData(Uinfo.Instance.State.Info.state_lv);
            ShowResInfo();
            if (callback != null)
            {
                callback();
            }
        });
    }


}

/// <summary>
/// Reply shape of drawResourceFromStateStore: the metal and crystal amounts taken out of the
/// storehouse.
/// </summary>
internal class P_CheckRes
{
    public int add_metal;
    public int add_crystal;
}
