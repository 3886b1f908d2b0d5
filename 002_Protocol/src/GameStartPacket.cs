/*
 * Handles the start of a game. The request sends only the track index held in the wait-room data.
 * A successful reply gives the room number, track and mode, skips a counted list of item ids, and
 * refills the wait-room random item list. A failed reply stops after the response code, so the
 * other fields keep their default values.
 */
using System;
using System.IO;
using System.Text;

public class GameStartPacket : RushPacket
{
	public int Response;
	public Int64 RoomNumber;
	public short Track;
	public byte Mode;

	public GameStartPacket() : base()
	{
	}

	override public void ReadFrom( BinaryReader reader )
	{
        base.ReadFrom(reader);
		Response = reader.ReadInt32();
		if( Response == (int)Errno.Result_SUCCESS )
        {
			RoomNumber = reader.ReadInt64();
			Track = reader.ReadInt16();
			Mode = reader.ReadByte();

			// 아이템 정보 받기
			Int16 iNum = reader.ReadInt16();
			// Each entry is a 4-byte value read only to move the stream forward; none of them is
			// kept.
			for (Int16 i = 0; i < iNum; i++)
			{
				reader.ReadInt32();
			}

			// 랜덤아이템 받기
			iNum = reader.ReadInt16();
			// The list is cleared before the loop, so it holds only this reply's items, and it
			// ends up empty when the count is zero.
			userData.Instance.mWaitRoomData.ResetRandomItems();
			for (Int16 i=0; i<iNum; i++)
			{
				int item_id = reader.ReadInt32();
				if (item_id != 0)
				{
					userData.Instance.mWaitRoomData.AddRandomItem(item_id);
				}
			}
		}
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append( "<GameStartPacket>" );
		sb.Append( "Response=" ); sb.Append( Response + "\t" );
		sb.Append( "RoomNumber=" ); sb.Append( RoomNumber + "\t" );
		sb.Append( "Track=" ); sb.Append( Track + "\t" );
		sb.Append( "Mode=" ); sb.Append( Mode + "\t" );
		sb.Append( "</>" );
		return sb.ToString();
	} // public override string ToString()


	override public void WriteTo( BinaryWriter writer )
	{
		base.WriteTo( writer );
        writer.Write((Int16)userData.Instance.mWaitRoomData.TrackIndex );
    }
}
