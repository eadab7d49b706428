// Stand-in for the game's server: one client socket, framed as protocol.txt says (big-endian int32 length | int32 seq | int32 opcode | uint16 n | n bytes UTF-8 JSON).
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class Session : IDisposable
    {
        readonly TcpClient _client;
        readonly NetworkStream _stream;
        readonly object _sendLock = new object();
        public PlayerState Player;
        public int RemotePort;
        public int Heartbeats;   // heartbeats received on this socket

        public Session(TcpClient client)
        {
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
            RemotePort = ((System.Net.IPEndPoint)client.Client.RemoteEndPoint).Port;
        }

        /// <summary>Reads one frame; false at end of stream.</summary>
        public bool Read(out int seq, out int opcode, out string json)
        {
            seq = opcode = 0; json = null;
            var head = new byte[4];
            if (!ReadExactly(head)) return false;
            int length = BinaryPrimitives.ReadInt32BigEndian(head);
            if (length < 10 || length > 1 << 20) throw new InvalidDataException("bad frame length " + length);
            var body = new byte[length];
            if (!ReadExactly(body)) return false;
            seq = BinaryPrimitives.ReadInt32BigEndian(body.AsSpan(0));
            opcode = BinaryPrimitives.ReadInt32BigEndian(body.AsSpan(4));
            int n = BinaryPrimitives.ReadUInt16BigEndian(body.AsSpan(8));
            if (n != length - 10) throw new InvalidDataException($"bad payload length {n} in frame of {length}");
            json = Encoding.UTF8.GetString(body, 10, n);
            return true;
        }

        bool ReadExactly(byte[] buf)
        {
            int got = 0;
            while (got < buf.Length)
            {
                int r = _stream.Read(buf, got, buf.Length - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        public static byte[] Frame(int seq, int opcode, string json)
        {
            var payload = Encoding.UTF8.GetBytes(json ?? "");
            if (payload.Length > ushort.MaxValue) throw new InvalidDataException("payload over 65535 bytes: " + payload.Length);
            var buf = new byte[14 + payload.Length];
            BinaryPrimitives.WriteInt32BigEndian(buf.AsSpan(0), 10 + payload.Length);
            BinaryPrimitives.WriteInt32BigEndian(buf.AsSpan(4), seq);
            BinaryPrimitives.WriteInt32BigEndian(buf.AsSpan(8), opcode);
            BinaryPrimitives.WriteUInt16BigEndian(buf.AsSpan(12), (ushort)payload.Length);
            payload.CopyTo(buf, 14);
            return buf;
        }

        public void Send(int seq, int opcode, string json)
        {
            var buf = Frame(seq, opcode, json);
            try { lock (_sendLock) _stream.Write(buf, 0, buf.Length); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException) { }
        }

        public void Dispose()
        {
            try { _client.Close(); } catch (Exception) { }
        }
    }
}
