using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using JDLib;
using LitJson;

/// <summary>
/// TCP client of the game server. Frames are big-endian:
/// int length (= 10 + N) | int seq | int opcode | ushort N | N bytes UTF-8 JSON.
/// A receive thread parses frames and hands them to MessageHandler; anything that touches Unity
/// is queued with RunInMainThread and run by Update (called by _JDSocketManager).
/// A lost connection or failed heartbeat is reported once as an error push (2000, [code, text]) unless
/// IgnoreRecvErrorOnce was called; a send after that adds no other report.
/// </summary>
public class JDSocket
{
    private readonly string _name;
    private readonly HeartBeat _heartBeat;
    private readonly object _sendLock = new object();
    private readonly Queue<Action> _mainThreadQueue = new Queue<Action>();
    private TcpClient _client;
    private NetworkStream _stream;
    private volatile bool _connected;
    private int _generation;
    private int _ignoreRecvError;
    private readonly int _mainThreadId = Thread.CurrentThread.ManagedThreadId;

    public ByteArray SendBuf { get; private set; }

    public JDSocket(string name, HeartBeat heartBeat)
    {
        _name = name;
        _heartBeat = heartBeat;
        SendBuf = new ByteArray(NetworkConfig.SEND_BUF_SIZE);
    }

    public override string ToString()
    {
        return _name;
    }

    public bool IsConnected()
    {
        return _connected;
    }

    /// <summary>
    /// Connects in the background; onConnected / onFailed(error) run on the main thread.
    /// </summary>
    public void Connect(string address, int port, Action onConnected, Action<string> onFailed)
    {
        Close(null);
        var client = new TcpClient();
        client.NoDelay = true;
        int gen = _generation;
        lock (_sendLock)
        {
            _client = client;
        }
        client.ConnectAsync(address, port).ContinueWith(t =>
        {
            if (gen != Volatile.Read(ref _generation))
            {
                client.Close();
                return;
            }
            if (t.IsFaulted || t.IsCanceled)
            {
                string error = t.Exception != null ? t.Exception.GetBaseException().Message : "connect canceled";
                lock (_sendLock)
                {
                    if (_client == client) _client = null;
                }
                client.Close();
                RunInMainThread(() => { if (onFailed != null) onFailed(error); });
                return;
            }
            lock (_sendLock)
            {
                _stream = client.GetStream();
                _connected = true;
            }
            RunInMainThread(() =>
            {
                _heartBeat.Reset();
                if (onConnected != null) onConnected();
            });
            var thread = new Thread(() => ReceiveLoop(client, gen));
            thread.IsBackground = true;
            thread.Name = _name + "_recv";
            thread.Start();
        });
    }

    private void ReceiveLoop(TcpClient client, int gen)
    {
        try
        {
            var stream = client.GetStream();
            var head = new byte[4];
            while (true)
            {
                ReadExact(stream, head);
                int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                if (length < 10 || length > 10 + ushort.MaxValue)
                {
                    throw new IOException("bad frame length: " + length);
                }
                var body = new ByteArray(ReadExact(stream, new byte[length]));
                var message = new NetMessage();
                message.Index = body.ReadInt();
                message.Opcode = body.ReadInt();
                int n = body.ReadUShort();
                message.JsonString = Encoding.UTF8.GetString(body.ReadBytes(n));
                if (gen != Volatile.Read(ref _generation))
                {
                    return;
                }
                try
                {
                    MessageHandler.OnMessageReceived(this, message);
                }
                catch (Exception e)
                {
                    // a handler bug must not drop the connection: rethrow where Unity reports it
                    RunInMainThread(() => { throw new Exception("handling " + message + " failed", e); });
                }
            }
        }
        catch (Exception e)
        {
            if (gen == Volatile.Read(ref _generation))
            {
                OnNetError(NetworkError.ERR_SERVER_STOPPED, e.Message);
            }
        }
    }

    private static byte[] ReadExact(Stream stream, byte[] buf)
    {
        int read = 0;
        while (read < buf.Length)
        {
            int n = stream.Read(buf, read, buf.Length - read);
            if (n <= 0)
            {
                throw new EndOfStreamException("服务器关闭");
            }
            read += n;
        }
        return buf;
    }

    /// <summary>
    /// Closes the connection and reports code (a NetworkError) as an error push, if it was up.
    /// </summary>
    public void OnNetError(int code, string text)
    {
        bool dropped = _connected;
        Close(text);
        if (Interlocked.Exchange(ref _ignoreRecvError, 0) == 1 || !dropped)
        {
            return;
        }
        var message = new NetMessage();
        message.Opcode = 2000;
        message.JsonString = JsonMapper.ToJson(new object[] { code, text });
        MessageHandler.OnMessageReceived(this, message);
    }

    /// <summary>
    /// The next connection error is dropped silently (e.g. the server closes after a login
    /// failure or a kick it has already explained).
    /// </summary>
    public void IgnoreRecvErrorOnce()
    {
        Interlocked.Exchange(ref _ignoreRecvError, 1);
    }

    public void Close(string reason)
    {
        Interlocked.Increment(ref _generation);
        lock (_sendLock)
        {
            _connected = false;
            _stream = null;
            if (_client != null)
            {
                _client.Close();
                _client = null;
            }
        }
        if (Thread.CurrentThread.ManagedThreadId == _mainThreadId)
        {
            BaseRpc.ClearRequests();
        }
        else
        {
            RunInMainThread(BaseRpc.ClearRequests);
        }
    }

    public void Send(ByteArray buf)
    {
        Send(buf.Buffer, buf.Length);
    }

    /// <summary>
    /// Sends one frame: seq, opcode and a JSON payload.
    /// </summary>
    public void SendFrame(int seq, int opcode, string json)
    {
        var bytes = Encoding.UTF8.GetBytes(json ?? string.Empty);
        var buf = new ByteArray(14 + bytes.Length);
        buf.WriteInt(10 + bytes.Length);
        buf.WriteInt(seq);
        buf.WriteInt(opcode);
        buf.WriteStringUShort(bytes);
        Send(buf);
    }

    private void Send(byte[] data, int length)
    {
        string error = null;
        lock (_sendLock)
        {
            if (!_connected || _stream == null)
            {
                error = "not connected";
            }
            else
            {
                try
                {
                    _stream.Write(data, 0, length);
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
            }
        }
        if (error != null)
        {
            OnNetError(NetworkError.ERR_SERVER_STOPPED, error);
        }
    }

    public void RunInMainThread(Action action)
    {
        lock (_mainThreadQueue)
        {
            _mainThreadQueue.Enqueue(action);
        }
    }

    /// <summary>
    /// Main thread, every frame: runs the queued actions, then drives the heartbeat.
    /// </summary>
    public void Update()
    {
        int count;
        lock (_mainThreadQueue)
        {
            count = _mainThreadQueue.Count;
        }
        for (int i = 0; i < count; i++)
        {
            Action action;
            lock (_mainThreadQueue)
            {
                action = _mainThreadQueue.Dequeue();
            }
            action();
        }
        if (_connected)
        {
            _heartBeat.Update(this);
        }
    }

    public void OnHeartBeat()
    {
        // the connection is past login / kick: stop ignoring errors
        Interlocked.Exchange(ref _ignoreRecvError, 0);
        _heartBeat.OnReply();
    }

    public void OnHeartBeatPush()
    {
        _heartBeat.OnReply();
    }

    public void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            _heartBeat.Reset();
        }
    }
}
