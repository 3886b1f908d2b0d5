/*
 * Invites a friend to a match room: the request sends m_UserId and m_RoomKey after the base
 * header, and the reply fills only m_Result.
 */
using System.IO;
using System;

public class InviteMatchFriendPacket : RushPacket
{
    public Int32 m_Result;
    public Int32 m_UserId;
	public Int64 m_RoomKey;

	public InviteMatchFriendPacket() : base()
	{
	}

	override public void ReadFrom( BinaryReader reader )
	{
		base.ReadFrom(reader);
		m_Result = reader.ReadInt32();
	}

	public override string ToString()
	{
		return string.Format("[InviteMatchFriendPacket]");
	} // public override string ToString()


	override public void WriteTo( BinaryWriter writer )
	{
		base.WriteTo( writer );
		writer.Write(m_UserId);
		writer.Write(m_RoomKey);
	}

}
