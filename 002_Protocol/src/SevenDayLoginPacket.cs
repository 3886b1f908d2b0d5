/*
 * Reads the seven-day login reward reply: the day, a result code and a list of granted items. Each
 * item is added to the garage as it is read, and then the panel event is raised with this packet.
 * WriteTo sends no body and only logs.
 */
using System.IO;

public class SevenDayLoginPacket : RushPacket
{
    public int day;
    public int result;

    public SevenDayLoginPacket()
    {
    }

    public override string ToString()
    {
        return "<SevenDayLoginPacket>";
    }

    public override void ReadFrom(BinaryReader reader)
    {
        // There is no base.ReadFrom call here, so the body starts straight at the day value.
        day = reader.ReadInt32();

        result = reader.ReadInt32();
        short items = reader.ReadInt16();
        for (int i = 0; i < items; i++)
        {
            RushItemInfo ii = new RushItemInfo();
            ii.iUniqueId = reader.ReadInt64();
            ii.iItemId = reader.ReadInt32();
            ii.iItemLvl = (short)reader.ReadByte();
            ii.iItemNum = 1;
            ii.iAttackPoint = reader.ReadInt32();
            ii.iDefencePoint = reader.ReadInt32();
            ii.iSpeedPoint = reader.ReadInt32();
            ii.iSkill1 = reader.ReadInt32();
            ii.iSkill2 = reader.ReadInt32();
            ii.iSkill3 = reader.ReadInt32();
            // Only the byte value 1 marks the item as new.
            ii.bNew = reader.ReadByte() == 1;
            GarageManager.Instance.AddRushItem(ii);
        }
        Core.EventSystem.RaiseShowSevenDayLoginPanel(this);
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        WriteLogToFile.Instance.SendMessage(this);
    }
}
