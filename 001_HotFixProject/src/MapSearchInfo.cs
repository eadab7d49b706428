using System;
using System.Collections.Generic;

/// <summary>
/// 星图搜索: finds the next pirate near the player, and keeps the resource gathering points
/// (collections) the player can join.
/// </summary>
[Serializable]
public class MapSearchInfo : UniqueModule
{
    /// <summary>
    /// Pirate level the search looks for; 0 = any level.
    /// </summary>
    public int TargetPariteLevel { get; set; }

    public List<P_WorldUnitInfo_sim> CollectionList { get; private set; }

    public MapSearchInfo()
    {
        CollectionList = new List<P_WorldUnitInfo_sim>();
    }

    public void GetCollectionInfo_sim(Action callback)
    {
        Rpc.Send<List<P_WorldUnitInfo_sim>>("getCollectionInfo_sim", null, data =>
        {
            CollectionList = data ?? new List<P_WorldUnitInfo_sim>();
            if (callback != null)
                callback();
        });
    }

    /// <summary>
    /// Asks the server for the nearest pirate of TargetPariteLevel; callback gets null when there is
    /// none. block shows the touch-blocking loading while waiting.
    /// </summary>
    public void GetNextPiratePos(Action<P_WorldUnitInfo_sim> callback, bool block = true)
    {
        Action<P_WorldUnitInfo_sim> onReply = data =>
        {
            if (callback != null)
                callback(data == null || data.planet_id == 0 ? null : data);
        };
        string param = Json.ToJsonString(TargetPariteLevel);
        if (block)
            Rpc.SendWithTouchBlocking<P_WorldUnitInfo_sim>("searchNextPirate", param, onReply);
        else
            Rpc.Send<P_WorldUnitInfo_sim>("searchNextPirate", param, onReply);
    }
}
