// Stand-in for the game's server: the HTTP scripts update2.php (version check / hot update), server_list2.php (server list, news) and the hot-fix file host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    public class HttpFront : IDisposable
    {
        // UpdateType values (NONE first)
        public const int UPDATE_NONE = 0, UPDATE_HOT = 1, UPDATE_PACKAGE = 2;
        const string Base = "/p16s/p16s_main/";

        readonly HttpListener _listener = new HttpListener();
        readonly World _world;
        readonly string _hotfixDir;
        public int Port { get; }
        /// <summary>A server setting: offer the files under hotfix/ as a hot update to every client not on hot_update_version.</summary>
        public bool OfferHotUpdate { get; set; }

        public HttpFront(World world, int port, string hotfixDir)
        {
            _world = world;
            _hotfixDir = hotfixDir;
            Port = port;
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "GameServer.http" }.Start();
        }

        void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            int status = 200;
            byte[] body;
            string type = "application/json; charset=utf-8";
            try
            {
                var q = ParseQuery(req.Url.Query);
                string path = req.Url.AbsolutePath;
                string func = q.TryGetValue("func", out var f) ? f : "";
                if (path == Base + "update2.php" && func == "checkver") body = Utf8(CheckVer(q).ToJson());
                else if (path == Base + "server_list2.php" && func == "serverlist") body = Utf8(ServerList(q).ToJson());
                else if (path == Base + "server_list2.php" && func == "servernews") body = Utf8(J.Obj("news", News(q.TryGetValue("sid", out var s) ? s : "")).ToJson());
                else if (path.StartsWith("/hotfix/") && HotfixFile(path.Substring(8)) is string file) { body = File.ReadAllBytes(file); type = "application/octet-stream"; }
                else { status = 404; body = Utf8("not found: " + path); type = "text/plain"; }
            }
            catch (Exception e)
            {
                SocketServer.Log("http " + req.Url + " failed: " + e);
                status = 500; body = Utf8(e.Message); type = "text/plain";
            }
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception) { }
        }

        static byte[] Utf8(string s) => Encoding.UTF8.GetBytes(s);

        /// <summary>Query values are not URL-encoded by the client; split on & and = only.</summary>
        static Dictionary<string, string> ParseQuery(string query)
        {
            var d = new Dictionary<string, string>();
            foreach (var part in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int i = part.IndexOf('=');
                d[i < 0 ? part : part.Substring(0, i)] = i < 0 ? "" : Uri.UnescapeDataString(part.Substring(i + 1));
            }
            return d;
        }

        /// <summary>P_UpdateData: no update normally; with OfferHotUpdate (or platform=hot_update, the launcher's passphrase-guarded test switch) the files under hotfix/
        /// as a hot update to hot_update_version; platform=pkg_update a package update.</summary>
        JsonData CheckVer(Dictionary<string, string> q)
        {
            string platform = q.TryGetValue("platform", out var p) ? p : "", ver = q.TryGetValue("ver", out var v) ? v : "";
            string newVer = J.S(_world.Rules, "hot_update_version", "0.8.0.1");
            if ((OfferHotUpdate || platform == "hot_update") && ver != newVer)
                return J.Obj("type", UPDATE_HOT, "newver", newVer, "url", "", "url_hotfix", $"http://127.0.0.1:{Port}/hotfix",
                    "mode", 0, "data", FileList(), "force", 0);
            if (platform == "pkg_update")
                return J.Obj("type", UPDATE_PACKAGE, "newver", newVer, "url", $"http://127.0.0.1:{Port}/package", "url_hotfix", "",
                    "mode", 0, "data", "", "force", 0);
            return J.Obj("type", UPDATE_NONE, "newver", ver, "force", 0);
        }

        /// <summary>"path|md5|size" lines of every file under hotfix/ (paths relative to it, '/' separated).</summary>
        string FileList()
        {
            var sb = new StringBuilder();
            if (!Directory.Exists(_hotfixDir)) return "";
            foreach (var file in Directory.GetFiles(_hotfixDir, "*", SearchOption.AllDirectories).OrderBy(x => x, StringComparer.Ordinal))
            {
                var bytes = File.ReadAllBytes(file);
                var rel = Path.GetRelativePath(_hotfixDir, file).Replace('\\', '/');
                sb.Append(rel).Append('|').Append(Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant()).Append('|').Append(bytes.Length).Append('\n');
            }
            return sb.ToString();
        }

        string HotfixFile(string rel)
        {
            var root = Path.GetFullPath(_hotfixDir + "/");
            var full = Path.GetFullPath(Path.Combine(_hotfixDir, Uri.UnescapeDataString(rel)));
            return full.StartsWith(root, StringComparison.Ordinal) && File.Exists(full) ? full : null;
        }

        /// <summary>P_ServerList with one server: this process's socket. uid/ulevel/uname show the character of the account that last used this device (uuid), if any.</summary>
        JsonData ServerList(Dictionary<string, string> q)
        {
            var r = _world.Rules;
            JsonData server;
            lock (_world.Lock)
            {
                PlayerState me = null;
                if (q.TryGetValue("uuid", out var uuid)) _world.LastOnDevice.TryGetValue(uuid, out me);
                server = J.Obj("address", $"127.0.0.1:{_world.SocketPort}", "index", J.S(r, "server_id", "1"), "name", J.S(r, "server_name", "Local"),
                    "platform", q.TryGetValue("platform", out var p) ? p : "local", "state", J.I(r, "server_state", 0),
                    "uid", me?.Uid ?? 0, "ulevel", J.I(me?.Info, "ulevel"), "uname", J.S(me?.Info, "uname"), "uphoto", J.I(me?.Info, "uphoto"));
            }
            var list = J.Arr(server);
            // more servers (rules "extra_servers": index, name) run on this same socket, so a player can switch between them
            foreach (var x in J.Items(J.F(r, "extra_servers")))
                list.Add(J.Obj("address", J.S(server, "address"), "index", J.S(x, "index"), "name", J.S(x, "name"), "platform", J.S(server, "platform"), "state", J.I(x, "state"), "uid", 0, "ulevel", 0, "uname", "", "uphoto", 0));
            var news = J.Arr();
            var n = News(J.S(r, "server_id", "1"));
            if (J.S(n, "news").Length > 0) news.Add(n);
            return J.Obj("serverlist", list, "login_sid", int.Parse(J.S(r, "server_id", "1")), "login_channel", q.TryGetValue("channel", out var c) ? c : "local", "news", news);
        }

        JsonData News(string sid)
        {
            var n = J.F(_world.Rules, "news");
            return J.Obj("news", J.S(n, "news"), "is_force", J.I(n, "is_force"), "news_id", J.I(n, "news_id"));
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
        }
    }
}
