using System;
using System.Collections.Generic;

/// <summary>
/// One running activity: its server state (P_ActivityInfo) and the config text. ActivityManager
/// creates one per activity and calls Init; subclasses read their own data in InitUnique.
/// </summary>
public class ActivityInfo
{
    /// <summary>
    /// Reply of the activity reward calls: the items received.
    /// </summary>
    public class P_ActCommonReward
    {
        public List<P_Item3> get_items;
    }

    public int _aid;
    public P_ActivityInfo _data;
    public string _desc;

    public virtual void Init(P_ActivityInfo data)
    {
        _data = data;
        _aid = data.aid;
        cfg_act cfg = Cfg.Act.GetData(_aid);
        _desc = cfg != null ? cfg.act_desc : "";
        InitUnique();
    }

    /// <summary>
    /// Reads the activity's own values out of _data.avalue.
    /// </summary>
    public virtual void InitUnique()
    {
    }

    /// <summary>
    /// True when a reward can be collected now.
    /// </summary>
    public virtual bool IsAvaliable()
    {
        return _data != null && isOpen() && _data.can_get_reward && !_data.get_all_reward;
    }

    public bool isOpen()
    {
        if (_data == null || !_data.status)
            return false;
        long now = TimeManager.ServerTimestamp;
        return now >= _data.startts && (_data.endts <= 0 || now < _data.endts);
    }

    /// <summary>
    /// Seconds until the activity ends (negative once it has ended).
    /// </summary>
    public long LeftTime
    {
        get { return _data == null ? -1 : _data.endts - TimeManager.ServerTimestamp; }
    }

    /// <summary>
    /// avalue[key] as text (the server sends nested values as JSON text); null when missing.
    /// </summary>
    protected string GetValue(string key)
    {
        object v;
        if (_data == null || _data.avalue == null || !_data.avalue.TryGetValue(key, out v) || v == null)
            return null;
        return v.ToString();
    }

    /// <summary>
    /// Adds the received items to the player and shows them.
    /// </summary>
    protected static void GainReward(P_ActCommonReward data)
    {
        if (data == null || data.get_items == null)
            return;
        string str = GlobalUtils.ToItemStr3(data.get_items);
        Uinfo.Instance.AddItem(str, true, false);
        MessageManager.ShowRewards(str);
    }
}
