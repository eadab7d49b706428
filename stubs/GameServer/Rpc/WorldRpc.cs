// Stand-in for the game's server: universe-map RPCs live in Jobs_World (map, fleets, farms, mines); this file keeps no handlers of its own.
namespace GameServer
{
    public static class WorldRpc
    {
        public static void Register(RpcTable t) { }
    }
}
