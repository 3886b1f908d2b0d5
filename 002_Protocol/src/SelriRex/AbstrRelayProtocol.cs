
/*
 * Frames relay messages as a header of protocol id then message id, followed by a body that each
 * subclass supplies. ReadFrom and WriteTo fix the order: header first, then the abstract entity
 * hook, so each subclass must read its fields in the same sequence the sender wrote them.
 */
namespace SelriRex
{
	/// <summary>
	/// Abstr relay protocol.
	/// </summary>
	public abstract class AbstrRelayProtocol : AbstrProtocol
	{
		/// <summary>
		/// Message ids carried in the header; each request is even and its response is the next odd
		/// number, while the kick response at 8 has no request.
		/// </summary>
		public const int RELAY_REGIST_REQ = 0;
        public const int RELAY_REGIST_RESP = 1;
        public const int RELAY_LINK_REQ = 2;
        public const int RELAY_LINK_RESP = 3;
        public const int RELAY_DISPATCH_REQ = 4;
        public const int RELAY_DISPATCH_RESP = 5;
        public const int RELAY_HEART_REQ = 6;
        public const int RELAY_HEART_RESP = 7;
        public const int RELAY_KICK_RESP = 8;

        protected int messageId;

		public AbstrRelayProtocol ()
		{
		}

		/// <summary>
		/// Passes 0x02 to the base constructor; the parameterless constructor does not, and leaves
		/// messageId at 0 until ReadFrom fills it.
		/// </summary>
		public AbstrRelayProtocol(int messageId) : base(0x02) 
		{
			this.messageId = messageId;
		}

		public override void ReadFrom(DataStreamReader reader)
		{
			InternalReadFrom(reader);
			ReadFromEntity(reader);
		}

		protected abstract void ReadFromEntity(DataStreamReader reader);


		protected void InternalReadFrom(DataStreamReader reader)
		{
			protocolId = reader.ReadByte();
			messageId = reader.ReadInt32();
		}


		public override void WriteTo(DataStreamWriter writer)
		{
			InternalWriteTo(writer);
			WriteToEntity(writer);
		}

		protected abstract void WriteToEntity(DataStreamWriter writer);

		protected void InternalWriteTo(DataStreamWriter writer)
		{
			writer.Write(protocolId);
			writer.Write(messageId);
		}

		public int MessageId {
			get {
				return this.messageId;
			}
			set {
				messageId = value;
			}
		}
	}
}
