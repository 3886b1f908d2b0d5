using System;
using System.IO;
using System.Text;

namespace SelriRex
{
    /// <summary>
    /// Reads the SelriRex wire format straight from the stream, a few bytes at a time and never
    /// ahead, so the decoders may seek the stream between reads. bigEndian true (as every caller
    /// passes) reads multi-byte values in network order, the order DataStreamWriter writes.
    /// Strings are UTF-8 behind a byte count of 8 bits (ReadString8) or 16 bits (ReadString16).
    /// </summary>
    public class DataStreamReader : IDisposable
    {
        private Stream stream;
        private bool bigEndian;

        public DataStreamReader(Stream stream, bool bigEndian)
        {
            this.stream = stream;
            this.bigEndian = bigEndian;
        }

        /// <summary>
        /// Exactly count bytes, or EndOfStreamException; ordered values are turned to machine order.
        /// </summary>
        private byte[] Take(int count, bool ordered)
        {
            byte[] data = new byte[count];
            int got = 0;
            while (got < count)
            {
                int n = stream.Read(data, got, count - got);
                if (n <= 0) throw new EndOfStreamException();
                got += n;
            }
            if (ordered && bigEndian == BitConverter.IsLittleEndian) Array.Reverse(data);
            return data;
        }

        public byte ReadByte() { return Take(1, false)[0]; }
        public sbyte ReadSByte() { return (sbyte)ReadByte(); }
        public bool ReadBoolean() { return ReadByte() != 0; }
        public short ReadInt16() { return BitConverter.ToInt16(Take(2, true), 0); }
        public int ReadInt32() { return BitConverter.ToInt32(Take(4, true), 0); }
        public uint ReadUInt32() { return BitConverter.ToUInt32(Take(4, true), 0); }
        public long ReadInt64() { return BitConverter.ToInt64(Take(8, true), 0); }
        public ulong ReadUInt64() { return BitConverter.ToUInt64(Take(8, true), 0); }
        public float ReadSingle() { return BitConverter.ToSingle(Take(4, true), 0); }
        public byte[] ReadBytes(int count) { return Take(count, false); }

        public string ReadString16()
        {
            return Encoding.UTF8.GetString(ReadBytes((ushort)ReadInt16()));
        }

        public string ReadString8()
        {
            return Encoding.UTF8.GetString(ReadBytes(ReadByte()));
        }

        /// <summary>
        /// Closes the stream, as BinaryReader does.
        /// </summary>
        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
