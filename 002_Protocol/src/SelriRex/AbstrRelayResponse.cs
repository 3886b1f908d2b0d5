
/*
 * Base for relay responses, which read a result byte after the header and write no body.
 */
namespace SelriRex
{
	/// <summary>
	/// Abstr relay response.
	/// </summary>
	public abstract class AbstrRelayResponse : AbstrRelayProtocol
	{
		private byte result;

		public AbstrRelayResponse(int messageId) : base(messageId) 
		{
		}

		public AbstrRelayResponse()
		{
		}

		public override void ReadFrom(DataStreamReader reader)
		{
			InternalReadFrom(reader);
			this.result = reader.ReadByte();
			// A nonzero result skips the body, so the subclass fields keep whatever values they
			// held before.
			if (result == (byte)0)
				ReadFromEntity(reader);
		}

		protected sealed override void WriteToEntity(DataStreamWriter writer)
		{
		}

		public byte Result {
			get {
				return this.result;
			}
			set {
				result = value;
			}
		}
	}
}
