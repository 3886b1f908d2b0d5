/*
 * Sends the room number and ticket from userData.Instance.mWaitRoomData, followed by ListCount
 * pairs of wear type and id. On success it reads back one slot byte.
 */
using System.IO;
using System.Collections.Generic;

public class RRoomCreatePacket : RushPacket
{
	public int Response;
	public short ListCount;

    public byte Slot;

    public List<short> WearType = new List<short>();
    public List<short> Id = new List<short>();

    public RRoomCreatePacket()
    {
 
    }
		

	public override string ToString () {

		return "<RRoomCreatePacket>";
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
        this.Response = reader.ReadInt32();

        if (this.Response == (int)Const.SUCCESS)
        {
            this.Slot = reader.ReadByte();
            
        }

        WriteLogToFile.Instance.ReceiveMessage(this);
	}
	
	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);

        writer.Write(userData.Instance.mWaitRoomData.RoomNumber);
        writer.Write(userData.Instance.mWaitRoomData.RoomTicket);

        // ListCount is set apart from the lists, so WearType and Id each need at least ListCount
        // entries or the indexing below fails.
        writer.Write(ListCount);
        for (int i = 0 ; i < ListCount ; i++)
		{
            writer.Write(WearType[i]);
            writer.Write(Id[i]);	
		}

        WriteLogToFile.Instance.SendMessage(this);
	}
}
