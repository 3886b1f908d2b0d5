/*
 * Sends a player's record for a track and game mode, and reads back a single int response code.
 * After the base part, WriteTo sends the user id as a 16-bit byte count plus bytes, then track
 * (int16), game mode (byte), record (int32) and level (int16). Each width comes from the type of
 * the field passed to BinaryWriter.Write.
 */
using System;
using System.IO;
using System.Text;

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
        // Trim later drops leading and trailing whitespace from the id. A null UserID throws
        // there, after the base part has already been written.
        base.WriteTo(writer);
        // The length prefix is the byte count of the trimmed string in the default encoding.
        byte[] bytes = Encoding.Default.GetBytes(this.UserID.Trim());
        // The prefix is a signed int16, so it holds byte counts only up to 32767.
        writer.Write((short) bytes.Length);
        // The byte count written equals the length prefix.
        writer.Write(bytes, 0, bytes.Length);
        writer.Write(this.Track);
        writer.Write(this.GameMode);
        writer.Write(this.Record);
        writer.Write(this.Level);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
