using GameServer;
using LitJson;

/// <summary>
/// The rules and error paths of the jobs, without the player: a world of the stand-in game server (the p16.sql rows),
/// one account logged in, its handlers called directly. A new world for each test.
/// </summary>
public abstract class ServerRules
{
    protected readonly World _world = new World(GameServerHost.DefaultDataPath);
    protected readonly RpcTable _rpc;
    protected readonly PlayerState _p;

    /// <param name="mapFirst">the world map (its commanders take the first uids) comes up before the account logs in</param>
    protected ServerRules(string account, bool mapFirst = false)
    {
        _rpc = new RpcTable(_world);
        if (mapFirst) Globe.Of(_world);
        _p = _world.Login(account, "pw", out _);
    }

    protected JsonData Call(string method, params object[] args) => _rpc.Get(method)(_p, J.Arr(args));
    protected static int Code(JsonData reply) => (int)reply[0];
    protected static string Text(JsonData reply) => (string)reply[1];
}
