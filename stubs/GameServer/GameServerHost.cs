// Stand-in for the game's server: starts the HTTP front and the socket server in-process (used by Program and by tests).
using System;
using System.IO;

namespace GameServer
{
    public class GameServerHost : IDisposable
    {
        public World World { get; }
        public RpcTable Rpc { get; }
        public HttpFront Http { get; }
        public SocketServer Socket { get; }

        GameServerHost(int httpPort, int socketPort, string dataPath)
        {
            World = new World(dataPath);
            Rpc = new RpcTable(World);
            Socket = new SocketServer(World, Rpc, socketPort);
            World.SocketPort = Socket.Port;
            World.HttpPort = httpPort;
            var hotfix = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataPath)), "hotfix");
            if (!Directory.Exists(hotfix)) hotfix = Path.Combine(AppContext.BaseDirectory, "hotfix");
            try { Http = new HttpFront(World, httpPort, hotfix); }
            catch (Exception) { Socket.Dispose(); throw; }
        }

        /// <summary>Starts both listeners on 127.0.0.1 (socketPort 0 = any free port); dispose to stop.</summary>
        public static GameServerHost Start(int httpPort, int socketPort, string dataPath) => new GameServerHost(httpPort, socketPort, dataPath);

        public static string DefaultDataPath => Path.Combine(AppContext.BaseDirectory, "player.json");

        /// <summary>Sends a push (2000-2999) to a logged-in player; false when not connected.</summary>
        public bool Push(int uid, int opcode, string payload)
        {
            PlayerState p;
            lock (World.Lock) p = World.ByUid(uid);
            if (p?.Session == null) return false;
            p.Push(opcode, payload);
            return true;
        }

        /// <summary>Test-only: completes the player's oldest unpaid order of productId as the payment platform would; nothing in a normal run calls it.</summary>
        public bool MarkPaid(int uid, int productId)
        {
            lock (World.Lock) { var p = World.ByUid(uid); return p != null && Jobs_Shop.MarkPaid(p, productId); }
        }

        public void Dispose()
        {
            Http?.Dispose();
            Socket?.Dispose();
        }
    }
}
