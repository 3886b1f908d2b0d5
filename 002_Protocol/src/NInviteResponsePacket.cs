/*
 * Receives a single-user room invitation. It reads the same layout as NInviteListResponsePacket
 * (name, room number, user id, room key, relay IP and port), then logs the packet.
 */
using SelriRex;

public class NInviteResponsePacket : RushPacket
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

	public NInviteResponsePacket()
	{
        // These defaults stay in place only until ReadFrom overwrites both.
        relayServerIp = string.Empty;
        relayServerPort = -1;
	}

	#endregion Constructors

	#region Methods + RushPacket
    
	public override string ToString()
	{
		return string.Format("<NInviteResponsePacket> {0}, {1}, {2}, {3}, {4}, {5}",
		                     name, userId, roomNo, roomKey, relayServerIp, relayServerPort);
	}
	
	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);

		name = reader.ReadString16();
		// roomNo is read before userId, which is the order the stream carries them in.
		roomNo = reader.ReadInt64();
		userId = reader.ReadInt32();
		roomKey = reader.ReadInt64();

		relayServerIp = reader.ReadString16();
		relayServerPort = reader.ReadInt32();

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	#endregion Methods
}
