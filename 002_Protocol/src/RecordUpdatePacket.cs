using System;
using System.IO;
using System.Text;

/// <summary>
/// Submits a lap record; the reply carries only a response code.
/// </summary>
public class RecordUpdatePacket : RushPacket
{
    public int Response;
    public string UserID;
    public short Track;
    public byte GameMode;
    public int Record;
    public short Level;

    public RecordUpdatePacket()
    {
    }

    public RecordUpdatePacket(string userID, short track, byte gamemode, int recode, short level)
    {
        this.UserID = userID;
        this.Track = track;
        this.GameMode = gamemode;
        this.Record = recode;
        this.Level = level;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        this.Response = reader.ReadInt32();
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<RecodUpdatePacket>", new object[0]);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        // The length prefix is the untrimmed character count, while the bytes come from the
        // trimmed string in the default encoding.
        writer.Write((short) this.UserID.Length);
        byte[] bytes = Encoding.Default.GetBytes(this.UserID.Trim());
        // The byte count written equals the character count, so it only lines up when each
        // character is one byte and nothing was trimmed.
        writer.Write(bytes, 0, this.UserID.Length);
        writer.Write(this.Track);
        writer.Write(this.GameMode);
        writer.Write(this.Record);
        writer.Write(this.Level);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
