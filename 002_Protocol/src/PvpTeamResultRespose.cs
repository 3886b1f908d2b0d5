/*
 * Reply 779 reads a PvpTeamResultReq from the stream and returns that packet's text form from
 * ToString.
 */
using SelriRex;
using Protocol;

public class PvpTeamResultRespose : AbstrGameResponse
{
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

	public PvpTeamResultRespose()
		: base(779)
	{
	}

	/// <summary>
	/// Each read replaces packet with a freshly parsed object, and ToString depends on this having
	/// run.
	/// </summary>
	protected override void ReadFromEntity(DataStreamReader reader)
	{
		packet = new PvpTeamResultReq();
		packet.Read(reader);
	}

	public override string ToString()
	{
		return packet.ToString();
	}
}
