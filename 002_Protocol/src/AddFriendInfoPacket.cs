using System;
using System.IO;
using System.Text;

/// <summary>
/// Fetches a head photo by photo id; the reply is the photo id and the image text.
/// </summary>
public class AddFriendInfoPacket : RushPacket
{
	public long photoid;
	public string FaceImg;

	public AddFriendInfoPacket()
	{
	}

	public AddFriendInfoPacket(long photoid)
	{
		this.photoid = photoid;
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		photoid = reader.ReadInt64();
		FaceImg = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(photoid);
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<AddFriendInfoPacket> photoid={0}", photoid);
	}
}
