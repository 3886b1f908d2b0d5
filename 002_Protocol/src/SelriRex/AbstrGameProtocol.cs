/*
 * Serializes game messages as a fixed header of routing, sequence and reserved fields, followed by
 * a body that each subclass supplies. ReadFrom and WriteTo run the header step first and then the
 * abstract body hook, so every subclass body sits right after the header. The header fields are
 * protected state shared by the read and write paths. The two field orders must match for a
 * written message to read back correctly.
 */
using System;
namespace SelriRex
{
    public abstract class AbstrGameProtocol : AbstrProtocol
    {
        public AbstrGameProtocol() : base() { }
        /// <summary>
        /// Passes 1 to the base constructor whatever the message id is; the id itself is kept
        /// separately in the messageId header field.
        /// </summary>
        public AbstrGameProtocol(int messageId)
            : base(1)
        {
            this.messageId = messageId;
        }

        /// <summary>
        /// Header first, then body, so the subclass body reader starts just past the header fields.
        /// </summary>
        override public void ReadFrom(DataStreamReader reader)
        {
            InternalReadFrom(reader);
            ReadFromEntity(reader);
        }

        protected abstract void ReadFromEntity(DataStreamReader reader);

        /// <summary>
        /// Reads nine header fields in a fixed order; changing the order or width of any one shifts
        /// every later field and the whole body.
        /// </summary>
        protected void InternalReadFrom(DataStreamReader reader)
        {
            protocolId = (byte)reader.ReadByte();
            destServerInstance = reader.ReadInt32();
            srcServerInstance = reader.ReadInt32();
            seq = reader.ReadInt64();
            flag = reader.ReadInt32();
            messageId = reader.ReadInt32();
            reserved1 = reader.ReadInt64();
            reserved2 = reader.ReadInt32();
            reserved3 = reader.ReadInt32();
        }

        override public void WriteTo(DataStreamWriter writer)
        {
            InternalWriteTo(writer);
            WriteToEntity(writer);
        }

        protected abstract void WriteToEntity(DataStreamWriter writer);

        /// <summary>
        /// Mirrors InternalReadFrom field for field. seq and flag travel on the wire but have no
        /// public property in this class.
        /// </summary>
        protected void InternalWriteTo(DataStreamWriter writer)
        {
            writer.Write(protocolId);
            writer.Write(destServerInstance);
            writer.Write(srcServerInstance);
            writer.Write(seq);
            writer.Write(flag);
            writer.Write(messageId);
            writer.Write(reserved1);
            writer.Write(reserved2);
            writer.Write(reserved3);
        }

        public int MessageId
        {
            get { return messageId; }
            set { this.messageId = value; }
        }

        public int DestServerInstance
        {
            get { return destServerInstance; }
            set { this.destServerInstance = value; }
        }

        public int SrcServerInstance
        {
            get { return srcServerInstance; }
            set { this.srcServerInstance = value; }
        }

        public long Reserved1
        {
            get { return reserved1; }
            set { this.reserved1 = value; }
        }

        public int Reserved2
        {
            get { return reserved2; }
            set { this.reserved2 = value; }
        }

        public int Reserved3
        {
            get { return reserved3; }
            set { this.reserved3 = value; }
        }
        protected int destServerInstance;
        protected int srcServerInstance;
        protected Int64 seq;
        protected int flag;
        protected int messageId;
        protected Int64 reserved1;
        protected int reserved2;
        protected int reserved3;

    }
}
