using System.Collections.Generic;

/// <summary>
/// Which menu icons are open: an icon opens at its user_lv and after its mission_id (0 = no mission) is done.
/// CurrentPlayerLv and CurrentMissionSeq (show_seq of the last main mission rewarded) are set by the menus.
/// </summary>
public class DataIconOpen
{
    public Dictionary<int, cfg_icon_open> Data { get; private set; }

    /// <summary>
    /// Ids of the icons open so far, in the order they opened.
    /// </summary>
    public List<int> UnLockList { get; private set; }

    public int CurrentPlayerLv { get; set; }
    public int CurrentMissionSeq { get; set; }

    public DataIconOpen()
    {
        Data = new Dictionary<int, cfg_icon_open>();
        UnLockList = new List<int>();
    }

    public void Init(Dictionary<int, cfg_icon_open> data)
    {
        Data = data;
        UnLockList.Clear();
    }

    bool LvReached(cfg_icon_open icon)
    {
        return CurrentPlayerLv >= icon.user_lv;
    }

    bool MissionDone(cfg_icon_open icon)
    {
        return icon.mission_id == 0 || CurrentMissionSeq >= Cfg.Mission.GetMissionShowSeq(icon.mission_id);
    }

    public bool IsUnlock(int id)
    {
        return UnLockList.Contains(id);
    }

    // Opens every closed icon whose conditions now hold and returns the ids that opened.
    List<int> OpenNew()
    {
        var opened = new List<int>();
        foreach (var icon in Data.Values)
        {
            if (!UnLockList.Contains(icon.id) && LvReached(icon) && MissionDone(icon))
            {
                UnLockList.Add(icon.id);
                opened.Add(icon.id);
            }
        }
        return opened;
    }

    /// <summary>
    /// Rechecks all icons against the player's level now; returns every open icon.
    /// </summary>
    public List<int> CheckAllUnlockIcons()
    {
        if (Uinfo.Instance != null && Uinfo.Instance.Player != null && Uinfo.Instance.Player.Info != null)
        {
            CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;
        }
        OpenNew();
        return new List<int>(UnLockList);
    }

    /// <summary>
    /// Icons opened by reaching CurrentPlayerLv.
    /// </summary>
    public List<int> CheckUnlockIconByLv()
    {
        return OpenNew();
    }

    /// <summary>
    /// Icons opened by finishing the mission of CurrentMissionSeq.
    /// </summary>
    public List<int> CheckUnlockIconByMid()
    {
        return OpenNew();
    }
}
