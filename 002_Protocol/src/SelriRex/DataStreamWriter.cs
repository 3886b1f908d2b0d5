using System;
using System.IO;
using System.Text;

namespace SelriRex
{
    /// <summary>
    /// Writes the SelriRex wire format straight through to the stream (nothing is held back), so
    /// the stream's Position is exact after each write and the encoders can seek back to fill in
    /// the frame length. bigEndian has the meaning of DataStreamReader's.
    /// </summary>
    public class DataStreamWriter : IDisposable
    {
        private Stream stream;
        private bool bigEndian;

        public DataStreamWriter(Stream stream, bool bigEndian)
        {
            this.stream = stream;
            this.bigEndian = bigEndian;
        }

        private void Put(byte[] data, bool ordered)
        {
            if (ordered && bigEndian == BitConverter.IsLittleEndian) Array.Reverse(data);
            stream.Write(data, 0, data.Length);
        }

        public void Write(byte value) { stream.WriteByte(value); }
        public void Write(sbyte value) { stream.WriteByte((byte)value); }
        public void Write(bool value) { stream.WriteByte(value ? (byte)1 : (byte)0); }
        public void Write(short value) { Put(BitConverter.GetBytes(value), true); }
        public void Write(int value) { Put(BitConverter.GetBytes(value), true); }
        public void Write(long value) { Put(BitConverter.GetBytes(value), true); }
        public void Write(ulong value) { Put(BitConverter.GetBytes(value), true); }
        public void Write(float value) { Put(BitConverter.GetBytes(value), true); }
        public void Write(double value) { Put(BitConverter.GetBytes(value), true); }
        public void Write(byte[] value) { Put(value, false); }

        /// <summary>
        /// UTF-8 behind a 16-bit byte count.
        /// </summary>
        public void WriteString16(string value)
        {
            byte[] data = Encoding.UTF8.GetBytes(value);
            Write((short)data.Length);
            Write(data);
        }

        /// <summary>
        /// A length-prefixed string: a 16-bit byte count when wide, else an 8-bit one
        /// (ReadString16 / ReadString8 read them back).
        /// </summary>
        public void Write(string value, bool wide)
        {
            if (wide)
            {
                WriteString16(value);
                return;
            }
            byte[] data = Encoding.UTF8.GetBytes(value);
            Write((byte)data.Length);
            Write(data);
        }

        public void Flush()
        {
            stream.Flush();
        }

        /// <summary>
        /// Closes the stream, as BinaryWriter does.
        /// </summary>
        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
