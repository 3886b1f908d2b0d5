/*
 * Receives an invitation that came from another user's list invite. It reads the sender name, room
 * number, user id, room key and relay address from the data stream. It keeps the values on the
 * packet for other code to use.
 */
using SelriRex;

public class NInviteListResponsePacket : RushPacket
{
	#region Property

	public string name;
	
	public int userId;

	public long roomNo;

	public long roomKey;

	public string relayServerIp;

	public int relayServerPort;
	#endregion Property

	#region Constructors

	public NInviteListResponsePacket()
	{
        relayServerIp = string.Empty;
        relayServerPort = -1;
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);

		name = reader.ReadString16();
		// The read order is name, roomNo, userId, roomKey, which differs from field order; the
		// stream must be read in exactly this sequence.
		roomNo = reader.ReadInt64();
		userId = reader.ReadInt32();
		roomKey = reader.ReadInt64();

		relayServerIp = reader.ReadString16();
		relayServerPort = reader.ReadInt32();
	}

	public override string ToString()
	{
		return string.Format("name={0}, userId={1}, roomNo={2}, roomKey={3}, relayServerIp={4}, relayServerPort={5}", 
			name, userId, roomNo, roomKey, relayServerIp,relayServerPort);
	}

	#endregion Methods
}
