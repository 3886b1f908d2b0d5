
/*
 * Registration request whose body is only the uid as an unsigned 64-bit value; set Uid before
 * WriteTo, or 0 is sent.
 */
namespace SelriRex
{
	/// <summary>
	/// Relay regist request.
	/// </summary>
	public class RelayRegistRequest : AbstrRelayRequest
	{
		private ulong uid;

		public RelayRegistRequest () : base (RELAY_REGIST_REQ)
		{
		}	

		protected override void WriteToEntity(DataStreamWriter writer)
		{
			writer.Write(uid);
		}

		public ulong Uid {
			get {
				return this.uid;
			}
			set {
				uid = value;
			}
		}
	}
}
