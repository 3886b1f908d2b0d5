/*
 * Logs in with the current character id and session key from KartOptions, sent after the base
 * data. The reply is read as an int response.
 */
using SelriRex;
using System.IO;
using System.Text;

public class NLoginPacket : RushPacket
{
	#region Property
	
    public int Response;

	public string SessionKey;
	#endregion Property

	#region Constructors

	public NLoginPacket()
	{
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);

		Response = reader.ReadInt32();
	}

	public override void WriteTo(System.IO.BinaryWriter writer)
	{
		base.WriteTo(writer);
		
		// The request uses KartOptions values, not this packet's SessionKey field.
		writer.Write(KartOptions.Instance.CharID);

		// The key is sent as an int16 byte count followed by its UTF-8 bytes. For example, "abc"
		// writes 3 and then three bytes; keys over 32767 bytes would wrap the count.
		byte[] sessionKeyBytes = System.Text.Encoding.UTF8.GetBytes(KartOptions.Instance.sessionKey);
		writer.Write((short)sessionKeyBytes.Length);
		writer.Write(sessionKeyBytes);
	}

	public override string ToString()
	{
		return string.Empty;
	}
	#endregion Methods
}
