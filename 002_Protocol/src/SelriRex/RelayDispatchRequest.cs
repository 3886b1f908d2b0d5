
/*
 * Request carrying a payload id and a serializable payload object for the relay to dispatch.
 */
namespace SelriRex
{
	/// <summary>
	/// Relay dispatch request.
	/// </summary>
	public class RelayDispatchRequest : AbstrRelayRequest
	{
		private int payloadId;
		private LtSerializable payload;

		public RelayDispatchRequest () : base (RELAY_DISPATCH_REQ)
		{
		}

		public int PayloadId {
			get {
				return this.payloadId;
			}
			set {
				payloadId = value;
			}
		}

		public LtSerializable Payload {
			get {
				return this.payload;
			}
			set {
				payload = value;
			}
		}

		protected override void WriteToEntity(DataStreamWriter writer) 
		{
			// Payload must be set before writing, since its own WriteTo appends its bytes right
			// after the Int32 id.
			writer.Write(payloadId);
			payload.WriteTo(writer);
		}
	}
}
