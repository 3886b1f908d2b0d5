/*
 * Logs in to the race server by sending the character id from KartOptions and the session key, and
 * reads back one int response.
 */
using System.Text;
using System.IO;
using System.Security.Cryptography;

public class RLoginPacket : RushPacket
{
	public int Response;

	public RLoginPacket()
	{

	}	

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
        this.Response = reader.ReadInt32();     
	}

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(KartOptions.Instance.CharID);

		byte[] pBuffer = null;
		pBuffer = System.Text.Encoding.UTF8.GetBytes(KartOptions.Instance.sessionKey);
        // The prefix is the UTF-8 byte count rather than the character count, so keys with
        // multi-byte characters get the right length.
        writer.Write((short)pBuffer.Length);
        writer.Write(pBuffer);        
    }

	public override string ToString () {

		return "RLoginPacket : " + Response;
	}
}
