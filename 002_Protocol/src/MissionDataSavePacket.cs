/*
 * Reports whether a single mission was cleared. WriteTo sends the short mission id and the byte
 * clear flag after the base data, and ReadFrom reads a one-byte response.
 */
using SelriRex;
using System.IO;
using System.Text;


public class MissionDataSavePacket : RushPacket
{
	#region Property
	
	public byte Response;

	public short MissionID;
	public byte MissionCleared;

	#endregion Property

	#region Constructors

	public MissionDataSavePacket()
	{
	}


	/// <summary>
	/// These two values make up the whole request body.
	/// </summary>
	public MissionDataSavePacket(short missionID, byte clear)
	{
		MissionID = missionID;
		MissionCleared = clear;
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		
		// The response is one byte here, unlike the int responses in similar packets.
		Response = reader.ReadByte();

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	

    public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append(string.Format("<MissionDataSavePacket>"));
		
		return builder.ToString();
	}

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
		
		writer.Write(MissionID);
		writer.Write(MissionCleared);

        WriteLogToFile.Instance.SendMessage(this);
    }

	#endregion Methods
}
