
/*
 * Base for relay requests, whose ReadFrom stops after the header because the sealed entity hook
 * reads nothing.
 */
namespace SelriRex
{
	/// <summary>
	/// Abstr relay request.
	/// </summary>
	public abstract class AbstrRelayRequest : AbstrRelayProtocol
	{
		public AbstrRelayRequest(int messageId) : base(messageId) 
		{
		}

		public AbstrRelayRequest ()
		{
		}

		protected sealed override void ReadFromEntity(DataStreamReader reader)
		{
		}
	}
}
