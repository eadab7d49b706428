/*
 * Shows a countdown bar for a resource collection on a map unit and lets the player claim it when
 * the timer ends. Init caches the widgets, wires the harvest click and registers for per-frame
 * Update. Show then loads the resource record for the unit's owner, copies its start and finish
 * timestamps, and reveals the panel only when the record's status is 1. Update redraws progress
 * from server time, and the harvest reply notifies the stored world unit and refreshes local
 * state.
 */
using UnityEngine;
using System;


public class _FarmResLoading : IUpdate
{


    /// <summary>
    /// Server timestamps copied from the resource record in Show; Update measures progress between
    /// them.
    /// </summary>
    private long start_ts;
    private long finish_ts;
    P_FarmRes resInfo;


    private ObjectGroup UI;
    private UnityEngine.UI.Slider _Loading;
    private UnityEngine.UI.Button _BtnHarvest;
    private UnityEngine.UI.Text _TimeCount;

    private _WorldUnit worldUnit;


    public void Init(ObjectGroup og)
    {
        UI = og;
        _TimeCount = UI.Get<UnityEngine.UI.Text>("_TimeCount");
        _Loading = UI.Get<UnityEngine.UI.Slider>("Loading");
        _BtnHarvest = UI.Get<UnityEngine.UI.Button>("_BtnHarvest");

        // The handler reads resInfo and worldUnit when clicked, so it acts on whatever Show last
        // stored.
        _BtnHarvest.onClick.AddListener(()=>
        {
            JDDebug.Dump(resInfo, "GetRes");
            Rpc.SendWithTouchBlocking<string>("gainUserMapRes", Json.ToJsonString(resInfo.id),(string data) =>
            {

                worldUnit.AddEventComplete();



                Uinfo.Instance.FarmRes.RefreshId(resInfo.id);
                // The reply is expected as "itemId|itemNum"; e.g. "31|600" gives id 31 and amount
                // 600, which the message shows as 600 / 60 = 10.
                var arr = data.Split('|');
                int itemId = int.Parse(arr[0]);
                int itemNum = int.Parse(arr[1]);
                if (itemId >= 30 && itemId <= 32)
                {
                    MessageManager.Show(string.Format(Lang.Get("获得") + " : {0}{1}" + Lang.Get("分钟"), Cfg.Item.GetItemName(itemId), itemNum / 60));
                    switch (itemId)
                    {
                        case 30:
                            Uinfo.Instance.Produce.Soldier1.Refresh(() => { });
                            Uinfo.Instance.Produce.Soldier2.Refresh(() => { });
                            Uinfo.Instance.Produce.Soldier3.Refresh(() => { });
                            break;
                        case 31:
                            Uinfo.Instance.BuildingTeam.Refresh(() => { });
                            break;
                        case 32:
                            Uinfo.Instance.Produce.Tech.Refresh(() => { });
                            break;
                    }
                }
                else
                {
                    // Any other id is added to the local inventory, and the raw reply string goes
                    // to the reward popup.
                    Uinfo.Instance.AddItem(itemId, itemNum);
                    MessageManager.ShowRewards(data);
                }
            
                
            });

                               
        });




        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

    public bool Show(P_WorldUnitInfo planetInfo,_WorldUnit unit)
    {
        worldUnit = unit;

        _BtnHarvest.gameObject.SetActive(false);

        resInfo = Uinfo.Instance.FarmRes.GetResInfo(planetInfo.cqr_uid);


        start_ts = resInfo.start_ts;
        finish_ts = resInfo.finish_ts;

        if (resInfo.status == 1) gameObject.SetActive(true);
        else gameObject.SetActive(false);

        return gameObject.activeSelf;
    }


    public void Hide()
    {
        gameObject.SetActive(false);
    }


    public GameObject gameObject
    {
        get
        {
            if (UI == null)
                return null;
            return UI.gameObject;
        }
    }

    public void Update()
    {

        // Example: start 1000, finish 1600 and server time 1300 give progress 300 of 600, and 100
        // * 300 / 600 = 50. The division is on whole numbers, so the bar moves in whole steps. A
        // zero or negative total falls through to a full bar and the collect prompt.
        int progressTime = (int)(TimeManager.ServerTimestamp - start_ts);
        long total = finish_ts - start_ts;
        if (progressTime <= total && total > 0)
        {
            _Loading.value = 100 * progressTime / total;
            _TimeCount.text = WorldUtils.getLastTime(finish_ts);
        }
        else
        {
            _Loading.value = 100;
            _TimeCount.text = Lang.Get("点击收取");
        }
        
        // Once Update shows the button it does not hide it again; only Show hides it.
        if(progressTime >= total)
            _BtnHarvest.gameObject.SetActive(true);

    }


}
