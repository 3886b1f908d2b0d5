using System;
using System.IO;
using System.Text;

/// <summary>
/// Uses a bought item (its purchase history id) for a user; the reply is the result code.
/// </summary>
public class UseItemPacket : RushPacket
{
	public string UserID;
	public int PurchaseHistoryID;
	public int Response;

	public UseItemPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		byte[] id = Encoding.UTF8.GetBytes(UserID);
		writer.Write((short)id.Length);
		writer.Write(id);
		writer.Write(PurchaseHistoryID);
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<UseItemPacket> UserID={0}, PurchaseHistoryID={1}, Response={2}", UserID, PurchaseHistoryID, Response);
	}
}
