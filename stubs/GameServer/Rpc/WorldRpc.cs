// Stand-in for the game's server: universe-map RPCs the start path needs (terrain farms, resource mines).
using LitJson;

namespace GameServer
{
    public static class WorldRpc
    {
        public static void Register(RpcTable t)
        {
            t.Add("getUserTerrain", (p, a) => RpcTable.Ok(p["terrain"]));
            t.Add("getUserResCollectInfo", (p, a) => RpcTable.Ok(p["res_collect"]));
            t.Add("getMapStep", (p, a) => RpcTable.Ok(J.I(p.World.Rules, "map_step", 1)));
        }
    }
}
