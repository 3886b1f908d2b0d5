
/*
 * Response echoing a destination uid; the eight-byte value is read only when the result byte is 0,
 * and otherwise DestUid keeps its previous value.
 */
namespace SelriRex
{
	/// <summary>
	/// Relay link response.
	/// </summary>
	public class RelayLinkResponse : AbstrRelayResponse
	{
		private ulong destUid;


		public RelayLinkResponse () : base(RELAY_LINK_RESP)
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

		protected override void ReadFromEntity(DataStreamReader reader)
		{
			destUid = reader.ReadUInt64();
		}
	}
}
