using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using GameServer;
using Xunit;

/// <summary>
/// The stand-in game server in-process (free 127.0.0.1 ports) and the player (stubs/Player) as a child process
/// pointed at it: a script of player commands goes to its standard input, its output comes back.
/// A child process is needed: the launcher refuses to load a second Assembly-CSharp into a process.
/// Script lines starting with '@' are not sent: the run waits until the player has done every command
/// before them, then calls the test's action with the rest of the line (e.g. to change the server's state).
/// </summary>
public sealed class PlayerRun : IDisposable
{
    const string LogIn =
        "until pfb_LocalAccount(Clone)/AccountField\n" +
        "type pfb_LocalAccount(Clone)/AccountField {0}\n" +
        "type pfb_LocalAccount(Clone)/PasswordField pw\n" +
        "click pfb_LocalAccount(Clone)/_btnLogin\n" +
        "until Login/UI/BtnServer/TextServerName\n" +
        "until Local\n" +
        "click Login/UI/BtnStart\n";
    /// <summary>An account the server already has (made by the test before the run): no opening, straight into the city.</summary>
    public const string SignIn = LogIn + CityReached;
    public const string NewAccount = LogIn +
        "until Director/_btnSkip\n" +
        "click Director/_btnSkip\n" +
        "until pfb_NewAccount(Clone)/Panel/BtnConfirm\n" +
        "click pfb_NewAccount(Clone)/Panel/BtnConfirm\n" +
        CityReached;
    public const string CityReached = "until City/UI/pfb_CityMainMenu(Clone)\n";
    public const string InCity = "[player] until City/UI/pfb_CityMainMenu(Clone): after";

    public readonly GameServerHost Server;
    public readonly string Data = Path.Combine(Path.GetTempPath(), "playerrun-" + Guid.NewGuid().ToString("N").Substring(0, 8));
    public readonly int HttpPort;

    public PlayerRun() => Server = StartServer(out HttpPort);

    /// <summary>A stand-in game server on free loopback ports (another process may take the free port first: then another one).</summary>
    public static GameServerHost StartServer(out int httpPort)
    {
        for (int i = 0; ; i++)
        {
            try
            {
                httpPort = FreePort();
                return GameServerHost.Start(httpPort, 0, GameServerHost.DefaultDataPath);
            }
            catch (HttpListenerException) when (i < 5) { }
        }
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public static string PlayerDll
    {
        get
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/', '\\'));
            // artifacts layout: <art>/bin/Tests/<config>/ -> <art>/bin/Player/<config>/; project layout: tests/bin/<Config>/<tfm>/
            var candidates = new[]
            {
                Path.Combine(dir.Parent.Parent.FullName, "Player", dir.Name, "Player.dll"),
                Path.Combine(dir.Parent.Parent.Parent.Parent.FullName, "stubs", "Player", "bin", dir.Parent.Name, dir.Name, "Player.dll"),
            };
            foreach (var c in candidates) if (File.Exists(c)) return c;
            throw new FileNotFoundException("Player.dll not built next to the tests: " + string.Join(", ", candidates));
        }
    }

    /// <summary>Runs the player once on this run's data folder; returns everything it printed.</summary>
    public string Run(string script, Action<string> at = null, params string[] args)
    {
        var psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        foreach (var a in new[] { PlayerDll, "--server", "http://127.0.0.1:" + HttpPort, "--data", Data }) psi.ArgumentList.Add(a);
        foreach (var a in args)
            if (a == "--hot-update") Server.Http.OfferHotUpdate = true;   // a server setting: this server offers its hot update
            else psi.ArgumentList.Add(a);
        psi.StandardOutputEncoding = Encoding.UTF8;
        var output = new StringBuilder();
        int syncs = 0;
        using var p = Process.Start(psi);
        p.OutputDataReceived += (s, e) =>
        {
            if (e.Data == null) return;
            lock (output)
            {
                output.AppendLine(e.Data);
                if (e.Data.StartsWith("[player] until Main:")) syncs++;
                Monitor.PulseAll(output);
            }
        };
        p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine("[stderr] " + e.Data); };
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        var deadline = DateTime.UtcNow.AddSeconds(150);
        int sent = 0;
        try
        {
            foreach (var raw in (script + "\nquit\n").Split('\n'))
            {
                var line = raw.Trim();
                if (!line.StartsWith("@")) { p.StandardInput.WriteLine(line); continue; }
                // sync: every command before this line is done once the player answers this one
                p.StandardInput.WriteLine("until Main");
                p.StandardInput.Flush();
                sent++;
                lock (output)
                    while (syncs < sent && !p.HasExited && DateTime.UtcNow < deadline) Monitor.Wait(output, 200);
                at?.Invoke(line.Substring(1).Trim());
            }
            p.StandardInput.Close();
        }
        catch (IOException) { }   // the player ended early
        catch (Exception) { if (!p.HasExited) p.Kill(true); throw; }
        if (!p.WaitForExit((int)Math.Max(1000, (deadline - DateTime.UtcNow).TotalMilliseconds)))
        {
            p.Kill(true);
            lock (output) output.AppendLine("[test] player killed after the time limit");
        }
        p.WaitForExit();
        lock (output)
        {
            var dump = Environment.GetEnvironmentVariable("PLAYERRUN_DUMP");   // a file that collects every run's output
            if (!string.IsNullOrEmpty(dump)) File.AppendAllText(dump, output.ToString());
            return output.ToString();
        }
    }

    /// <summary>In a script's '@' action, holding the world's lock: lets the server work until done() holds (at most 30 s).</summary>
    public static void Until(World w, Func<bool> done)
    {
        for (var end = DateTime.UtcNow.AddSeconds(30); !done() && DateTime.UtcNow < end; )
        {
            Monitor.Exit(w.Lock);
            Thread.Sleep(20);
            Monitor.Enter(w.Lock);
        }
    }

    /// <summary>In a script's '@' action, holding the world's lock: lets the server and the player (its idle frames run in real time) work for that many seconds.</summary>
    public static void Idle(World w, double seconds)
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        Until(w, () => DateTime.UtcNow > end);
    }

    public void Dispose()
    {
        Server.Dispose();
        try { Directory.Delete(Data, true); } catch (Exception) { }
    }
}

/// <summary>One player run for the tests of a class (their fixture): its output and what it saved of the server's state.</summary>
public abstract class RunFixture : IDisposable
{
    public readonly PlayerRun Run;
    public string Output { get; protected set; }

    protected RunFixture(PlayerRun run = null) => Run = run ?? new PlayerRun();

    public void Dispose() => Run.Dispose();
}

public abstract class RunTests<F> : IClassFixture<F> where F : RunFixture
{
    protected readonly F _f;
    protected RunTests(F f) => _f = f;
    protected void Has(string text) => Assert.Contains(text, _f.Output);
}

/// <summary>Tests that use the engine's paths without setting a data folder share one, removed when the test run ends.</summary>
static class TestDataFolder
{
    [ModuleInitializer]
    internal static void Init()
    {
        var dir = Path.Combine(Path.GetTempPath(), "unity-tests-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Environment.SetEnvironmentVariable("UNITY_DATA_DIR", dir);
        AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(dir, true); } catch (IOException) { } };
    }
}
