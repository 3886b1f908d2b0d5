using System;
using System.IO;

namespace SelriRex
{
    /// <summary>
    /// Cuts the TCP byte stream into frames: a 4-byte length (not counting itself, in the byte order
    /// of DataStreamReader) and that many bytes. Bytes of an unfinished frame wait for the next
    /// Decode. Each whole frame, prefix included, goes to Deserialize; a non-null result is
    /// dispatched.
    /// </summary>
    public abstract class AbstrTcpDecoder : ISessionDecoder
    {
        private IProtocolDispatcher dispatcher;
        private byte[] pending = new byte[0];

        protected AbstrTcpDecoder(IProtocolDispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public IProtocolDispatcher GetDispatcher() { return dispatcher; }
        public void SetDispatcher(IProtocolDispatcher dispatcher) { this.dispatcher = dispatcher; }

        protected abstract AbstrProtocol Deserialize(byte[] data);

        public void Decode(byte[] data, int len)
        {
            byte[] all = new byte[pending.Length + len];
            Buffer.BlockCopy(pending, 0, all, 0, pending.Length);
            Buffer.BlockCopy(data, 0, all, pending.Length, len);
            int start = 0;
            while (all.Length - start >= 4)
            {
                int size;
                using (DataStreamReader reader = new DataStreamReader(new MemoryStream(all, start, 4), true))
                {
                    size = 4 + reader.ReadInt32();
                }
                if (all.Length - start < size) break;
                byte[] frame = new byte[size];
                Buffer.BlockCopy(all, start, frame, 0, size);
                start += size;
                AbstrProtocol message = Deserialize(frame);
                if (message != null) dispatcher.Dispatch(message);
            }
            pending = new byte[all.Length - start];
            Buffer.BlockCopy(all, start, pending, 0, pending.Length);
        }
    }
}
