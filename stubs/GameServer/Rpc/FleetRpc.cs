// Stand-in for the game's server: shipyard, ship equipment and radar list RPCs (the rest of the ships: Jobs_Ships).
using LitJson;

namespace GameServer
{
    public static class FleetRpc
    {
        public static void Register(RpcTable t)
        {
            t.Add("getShipYardInfo", (p, a) =>
            {
                var y = p["shipyard"];
                foreach (var s in J.Items(p["ships"])) s["uid"] = p.Uid;
                return RpcTable.Ok(J.Obj("all_ships", p["ships"], "max_ships", J.I(y, "max_ships", 10), "max_fleetCount", J.I(y, "max_fleetCount", 2)));
            });
            t.Add("getAllShipEquipInfo", (p, a) => RpcTable.Ok(p["ship_equips"]));
            t.Add("getShipEquipInfo", (p, a) =>
            {
                int shipId = J.I(J.Arg(a, 0));
                var list = J.Arr();
                foreach (var e in J.Items(p["ship_equips"])) if (J.I(e, "uship_id") == shipId) list.Add(e);
                return RpcTable.Ok(list);
            });
            t.Add("getUserRadarList", (p, a) => { foreach (var r in J.Items(p["radars"])) r["uid"] = p.Uid; return RpcTable.Ok(p["radars"]); });
        }
    }
}
