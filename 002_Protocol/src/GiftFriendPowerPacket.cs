/*
 * Gifts power to a friend: the request writes type, target user id and power amount after the base
 * header, and the reply fills only m_Result, which tells the caller the outcome.
 */
using System;
using System.IO;

public class GiftFriendPowerPacket : RushPacket
{
	public Int32 m_result;
	public Byte type;
	public Int32 to_userid;
	public Byte power;

	public GiftFriendPowerPacket() : base()
	{
	}

	override public void ReadFrom( BinaryReader reader )
	{
		base.ReadFrom(reader);
		m_result = reader.ReadInt32();
	}

	public override string ToString()
	{
		return String.Format("<AddFriendLimitPacket>");
	} // public override string ToString()


	override public void WriteTo( BinaryWriter writer )
	{
		base.WriteTo( writer );
		writer.Write(type);
		writer.Write(to_userid);
		writer.Write(power);
	} // override public void WriteTo( BinaryWriter writer )
}
