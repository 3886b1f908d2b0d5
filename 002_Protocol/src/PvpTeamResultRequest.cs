/*
 * Request 778, whose payload is exactly what the assigned PvpTeamResultReq writes. Callers match
 * on ID rather than on 778.
 */
using SelriRex;
using Protocol;

internal class PvpTeamResultRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.PVPTEAMRESULT_RESP; // the reply's id, which the handlers switch on
	private PvpTeamResultReq packet;

	public PvpTeamResultReq Packet
	{
		get
		{
			return packet;
		}
		set
		{
			packet = value;
		}
	}

	public PvpTeamResultRequest()
		: base(778)
	{
	}

	/// <summary>
	/// Packet must be assigned before this runs.
	/// </summary>
	protected override void WriteToEntity(DataStreamWriter writer)
	{
		packet.Write(writer);
	}
}
