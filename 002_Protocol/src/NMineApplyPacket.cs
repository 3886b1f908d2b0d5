/*
 * Reads the reply to an apply request as an int response after the base data, with one overload
 * for each reader type; neither overload logs.
 */
using SelriRex;
using System.IO;


public class NMineApplyPacket : RushPacket
{
	#region Property
	
	public int Response;

	public long SessionKey;

	public int userID;

	#endregion Property

	#region Constructors

	public NMineApplyPacket()
	{
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);

		Response = reader.ReadInt32();
	}

	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);
		
		Response = reader.ReadInt32();
	}

	#endregion Methods
}
