/*
 * Looks up the profile of a non-friend user by id. The request writes the base header and
 * strangerId and sets the shared iswaiting flag. A successful reply is parsed into an
 * SStrangerInfo; on failure, sinfo keeps its default value.
 */
using System;
using System.IO;

public class GetStrangerInfoPacket : RushPacket
{
	/// <summary>
	/// This flag is static and shared by all instances; it is set when a request is written and is
	/// not cleared by ReadFrom.
	/// </summary>
	public static bool iswaiting =false;
	public Int32 strangerId;
    public SStrangerInfo sinfo;
	public Int32 result;
	public GetStrangerInfoPacket()
		: base()
	{
	}

	public GetStrangerInfoPacket(Int32 strangerid)
	{
		strangerId=strangerid;
	}

	override public void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		result = reader.ReadInt32();
		if (result==(int)Errno.Result_SUCCESS)
		{
			sinfo=SStrangerInfo.readSStrangerInfo(reader);
		}
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

	override public void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(strangerId);
		iswaiting=true;
        WriteLogToFile.Instance.SendMessage(this);
    }
    
    public struct SStrangerInfo
    {
		public Int32 UserID{ get; set; }
        public Int32 character{ get; set; }
        public Int32 kart{ get; set; }
        public Int32 itemHead{ get; set; }
		public Int32 itemFace{ get; set; }
		public Int32 itemHand{ get; set; }
        public Int32 itemKart{ get; set; }
		public Int32 point{ get; set; }
		public Byte[] FaceImg;
		public Int32 rp{ get; set; }
		public static SStrangerInfo readSStrangerInfo(BinaryReader reader)
		{
			SStrangerInfo sinfo = new SStrangerInfo();
			sinfo.UserID = reader.ReadInt32();
			sinfo.character = reader.ReadInt32();
			sinfo.kart = reader.ReadInt32();
			sinfo.itemHead = reader.ReadInt32();
			sinfo.itemFace = reader.ReadInt32();
			sinfo.itemHand = reader.ReadInt32();
			sinfo.itemKart = reader.ReadInt32();
			sinfo.point = reader.ReadInt32();
			// The face image is prefixed by a 16-bit length. A length of 0 gives an empty array,
			// and rp is read after the image bytes.
			Int16 len=reader.ReadInt16();
			sinfo.FaceImg = reader.ReadBytes((int)len);
			sinfo.rp=reader.ReadInt32();
			return sinfo;
		}
	}
}
