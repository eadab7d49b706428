// Stand-in for the game's server: the RPC dispatcher, method name -> handler(PlayerState, args) -> reply array.
using System;
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
    public delegate JsonData RpcHandler(PlayerState p, JsonData args);

    public class RpcTable
    {
        readonly Dictionary<string, RpcHandler> _handlers = new Dictionary<string, RpcHandler>();
        public readonly World World;

        public RpcTable(World world)
        {
            World = world;
            PlayerRpc.Register(this);
            CityRpc.Register(this);
            FleetRpc.Register(this);
            SocialRpc.Register(this);
            Jobs_Mail.Register(this);
            Jobs_Faction.Register(this);
            Jobs_World.Register(this);
            Jobs_Stages.Register(this);
            Jobs_Events.Register(this);
            Jobs_Produce.Register(this);
            Ships.Register(this);
            Jobs_Shop.Register(this);
            // "getters" in the data file: method -> section of the player's state, replied as [1, section]
            var getters = J.F(world.Rules, "getters");
            if (getters != null)
                foreach (var name in getters.Keys)
                {
                    var section = (string)getters[name];
                    if (!_handlers.ContainsKey(name)) Add(name, (p, a) => Ok(p[section]));
                }
        }

        public void Add(string method, RpcHandler handler) => _handlers[method] = handler;
        public RpcHandler Get(string method) => _handlers.TryGetValue(method, out var h) ? h : null;

        /// <summary>[1, payload...]: success.</summary>
        public static JsonData Ok(params object[] payload)
        {
            var a = J.Arr(1);
            foreach (var o in payload) a.Add(J.Wrap(o));
            return a;
        }
        /// <summary>Ack with an empty object, read as P_None.</summary>
        public static JsonData Ack() => Ok(J.Obj());
        public static JsonData Err(int code, string text) => J.Arr(code, text);

        /// <summary>"id|count,id|count" item string as the client's ParseItem reads it.</summary>
        public static string ItemStr(params (int id, long count)[] items)
        {
            var parts = new List<string>();
            foreach (var (id, count) in items) if (count != 0) parts.Add(id + "|" + count);
            return string.Join(",", parts);
        }
    }
}
