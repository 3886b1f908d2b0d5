/*
 * Sends or receives one GameItem value encoded as a single byte with no base header, logging each
 * direction. ToString prints only the type tag.
 */
using System.IO;
using SelriRex;

public class RushEnagageTeamWorkPacket : RushPacket
{
    public GameItem item;
    public RushEnagageTeamWorkPacket() { }
    public RushEnagageTeamWorkPacket(GameItem item) 
    {
        this.item = item;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        item = (GameItem)reader.ReadByte();
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<RushEnagageTeamWorkPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)item);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
