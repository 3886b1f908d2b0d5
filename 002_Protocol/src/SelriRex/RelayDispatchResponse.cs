
/*
 * Response returning a payload id and a payload, decoded into a payload object that the caller
 * supplies.
 */
namespace SelriRex
{
	/// <summary>
	/// Relay dispatch response.
	/// </summary>
	public class RelayDispatchResponse : AbstrRelayResponse
	{
		private int payloadId;
		private LtSerializable payload;

		public RelayDispatchResponse () : base(RELAY_DISPATCH_RESP)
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

		/// <summary>
		/// Payload must already hold an object of the expected type before ReadFrom, because both
		/// the log line and payload.ReadFrom dereference it; this runs only when the result byte is
		/// 0.
		/// </summary>
		protected override void ReadFromEntity(DataStreamReader reader)
		{
			payloadId = reader.ReadInt32();
			Log.Logger.Info("{0}", "payloadId:" + payloadId + ",payload:" + payload.GetType());
			payload.ReadFrom(reader);
		}
	}
}
