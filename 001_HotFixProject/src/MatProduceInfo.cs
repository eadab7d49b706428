using System;

/// <summary>
/// Production queues of the workshop (building 28): blueprints are turned into materials.
/// </summary>
[Serializable]
public class MatProduceInfo : ProduceTeamInfo
{
    public override ProduceType Type
    {
        get { return ProduceType.Mat; }
    }

    public MatProduceInfo(int buildingPos) : base(buildingPos)
    {
    }

    protected override string GetRefreshFunctionName()
    {
        return "getMatFactoryInfo";
    }

    protected override string GetSpeedupFunctionName()
    {
        return "matProFinishNow";
    }

    /// <summary>
    /// Starts producing teamType (cfg_work_shop) from one blueprint in a free queue.
    /// </summary>
    public void AddProduceTeam(P_ItemInBag graph, int teamType, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_ProduceResult>("produceMaterial", Json.ToJsonString(graph.itemid, teamType, BuildingPos),
            data =>
            {
                OnProduceStart(data, callback);
            });
    }

    /// <summary>
    /// Queues a production behind the running one, in the pre-order entry preId.
    /// </summary>
    public void AddPreProduceTeam(P_ItemInBag graph, int teamType, int preId, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_ProduceResult>("preProduceMaterial", Json.ToJsonString(graph.itemid, teamType, preId, BuildingPos),
            data =>
            {
                OnProduceStart(data, callback);
            });
    }
}
