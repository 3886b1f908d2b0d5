
namespace SelriRex
{
	/// <summary>
	/// Relay kick response.
	/// </summary>
	public class RelayKickResponse : AbstrRelayResponse
	{
		public RelayKickResponse () : base(RELAY_KICK_RESP)
		{
		}

		/// <summary>
		/// A kick carries nothing beyond the header and result byte.
		/// </summary>
		protected override void ReadFromEntity(DataStreamReader reader)
		{
		}
	}
}
