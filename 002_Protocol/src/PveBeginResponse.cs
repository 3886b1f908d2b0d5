/*
 * Decodes reply 4357 (PVEBEGIN_RESP) into a fresh PveBeginReq on each read, and names this reply's
 * result codes.
 */
using SelriRex;
using Protocol;
public class PveBeginResponse : AbstrGameResponse
{
	public enum PveBeginResponse_ErrorCode
	{
		Success,
		LOADING_AGAIN = 20001,
		PVE_START2004 = 2004,
		PVE_START1 = 1,
		/// <summary>
		/// PVE_START2 and PVE_START3 take 2 and 3 by counting on from PVE_START1 = 1, so
		/// ERROR_NXMP_ERROR_CODE_NOT_ZERO = 4 follows without a clash.
		/// </summary>
		PVE_START2,
		PVE_START3,
		ERROR_NXMP_ERROR_CODE_NOT_ZERO = 4,
		Error = -1
	}

	private PveBeginReq packet;

	public PveBeginResponse() : base(4357)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new PveBeginReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public PveBeginReq Packet
	{
		get
		{
			return this.packet;
		}
		set
		{
			this.packet = value;
		}
	}
}
