
/*
 * Heartbeat response with no body; only the header and the result byte are read.
 */
namespace SelriRex
{
	/// <summary>
	/// Relay heart response.
	/// </summary>
	public class RelayHeartResponse : AbstrRelayResponse
	{
		public RelayHeartResponse () : base(RELAY_HEART_RESP)
		{
		}

		protected override void ReadFromEntity(DataStreamReader reader)
		{
		}
	}
}
