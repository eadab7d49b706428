// Stand-in for the game's server: command line `GameServer [--http-port N] [--socket-port N] [--data path.json] [--hot-update]`; runs until killed.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int http = 18080, socket = 18081;
            string data = GameServerHost.DefaultDataPath;
            bool hotUpdate = false;
            for (int i = 0; i < args.Length; i++)
            {
                string v = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--http-port": http = int.Parse(v); i++; break;
                    case "--socket-port": socket = int.Parse(v); i++; break;
                    case "--data": data = v; i++; break;
                    case "--hot-update": hotUpdate = true; break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--http-port N] [--socket-port N] [--data path.json] [--hot-update]");
                        return 2;
                }
            }
            using var host = GameServerHost.Start(http, socket, data);
            host.Http.OfferHotUpdate = hotUpdate;
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
            Console.WriteLine($"GameServer ready http={host.Http.Port} socket={host.Socket.Port}");
            Console.Out.Flush();
            stop.Wait();
            return 0;
        }
    }
}
