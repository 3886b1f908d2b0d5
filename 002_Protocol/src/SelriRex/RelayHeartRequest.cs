
namespace SelriRex
{
	/// <summary>
	/// Relay heart request.
	/// </summary>
	public class RelayHeartRequest : AbstrRelayRequest
	{
		public RelayHeartRequest () : base (RELAY_HEART_REQ)
		{
		}

		/// <summary>
		/// A heartbeat request sends only the header.
		/// </summary>
		protected override void WriteToEntity(DataStreamWriter writer)
		{
		}
	}
}
