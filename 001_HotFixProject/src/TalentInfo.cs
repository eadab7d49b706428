/*
 * Caches the player's two talent records, one for resource talents and one for tech talents, and
 * answers whether a talent id is still free. RefreshInfo fetches all records and keeps one of each
 * type. EmployTalent replaces the matching record from its reply, and HasFreeTime reads the
 * history of the record of the requested type.
 */
using System;
using LitJson;

/// <summary> 天赋用户状态信息 </summary>
public class TalentInfo : UniqueModule
{
    P_TalentInfo _resInfo;
    P_TalentInfo _techInfo;
    public void RefreshInfo(Action callback)
    {
        // Placeholders of the right type are created before the request, so GetResInfo and
        // GetTechInfo return an object even if the reply lacks that type.
        if (_resInfo == null)
        {
            _resInfo = new P_TalentInfo();
            _resInfo.talent = (int)TalentType.Res;
        }
        if (_techInfo == null)
        {
            _techInfo = new P_TalentInfo();
            _techInfo.talent = (int)TalentType.Tech;
        }
        Rpc.SendWithTouchBlocking<System.Collections.Generic.List<P_TalentInfo>>("getUserTalentInfo", null, (data) =>
        {
            foreach (P_TalentInfo talent in data)
            {
                // Records of any other type are ignored. If one type appears twice, the later
                // entry wins.
                if (talent.talent == (int)TalentType.Res)
                    _resInfo = talent;
                if (talent.talent == (int)TalentType.Tech)
                    _techInfo = talent;
            }
            if (callback != null)
                callback();
        });
    }
    public P_TalentInfo GetResInfo()
    {
        return _resInfo;
    }
    public P_TalentInfo GetTechInfo()
    {
        return _techInfo;
    }
    /// <summary>
    /// A talent is free when its id is absent from the comma-separated history_ids of that type:
    /// history "3,7" gives false for 7 and true for 5. An unknown talent type gives false.
    /// </summary>
    public bool HasFreeTime(int talentId, int id)
    {
        if (talentId == (int)TalentType.Res)
        {
            if (!string.IsNullOrEmpty(_resInfo.history_ids))
            {
                string[] history = _resInfo.history_ids.Split(',');
                for (int i = 0; i < history.Length; i++)
                {
                    if (id == int.Parse(history[i]))
                        return false;
                }
            }
            return true;
        }
        else if (talentId == (int)TalentType.Tech)
        {
            if (!string.IsNullOrEmpty(_techInfo.history_ids))
            {
                string[] history = _techInfo.history_ids.Split(',');
                for (int i = 0; i < history.Length; i++)
                {
                    if (id == int.Parse(history[i]))
                        return false;
                }
            }
            return true;
        }
        return false;
    }
    public void EmployTalent(int talentid, Action callback)
    {
        Rpc.SendWithTouchBlocking("employTalent", Json.ToJsonString(talentid), (data) =>
        {
            // The talent record is read from element 2 of the raw reply, and its talent field
            // decides which cached record it replaces.
            P_TalentInfo info = Rpc.ToObject<P_TalentInfo>(data[2]);
            if (info.talent == (int)TalentType.Res)
                _resInfo = info;
            else if (info.talent == (int)TalentType.Tech)
                _techInfo = info;
            if (callback != null)
                callback();
        });
    }
}
