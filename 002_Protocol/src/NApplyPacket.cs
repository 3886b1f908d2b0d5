/*
 * Sends the user id for an apply request and reads back an int response. There are matching
 * overloads for BinaryReader/BinaryWriter and for DataStreamReader/DataStreamWriter. Both read and
 * both write overloads follow the same layout and log the packet.
 */
using SelriRex;
using System.IO;


public class NApplyPacket : RushPacket
{
	#region Property
	
	public int Response;

	public long SessionKey;

	public int userID;

	#endregion Property

	#region Constructors

	public NApplyPacket()
	{
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);

		Response = reader.ReadInt32();

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	/// <summary>
	/// This overload must stay in step with the BinaryReader overload above.
	/// </summary>
	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);

		Response = reader.ReadInt32();

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

    public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);

		// userID is the only field this packet adds to the request.
		writer.Write(userID);
		
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override void WriteTo(DataStreamWriter writer)
	{
		base.WriteTo(writer);
		
		writer.Write(userID);
		
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString()
	{
		// SessionKey appears in this text but is neither read nor written by the packet.
		return "Response:" + Response + "\tSessionKey:" + SessionKey + "\tuserID:" + userID;
	}

	#endregion Methods
}
