/*
 * Writes and reads share one buffer but keep separate cursors: writes grow Length through Ensure,
 * while reads move Position and check it against Length through Need, so a reader only sees bytes
 * that were written or supplied.
 */
using System;

namespace JDLib
{
    /// <summary>
    /// Big-endian writer/reader over a growable buffer. Writes append at Length; reads advance
    /// Position.
    /// </summary>
    public class ByteArray
    {
        private byte[] _buffer;
        /// <summary>
        /// _length counts the valid bytes; _buffer.Length is only the capacity and can be larger.
        /// </summary>
        private int _length;

        public int Position;

        public ByteArray(int capacity = 256)
        {
            _buffer = new byte[Math.Max(capacity, 16)];
        }

        public ByteArray(byte[] data)
        {
            // The given array itself becomes the buffer, and all of its bytes count as written
            // data, ready to read from Position 0.
            _buffer = data;
            _length = data.Length;
        }

        public byte[] Buffer { get { return _buffer; } }

        public int Length { get { return _length; } }

        public void Clear()
        {
            // The allocated buffer is kept for reuse; old bytes stay in it but fall outside
            // Length.
            _length = 0;
            Position = 0;
        }

        private void Ensure(int more)
        {
            if (_length + more > _buffer.Length)
            {
                // The buffer at least doubles: a 16-byte buffer holding 14 bytes that needs 4 more
                // becomes 32 bytes.
                Array.Resize(ref _buffer, Math.Max(_buffer.Length * 2, _length + more));
            }
        }

        public void WriteInt(int v)
        {
            Ensure(4);
            // The most significant byte comes first, so 0x01020304 is written as 01 02 03 04.
            _buffer[_length++] = (byte)(v >> 24);
            _buffer[_length++] = (byte)(v >> 16);
            _buffer[_length++] = (byte)(v >> 8);
            _buffer[_length++] = (byte)v;
        }

        public void WriteUShort(ushort v)
        {
            Ensure(2);
            _buffer[_length++] = (byte)(v >> 8);
            _buffer[_length++] = (byte)v;
        }

        public void WriteBytes(byte[] bytes)
        {
            Ensure(bytes.Length);
            System.Buffer.BlockCopy(bytes, 0, _buffer, _length, bytes.Length);
            _length += bytes.Length;
        }

        /// <summary>
        /// ushort length, then the bytes (at most 65535).
        /// </summary>
        public void WriteStringUShort(byte[] bytes)
        {
            if (bytes.Length > ushort.MaxValue)
            {
                throw new ArgumentException("string too long: " + bytes.Length);
            }
            WriteUShort((ushort)bytes.Length);
            WriteBytes(bytes);
        }

        private void Need(int n)
        {
            // Need throws before any byte is read, so Position never moves past Length.
            if (Position + n > _length)
            {
                throw new IndexOutOfRangeException("ByteArray: read past the end");
            }
        }

        public int ReadInt()
        {
            Need(4);
            int v = (_buffer[Position] << 24) | (_buffer[Position + 1] << 16) | (_buffer[Position + 2] << 8) | _buffer[Position + 3];
            Position += 4;
            return v;
        }

        public ushort ReadUShort()
        {
            Need(2);
            // This uses the same big-endian order as WriteUShort, so the bytes 01 02 read as 258.
            ushort v = (ushort)((_buffer[Position] << 8) | _buffer[Position + 1]);
            Position += 2;
            return v;
        }

        public byte[] ReadBytes(int n)
        {
            Need(n);
            byte[] r = new byte[n];
            System.Buffer.BlockCopy(_buffer, Position, r, 0, n);
            Position += n;
            return r;
        }
    }
}
