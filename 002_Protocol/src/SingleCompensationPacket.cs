/*
 * Reports a finished single-player race and reads back the reward. WriteTo sends the race details
 * and item list. ReadFrom applies RushPoint, Lucci and the current power value only when the
 * response code is 0.
 */
using System.IO;
using System.Collections.Generic;

public class SingleCompensationPacket : RushPacket
{
    public int Response;
    public short Track;
    public byte GameMode;
    public byte Level;
    public byte Ranking;
    public short Kart;
    public short Character;
    public int Record;
    public short ItemCount;
    public List<short> ItemType;
    public List<short> ItemID;
    public int RushPoint;
    public int Lucci;

    public SingleCompensationPacket()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);

        Response = reader.ReadInt32();
        if (Response == 0)
        {
            RushPoint = reader.ReadInt32();
            Lucci = reader.ReadInt32();
            // The power byte goes straight into KartOptions rather than into a field of this
            // packet.
            KartOptions.Instance.current_power = reader.ReadByte();
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<SingleCompensationPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        // Character is written before Kart, the reverse of the field order.
        base.WriteTo(writer);

        //Track
        writer.Write(this.Track);
        //GameMode
        writer.Write(this.GameMode);
        //Level
        writer.Write(this.Level);
        //Ranking
        writer.Write(this.Ranking);
        //CharaType
        writer.Write(this.Character);
        //KartType
        writer.Write(this.Kart);
        //Record
        writer.Write(this.Record);
        //GetItemCount
        writer.Write(this.ItemCount);

        // ItemType and ItemID must each hold at least ItemCount entries; nothing in this class
        // creates them, so the caller sets them whenever ItemCount is above 0.
        for (int i = 0; i < this.ItemCount; ++i)
        {
            writer.Write(this.ItemType[i]);
            writer.Write(this.ItemID[i]);
        }
        WriteLogToFile.Instance.SendMessage(this);
    }
}
