/*
 * Exercises launcher pieces in-process. JDSocket is tested against a loopback TcpListener that
 * reads and writes raw frames: a 4-byte big-endian length, then int sequence, int opcode, ushort
 * length and UTF-8 JSON, so the length is always 10 plus the JSON bytes. The tests also cover
 * heartbeat timeout, MessageHandler routing by opcode, hot-update list parsing and merging, JDZip
 * extraction, version reply mapping and the update URL taken from the environment. The constructor
 * points the static data folder at a fresh temp folder and Dispose removes it. Tests that set
 * MessageHandler callbacks clear them in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// One class: MessageHandler, PlatformSdk and the data folder are static, so these run in sequence.
public class LauncherRulesTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder name.
    /// </summary>
    readonly string _folder = Path.Combine(Path.GetTempPath(), "lnet-tests-" + Guid.NewGuid().ToString("N"));

    public LauncherRulesTests()
    {
        Application.DataFolder = _folder;
    }

    public void Dispose()
    {
        // DirectoryNotFoundException derives from IOException, so a folder that was never created
        // is ignored too; other exception types still fail the test.
        try { Directory.Delete(_folder, true); } catch (IOException) { }
    }

    /// <summary>
    /// Polls every 5 ms for at most 10 s; done is evaluated once more at the end, so a timeout
    /// fails with "timed out" rather than returning quietly.
    /// </summary>
    static void Pump(JDSocket socket, Func<bool> done)
    {
        var until = DateTime.UtcNow.AddSeconds(10);
        while (!done() && DateTime.UtcNow < until)
        {
            // The connect and reply callbacks these tests wait for are only observed after Update
            // calls, so a wait loop without it would run out its 10 s.
            socket.Update();
            Thread.Sleep(5);
        }
        Assert.True(done(), "timed out");
    }

    /// <summary>
    /// Stream.Read may return fewer bytes than asked, so this loops until n bytes have arrived; a
    /// return of 0 means the peer closed and becomes EndOfStreamException.
    /// </summary>
    static byte[] ReadExact(Stream s, int n)
    {
        var b = new byte[n];
        for (int r = 0; r < n;)
        {
            int k = s.Read(b, r, n - r);
            if (k <= 0) throw new EndOfStreamException();
            r += k;
        }
        return b;
    }

    // returns (raw header, seq, opcode, json); the header is checked byte by byte (big-endian)
    static (byte[] head, int seq, int op, string json) ReadFrame(Stream s)
    {
        byte[] head = ReadExact(s, 4);
        // Big-endian decode: bytes 0,0,0,24 give 24, the length of the body that follows, not
        // counting these 4 bytes.
        int len = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
        var body = new JDLib.ByteArray(ReadExact(s, len));
        // The 10 fixed body bytes are 4 for seq, 4 for op and 2 for the ushort length; a JSON of
        // "[]" gives n = 2 and len = 12.
        int seq = body.ReadInt(), op = body.ReadInt(), n = body.ReadUShort();
        Assert.Equal(len, 10 + n);
        return (head, seq, op, Encoding.UTF8.GetString(body.ReadBytes(n)));
    }

    static void WriteFrame(Stream s, int seq, int op, string json)
    {
        var b = new JDLib.ByteArray();
        byte[] bytes = Encoding.UTF8.GetBytes(json);
        // The prefix counts the body only: seq, op, the ushort length and the JSON bytes.
        b.WriteInt(10 + bytes.Length);
        b.WriteInt(seq);
        b.WriteInt(op);
        b.WriteStringUShort(bytes);
        s.Write(b.Buffer, 0, b.Length);
    }

    static (JDSocket socket, TcpClient server) Connect(HeartBeat heartBeat = null)
    {
        // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint for the
        // connect call.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var socket = new JDSocket("socket_test", heartBeat ?? new HeartBeat());
        bool connected = false;
        string failed = null;
        socket.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, () => connected = true, e => failed = e);
        // This blocks until the socket's connection attempt reaches the listener; only one client
        // is needed, so the listener is stopped right after.
        var server = listener.AcceptTcpClient();
        listener.Stop();
        Pump(socket, () => connected || failed != null);
        Assert.Null(failed);
        Assert.True(socket.IsConnected());
        return (socket, server);
    }

    [Fact]
    public void SocketSendsLoginFrameAndRoutesLoginAndRpcReplies()
    {
        var (socket, server) = Connect();
        var ns = server.GetStream();
        try
        {
            // the login frame as TestNetwork writes it
            byte[] payload = Encoding.UTF8.GetBytes("[\"local\",\"11\"]");
            // The socket's own send buffer is reused and cleared first, so leftover bytes cannot
            // sit in front of this frame.
            var buf = socket.SendBuf;
            buf.Clear();
            buf.WriteInt(10 + payload.Length);
            buf.WriteInt(-1);
            buf.WriteInt(10);
            buf.WriteStringUShort(payload);
            socket.Send(buf);
            var login = ReadFrame(ns);
            // The payload is 14 bytes, so the length is 10 + 14 = 24 and only the lowest byte is
            // nonzero.
            Assert.Equal(new byte[] { 0, 0, 0, (byte)(10 + payload.Length) }, login.head);
            Assert.Equal((-1, 10, "[\"local\",\"11\"]"), (login.seq, login.op, login.json));

            NetMessage loginReply = null;
            // A 1100 reply with sequence -1 must reach OnLogin; later,
            // MessageHandlerRoutesByOpcode shows a 1100 frame with index 7 going to OnGame
            // instead.
            MessageHandler.OnLogin = (s, m) => loginReply = m;
            WriteFrame(ns, -1, 1100, "[1,[\"id\",42,\"key\"]]");
            Pump(socket, () => loginReply != null);
            Assert.Equal("[1,[\"id\",42,\"key\"]]", loginReply.JsonString);

            // BaseRpc.Init runs before the first Send.
            BaseRpc.Init();
            string reply = null;
            JDSocket replySocket = null;
            // Send returns the sequence number it put in the frame, which is the key the reply
            // must carry; requests go out as opcode 11 with a body of [name, args].
            int index = BaseRpc.Send(socket, "[3,\"a\"]", Request.Create("getThing", (s, json) => { replySocket = s; reply = json; }));
            var req = ReadFrame(ns);
            Assert.Equal((index, 11, "[\"getThing\",[3,\"a\"]]"), (req.seq, req.op, req.json));
            // Null arguments are sent as an empty array, and the request has no callback.
            int index2 = BaseRpc.Send(socket, null, Request.Create("getOther", null));
            var req2 = ReadFrame(ns);
            Assert.Equal((index2, 11, "[\"getOther\",[]]"), (req2.seq, req2.op, req2.json));

            WriteFrame(ns, index2, 1100, "[1,\"other\"]"); // a reply for another request must not reach this callback
            WriteFrame(ns, index, 1100, "[1,{\"v\":5}]");
            Pump(socket, () => reply != null);
            Assert.Equal("[1,{\"v\":5}]", reply);
            // The callback also gets the socket the reply came in on.
            Assert.Same(socket, replySocket);
        }
        finally
        {
            // The handlers are static and would otherwise carry this test's lambdas into later
            // tests.
            MessageHandler.Clear();
            socket.Close(null);
            server.Close();
        }
    }

    [Fact]
    public void HeartBeatIsSentAndAMissingReplyDropsTheConnection()
    {
        // With a 0.5 s interval and a 0.5 s timeout, one beat should go out after half a second of
        // wall clock and the link should drop about half a second after that.
        var (socket, server) = Connect(new HeartBeat { Interval = 0.5f, Timeout = 0.5f });   // seconds of the wall clock
        var ns = server.GetStream();
        try
        {
            socket.IgnoreRecvErrorOnce(); // no alert for the expected failure
            for (int i = 0; i < 100; i++)   // 3 s of game time in a moment of the wall clock: no beat yet
            {
                PlayerLoop.Tick();
                socket.Update();
            }
            Thread.Sleep(50);
            // Nothing arrived although game time moved on, which shows the beat follows the wall
            // clock, not PlayerLoop time.
            Assert.Equal(0, server.Available);
            // 0.6 s of wall clock passes the 0.5 s interval, so exactly one beat is due.
            for (var end = DateTime.UtcNow.AddSeconds(0.6); DateTime.UtcNow < end; )
            {
                PlayerLoop.Tick();
                socket.Update();
            }
            var hb = ReadFrame(ns);
            // A heartbeat is sequence 0, opcode 1, with an empty JSON array.
            Assert.Equal((0, 1, "[]"), (hb.seq, hb.op, hb.json));
            // The server never answers the beat, so the timeout must close the socket within this
            // 10 s window.
            for (var end = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < end && socket.IsConnected(); )
            {
                PlayerLoop.Tick();
                socket.Update();
            }
            Assert.False(socket.IsConnected());
        }
        finally
        {
            socket.Close(null);
            server.Close();
        }
    }

    [Fact]
    public void MessageHandlerRoutesByOpcode()
    {
        // The socket is never connected; it is only the argument passed to the handlers and the
        // thing whose Update drains the queue.
        var socket = new JDSocket("socket_test", new HeartBeat());
        var seen = new List<string>();
        try
        {
            MessageHandler.OnPush = (op, json) => seen.Add("push " + op + " " + json);
            MessageHandler.OnChat = json => seen.Add("chat " + json);
            MessageHandler.OnGame = (s, m) => seen.Add("game " + m.Index);
            MessageHandler.OnLogin = (s, m) => seen.Add("login");
            MessageHandler.OnMessageReceived(socket, new NetMessage { Index = 0, Opcode = 2019, JsonString = "1,2,3" });
            MessageHandler.OnMessageReceived(socket, new NetMessage { Index = 0, Opcode = 1021, JsonString = "{}" });
            MessageHandler.OnMessageReceived(socket, new NetMessage { Index = 7, Opcode = 1100, JsonString = "[1]" });
            Assert.Equal(new[] { "game 7" }, seen); // pushes and chat wait for the main thread
            // Update delivers the queued push and chat in the order they arrived.
            socket.Update();
            Assert.Equal(new[] { "game 7", "push 2019 1,2,3", "chat {}" }, seen);
        }
        finally
        {
            MessageHandler.Clear();
        }
    }

    [Fact]
    public void FileListParsesLastLineWithoutNewlineAndDropsBlanks()
    {
        // Spaces and a tab around fields are trimmed, CRLF is accepted, and the last line is read
        // without a trailing newline.
        var list = HotfixMetaInfo.ToList("Assembly-CSharp.dll | abc |\t120\r\nsub/p16.db|def|7");
        Assert.Equal(2, list.Count);
        Assert.Equal(("Assembly-CSharp.dll", "abc", 120), (list[0].Path, list[0].Md5, list[0].Size));
        Assert.Equal(("sub/p16.db", "def", 7), (list[1].Path, list[1].Md5, list[1].Size));
        // Written back with no padding and a "\n" after every entry, the last one included.
        Assert.Equal("Assembly-CSharp.dll|abc|120\nsub/p16.db|def|7\n", HotfixMetaInfo.ToString(list));
    }

    [Fact]
    public void HotUpdateDownloadsChangedAndNewFilesAndMergesTheList()
    {
        File.WriteAllText(FileStrategy.WritableDir + "/_files.txt", "a.txt|111|1\nb.txt|222|2\n");
        // GetUpdateList is private and static; the second argument is an out parameter, which
        // Invoke writes back into args[1].
        var getUpdateList = typeof(HotUpdateManager).GetMethod("GetUpdateList", BindingFlags.NonPublic | BindingFlags.Static);
        var args = new object[] { "a.txt|111|1\nb.txt|333|3\nc.txt|444|4", null };
        var updates = (List<HotfixMetaInfo>)getUpdateList.Invoke(null, args);
        // a.txt has the same md5 locally and is skipped, b.txt's md5 changed from 222 to 333, and
        // c.txt is new.
        Assert.Equal(new[] { "b.txt", "c.txt" }, updates.ConvertAll(u => u.Path));
        var merged = HotfixMetaInfo.ToDictionary((string)args[1]);
        // The merged list keeps the unchanged a.txt and takes the served md5 for b.txt and c.txt.
        Assert.Equal(new[] { "111", "333", "444" }, new[] { merged["a.txt"].Md5, merged["b.txt"].Md5, merged["c.txt"].Md5 });
    }

    [Fact]
    public void UnZipExtractsEntriesAndEndsAtOneEvenForAnEmptyZip()
    {
        string dir = FileStrategy.WritableAssetBundleDir;
        // An empty name builds a zip with no entries at all.
        foreach (string name in new[] { "x", "" })
        {
            var ms = new MemoryStream();
            using (var zip = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Create, true))
            {
                if (name != "")
                {
                    using (var w = new StreamWriter(zip.CreateEntry("sub/" + name).Open())) w.Write("data");
                }
            }
            ms.Position = 0;
            var progress = new List<float>();
            var it = JDZip.UnZipAsync(ms, dir, string.Empty, true, progress.Add);
            var until = DateTime.UtcNow.AddSeconds(10);
            while (it.MoveNext() && DateTime.UtcNow < until) Thread.Sleep(1);
            Assert.Equal(1f, progress[progress.Count - 1]);
            // Exactly one progress value of 1 is reported, including the empty zip where there is
            // nothing to extract.
            Assert.Single(progress, 1f);
        }
        Assert.Equal("data", File.ReadAllText(dir + "/sub/x"));
    }

    [Fact] // L1: damaged entry data fails at the call, where _AssetsManager's error handling sees it
    public void UnZipOfDamagedEntryDataThrowsAtTheCall()
    {
        var ms = new MemoryStream();
        using (var zip = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Create, true))
        {
            using (var w = new StreamWriter(zip.CreateEntry("ui/login.bundle").Open())) w.Write(string.Join(",", System.Linq.Enumerable.Range(0, 2000)));
        }
        byte[] bytes = ms.ToArray();
        // A local file header is 30 bytes plus the 15-byte name, so the entry's compressed data
        // starts at offset 45 and these 30 bytes fall inside it.
        for (int i = 60; i < 90; i++) bytes[i] ^= 0xff;
        // The exception surfaces from the UnZipAsync call itself, before any MoveNext, so a plain
        // deferred iterator would not pass this.
        Assert.ThrowsAny<InvalidDataException>(() => JDZip.UnZipAsync(new MemoryStream(bytes), FileStrategy.WritableAssetBundleDir, string.Empty, true, null));
    }

    [Fact]
    public void VersionReplyMapsIntsOntoTheEnums()
    {
        // The JSON ints are mapped onto the enum fields: type 1 becomes HOT_UPDATE and mode reads
        // back as 1.
        var data = LitJson.JsonMapper.ToObject<P_UpdateData>("{\"type\":1,\"newver\":\"0.8.0.1\",\"mode\":1,\"data\":\"a|b|1\"}");
        Assert.Equal(UpdateType.HOT_UPDATE, data.type);
        Assert.Equal(1, (int)data.mode);
        Assert.Equal(1, data.force); // absent → default
        Assert.Equal(UpdateType.NONE, LitJson.JsonMapper.ToObject<P_UpdateData>("{\"type\":0}").type);
    }

    [Fact]
    public void MainServerUrlComesFromTheEnvironment()
    {
        // A GameObject named Main carrying SDKCallback exists while the platform is switched, and
        // is destroyed in finally.
        var main = new GameObject("Main");
        main.AddComponent<SDKCallback>();
        Environment.SetEnvironmentVariable("P16_MAIN_SERVER_URL", "http://127.0.0.1:8123");
        try
        {
            PlatformSdk.Switch(PlatformType.Local);
            // The environment value replaces the host; platform and channel come from the Local
            // platform, and ver and os follow as shown.
            Assert.Equal("http://127.0.0.1:8123/p16s/p16s_main/update2.php?func=checkver&platform=local&channel=local&ver=0.8.0.0&os=android",
                Config.GetServerUpdateUrl());
            Environment.SetEnvironmentVariable("P16_MAIN_SERVER_URL", null);
            // With the variable removed, the URL falls back to a fixed host.
            Assert.StartsWith("http://p16scn.example/", Config.GetServerUpdateUrl());
        }
        finally
        {
            // The variable is cleared again here so that a failed assertion cannot leave it set
            // for later tests.
            Environment.SetEnvironmentVariable("P16_MAIN_SERVER_URL", null);
            UnityEngine.Object.DestroyImmediate(main);
        }
    }
}
