/*
 * Requests a new room for a track and game mode, sending the int16 track and a mode byte after the
 * base part. The reply starts with an int response. Only when that response is zero does it read
 * the room number, a 16-bit-prefixed UTF-8 relay address, the relay port and the room ticket.
 */
using System.IO;
using System.Text;

public class RoomCreatePacket : RushPacket
{
    public int Response;
    public short Track;
    public byte GameMode;
    public int RelayServerPort;
    public long RoomNumber;
    public long RoomTicket;
    public string RelayServerIP;

    public RoomCreatePacket()
    {
    }

    public RoomCreatePacket(short track, byte gameMode)
    {
        this.Track = track;
        this.GameMode = gameMode;
    }

    public override string ToString()
    {
        return "<RoomCreatePacket>";
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        this.Response = reader.ReadInt32();
        // For a non-zero response the room fields are not touched, so callers should check
        // Response before using them.
        if (this.Response == 0)
        {
            this.RoomNumber = reader.ReadInt64();
            short count = reader.ReadInt16();
            this.RelayServerIP = Encoding.UTF8.GetString(reader.ReadBytes(count));
            this.RelayServerPort = reader.ReadInt32();
            this.RoomTicket = reader.ReadInt64();
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(this.Track);
        writer.Write(this.GameMode);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
