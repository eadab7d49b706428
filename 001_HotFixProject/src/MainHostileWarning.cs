/*
 * Shows a scrolling warning ticker for hostile fleets attacking the player's base. Awake
 * subscribes to the one-second timer and the hostile attack and delete events, loads the current
 * fleets sorted by creation time, and posts the first update. Every change goes through
 * PostHostileFleetUpdated, which plays the alert, toggles the warning and this object's active
 * state, and restarts the scroll. Each finished scroll moves curHostileIndex to the next fleet,
 * the per-second tick rewrites the text with the remaining time, and a click jumps to the world
 * scene for the fleet being shown.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainHostileWarning : JDBehaviour
{
    private Text textWarning;
    private Button btnMain;

    private List<P_FleetAction_common> hostileFleets = new List<P_FleetAction_common>();
    /// <summary>
    /// -1 means no fleet is shown; OnUpdateSecond and OnClickMain then do nothing.
    /// </summary>
    private int curHostileIndex = -1;

    private Tweener tweener;

    public override void Awake()
    {
        textWarning = transform.FindText("Mask/Text_Warning");
        btnMain = transform.FindButton("Btn_Main");
        btnMain.onClick.AddListener(OnClickMain);

        TimeManager.Instance.TimePassSecond += OnUpdateSecond;
        WorldFleetInfo.Inst.onHostileAttack += OnHostileAttack;
        WorldFleetInfo.Inst.onHostileDelete += OnHostileDelete;

        hostileFleets = WorldFleetInfo.Inst.GetHostileFleesInfo();
        // Sorts ascending by creation timestamp, so the oldest attack scrolls first.
        hostileFleets.Sort((P_FleetAction_common a, P_FleetAction_common b) =>
        {
            if (a.GetCreateTs() < b.GetCreateTs())
            {
                return -1;
            }
            if (a.GetCreateTs() == b.GetCreateTs())
            {
                return 0;
            }
            return 1;
        });
        PostHostileFleetUpdated();
    }

    private P_FleetAction_common GetFleetByIndex(int index)
    {
        if (index >= 0 && index < hostileFleets.Count)
        {
            return hostileFleets[index];
        }
        return null;
    }

    /// <summary>
    /// Wraps around the list: with 3 fleets, index 2 gives 0 and index 0 gives 1; -1 gives 0; an
    /// empty list gives -1.
    /// </summary>
    private int GetNextIndex(int curIndex)
    {
        if (hostileFleets.Count == 0)
        {
            return -1;
        }
        if (curIndex >= hostileFleets.Count - 1)
        {
            return 0;
        }
        return curIndex + 1;
    }

    /// <summary>
    /// Drops any entry with the same id, then appends the fleet at the end, so updated fleets are
    /// not re-sorted by time.
    /// </summary>
    private void OnHostileAttack(P_FleetAction_common fleet)
    {
        for (int i = 0; i < hostileFleets.Count; i++)
        {
            var f = hostileFleets[i];
            if (f.GetIdCode() == fleet.GetIdCode())
            {
                hostileFleets.RemoveAt(i);
            }
        }
        hostileFleets.Add(fleet);
        PostHostileFleetUpdated();
    }

    private void OnHostileDelete(P_FleetAction_common fleet)
    {
        for (int i = 0; i < hostileFleets.Count; i++)
        {
            var f = hostileFleets[i];
            if (f.GetIdCode() == fleet.GetIdCode())
            {
                hostileFleets.RemoveAt(i);
            }
        }
        PostHostileFleetUpdated();
    }

    /// <summary>
    /// The sound and attack warning fire on every update while any fleet remains, including after a
    /// deletion.
    /// </summary>
    private void PostHostileFleetUpdated()
    {
        if (hostileFleets.Count > 0)
        {
            TO_Report.Inst.PlaySound(10008);
            WarningUI.ShowAttackWarning();
        }
        else
        {
            WarningUI.CloseAttackWarning();
        }
        
        bool active = UpdateActive();
        if (!active)
        {
            // Resetting to -1 makes the next post start again from the first fleet.
            curHostileIndex = -1;
            return;
        }
        // Advances to the next fleet and restarts the scroll, so each list change moves the ticker
        // on.
        PlayScrollEffect();
    }

    private bool UpdateActive()
    {
        int count = hostileFleets.Count;
        bool active = (count > 0);
        gameObject.SetActive(active);
        return active;
    }

    private void PlayScrollEffect()
    {
        curHostileIndex = GetNextIndex(curHostileIndex);
        if (curHostileIndex < 0)
        {
            return;
        }
        P_FleetAction_common fleet = GetFleetByIndex(curHostileIndex);
        if (fleet == null)
        {
            return;
        }
        WorldVector2 pos = fleet.GetStartPos();
        textWarning.text = string.Format("<Color=#ff3333ff>[{0}]</Color> ", Lang.Get("警报")) +
                            string.Format(Lang.Get("{0}[{1},{2}]进攻我的基地"),
                               fleet.atk_uname,
                               pos.x,
                               pos.y) + " " +
                           GLobal.TimeFormat(Mathf.Max(0, fleet.GetEndTs() - TimeManager.ServerTimestamp));
        // Killing the old tween first keeps two OnComplete chains from running at once.
        if (tweener != null)
        {
            tweener.Kill();
        }
        var rectTransform = textWarning.transform;
        var localPos = rectTransform.localPosition;
        // Starts the text at local x 688 and slides it to the negative of its preferred width over
        // 6 seconds at constant speed; on completion this method runs again for the next fleet.
        localPos.x = 688;
        rectTransform.localPosition = localPos;
        tweener = rectTransform.DOLocalMoveX(-textWarning.preferredWidth, 6f).SetEase(Ease.Linear);
        tweener.OnComplete(PlayScrollEffect);
    }

    private void OnUpdateSecond(long ts)
    {
        if (curHostileIndex < 0)
        {
            return;
        }
        P_FleetAction_common fleet = GetFleetByIndex(curHostileIndex);
        if (fleet == null)
        {
            return;
        }
        // Once the end time has passed, the fleet is removed as if a delete event had arrived,
        // which re-posts the update.
        long leftTime = fleet.GetEndTs() - ts;
        if (leftTime >= 0)
        {
            WorldVector2 pos = fleet.GetStartPos();
            textWarning.text = string.Format("<Color=#ff3333ff>[{0}]</Color> ", Lang.Get("警报")) +
                                string.Format(Lang.Get("{0}[{1},{2}]进攻我的基地"),
                                    fleet.atk_uname,
                                    pos.x,
                                    pos.y) + " " +
                                GLobal.TimeFormat(leftTime);

        }
        else
        {
            OnHostileDelete(fleet);
        }
    }

    private void OnClickMain()
    {
        // Switches to the world scene aimed at the fleet's end cell, then loads the map around the
        // player's castle and opens the join-battle dialog with the first unit returned.
        P_FleetAction_common fleet = GetFleetByIndex(curHostileIndex);
        if (fleet != null)
        {
            _GameSceneManager.Instance.SwitchScene("World");
            WorldTrigger.Inst.SetNextTargetPos(fleet.GetEndCid());
            WorldNetwork.Inst.getLocalMapByPos(Uinfo.Instance.Player.Info.castle_id, false, (List<P_WorldUnitInfo> data,System.Action action) =>
            {
                DialogManager.Show<_D_JoinBattle>().OnShow(data[0]);
            });
        }
    }
}
