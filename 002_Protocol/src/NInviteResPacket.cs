/*
 * Answers a received invitation: WriteTo sends the inviter's user id and a bool accept flag after
 * the base data. ReadFrom reads nothing beyond the base data and only logs.
 */
using SelriRex;


public class NInviteResPacket : RushPacket
{
	#region Property
	
	public int userId;

	public bool accept;

	#endregion Property

	#region Constructors

	public NInviteResPacket()
	{
	}

	public NInviteResPacket(int userId, bool accept)
	{
		this.userId = userId;
		this.accept = accept;
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

    public override void WriteTo(DataStreamWriter writer)
    {
		base.WriteTo(writer);

		writer.Write(userId);
		// The accept flag is written as a bool after the int user id.
		writer.Write(accept);

        WriteLogToFile.Instance.SendMessage(this);
    }

	public override string ToString()
	{
		return string.Format("<NInviteResPacket> {0}, {1}", userId, accept);
	}

	#endregion Methods
}
