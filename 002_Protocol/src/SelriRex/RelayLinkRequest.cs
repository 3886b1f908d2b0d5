
/*
 * Request naming a destination uid, sent as an unsigned 64-bit value after the header.
 */
namespace SelriRex
{
	/// <summary>
	/// Relay link request.
	/// </summary>
	public class RelayLinkRequest : AbstrRelayRequest
	{
		private ulong destUid;

		public RelayLinkRequest () : base (RELAY_LINK_REQ)
		{
		}

		public ulong DestUid {
			get {
				return this.destUid;
			}
			set {
				destUid = value;
			}
		}

		protected override void WriteToEntity(DataStreamWriter writer)
		{
			// Eight bytes, matching the ReadUInt64 in RelayLinkResponse.
			writer.Write (destUid);
		}
	}
}
