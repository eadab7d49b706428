// Stand-in for the game's server: the socket game server (login 10, heartbeat 1, RPC 11, chat 21) on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LitJson;

namespace GameServer
{
    public class SocketServer : IDisposable
    {
        public const int OP_HEARTBEAT = 1, OP_LOGIN = 10, OP_RPC = 11, OP_CHAT = 21;
        public const int OP_ERROR_REPLY = 1000, OP_HEARTBEAT_REPLY = 1001, OP_CHAT_MSG = 1021, OP_REPLY = 1100, OP_ERROR_PUSH = 2000;

        readonly World _world;
        readonly RpcTable _rpc;
        readonly TcpListener _listener;
        readonly List<Session> _sessions = new List<Session>();
        volatile bool _stopped;
        public int Port { get; }

        public SocketServer(World world, RpcTable rpc, int port)
        {
            _world = world;
            _rpc = rpc;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.accept" }.Start();
        }

        void AcceptLoop()
        {
            while (!_stopped)
            {
                TcpClient c;
                try { c = _listener.AcceptTcpClient(); }
                catch (Exception) { if (_stopped) return; continue; }
                var s = new Session(c);
                lock (_sessions) _sessions.Add(s);
                new Thread(() => Serve(s)) { IsBackground = true, Name = "GameServer.client" }.Start();
            }
        }

        void Serve(Session s)
        {
            try
            {
                while (!_stopped && s.Read(out int seq, out int opcode, out string json))
                    Handle(s, seq, opcode, json);
            }
            catch (Exception e) { if (!_stopped) Log($"client :{s.RemotePort} dropped: {e.Message}"); }
            finally
            {
                lock (_world.Lock) if (s.Player != null && s.Player.Session == s) s.Player.Session = null;
                lock (_sessions) _sessions.Remove(s);
                s.Dispose();
            }
        }

        void Handle(Session s, int seq, int opcode, string json)
        {
            switch (opcode)
            {
                case OP_HEARTBEAT:
                    s.Heartbeats++;
                    s.Send(0, OP_HEARTBEAT_REPLY, J.Arr(J.Now).ToJson());
                    break;
                case OP_LOGIN:
                    s.Send(seq, OP_REPLY, Login(s, json).ToJson());
                    break;
                case OP_RPC:
                    OnRpc(s, seq, json);
                    break;
                case OP_CHAT:
                    OnChat(s, json);
                    break;
                default:
                    Log($"undefined opcode {opcode} from :{s.RemotePort}");
                    s.Send(seq, OP_ERROR_REPLY, J.Arr(-1, "undefined opcode " + opcode).ToJson());
                    break;
            }
        }

        JsonData Login(Session s, string json)
        {
            JsonData a;
            try { a = J.Parse(json); } catch (Exception) { return J.Arr(-6, "login payload is not JSON"); }
            string account = J.S(J.Arg(a, 1)), password = J.S(J.Arg(a, 2));
            if (string.IsNullOrEmpty(account)) return J.Arr(-5, "empty account");
            // server_state 4 = maintenance: ERR_SERVER_STOPPED with the time it ends
            if (J.I(_world.Rules, "server_state") == 4) return J.Arr(-3, "服务器维护中", J.L(_world.Rules, "maintenance_end", J.Now + 3600));
            lock (_world.Lock)
            {
                var p = _world.Login(account, password, out bool wrong);
                if (wrong) return J.Arr(-5, "账号" + account + "密码错误");
                var old = p.Session;
                if (old != null && old != s)
                {   // account conflict: the older socket is told and closed
                    old.Send(0, OP_ERROR_PUSH, J.Arr(-7, "账号已在别处登录").ToJson());
                    old.Player = null;
                    old.Dispose();
                }
                p.Session = s;
                s.Player = p;
                p.Channel = J.S(J.Arg(a, 3));
                _world.LastOnDevice[J.S(J.Arg(a, 7))] = p;
                p.Uidkey = Guid.NewGuid().ToString("N");
                Log($"login {account} uid={p.Uid}{(p.IsNew ? " (new)" : "")}");
                // [login_id, uid, uidkey, is_new]: the client reads [1] and [2]; [3] tells a new account
                return J.Arr(1, J.Arr(account, p.Uid, p.Uidkey, p.IsNew ? 1 : 0));
            }
        }

        void OnRpc(Session s, int seq, string json)
        {
            string method = "?";
            try
            {
                var req = J.Parse(json);
                method = J.S(J.Arg(req, 0));
                var args = J.Arg(req, 1);
                if (args != null && args.IsString) args = string.IsNullOrEmpty((string)args) ? null : J.Parse((string)args);
                if (args == null || !args.IsArray) args = J.Arr();
                if (s.Player == null) { s.Send(seq, OP_ERROR_REPLY, J.Arr(-4, "not logged in").ToJson()); return; }
                var handler = _rpc.Get(method);
                if (handler == null)
                {
                    Log($"unknown method {method} {args.ToJson()}");
                    s.Send(seq, OP_ERROR_REPLY, J.Arr(-2, "unknown method " + method).ToJson());
                    return;
                }
                JsonData reply;
                lock (_world.Lock) { reply = handler(s.Player, args); Jobs_Stages.AfterRpc(s.Player); }
                s.Send(seq, OP_REPLY, reply.ToJson());
            }
            catch (Exception e)
            {
                Log($"rpc {method} failed: {e}");
                s.Send(seq, OP_ERROR_REPLY, J.Arr(-9, "server exception in " + method + ": " + e.Message).ToJson());
            }
        }

        void OnChat(Session s, string json)
        {
            var p = s.Player;
            if (p == null) return;
            JsonData m;
            try { m = J.Parse(json); } catch (Exception) { return; }
            if (m.IsArray) m = J.Obj("msg", J.S(J.Arg(m, 0)), "channel", J.I(J.Arg(m, 1)), "ustate", J.I(J.Arg(m, 2)));
            int channel = J.I(m, "channel", 1);
            lock (_world.Lock)
            {
                var info = p.Info;
                // the chat screen's rules: faction chat from Lv 30, a world broadcast from Lv 40 and it spends item 14001 (else its price in crystals)
                if (J.I(info, "ulevel") < (channel == 100 ? 40 : 30) || J.S(m, "msg").Trim() == "") return;
                if (channel == 100 && !Kit.PayBroadcast(p)) { p.Push(OP_ERROR_PUSH, J.Arr(100, "星际广播不足，发送失败").ToJson()); return; }
                // the sent channel is a distance: 100 = world broadcast, else the sender's faction (ustate)
                Kit.Chat(p, 0, J.S(m, "msg"), null, channel, J.I(m, "ustate", J.I(info, "ustate")));
            }
        }

        public static void Log(string text) => Console.Error.WriteLine("[GameServer] " + text);

        public void Dispose()
        {
            _stopped = true;
            try { _listener.Stop(); } catch (Exception) { }
            lock (_sessions) { foreach (var s in _sessions) s.Dispose(); _sessions.Clear(); }
        }
    }
}
