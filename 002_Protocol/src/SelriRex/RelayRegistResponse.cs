
/*
 * Registration response whose body is an Int32 length followed by that many pid bytes.
 */
namespace SelriRex
{
	/// <summary>
	/// Relay regist response.
	/// </summary>
	public class RelayRegistResponse : AbstrRelayResponse
	{
		private byte[] pid;

		public RelayRegistResponse () : base(RELAY_REGIST_RESP)
		{
		}

		protected override void ReadFromEntity(DataStreamReader reader)
		{
			// For example, a length of 16 reads the next 16 bytes into pid.
			int len = reader.ReadInt32();
			Log.Logger.Info("{0}", "pid count:" + len);
			pid = reader.ReadBytes(len);
		}	

		public byte[] Pid {
			get {
				return this.pid;
			}
			set {
				pid = value;
			}
		}
	}
}
