/*
 * Request and reply for a host warning. The request carries RoomNo as an Int64 followed by EmoNo
 * as an Int16. The reply starts with an Int32 Response, and only a zero Response is followed by
 * the user id, emotion type and warning count. Both directions are logged through WriteLogToFile.
 */
using System;
using System.IO;
using System.Text;
using SelriRex;

public class RushHostWarningPacket : RushPacket
{
    /// <summary>
    /// 目标roomNo
    /// </summary>
    private long RoomNo = 0;
    /// <summary>
    /// 表情
    /// </summary>
    short EmoNo = 0;

    public int Response;
    public short IdLength;
    public string UserId;
    public short EmoType;
    public byte WarnCnt;

    public RushHostWarningPacket()
    {
    }

    public RushHostWarningPacket(long roomno, short emono)
    {
        RoomNo = roomno;
        EmoNo = emono;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        Response = reader.ReadInt32();
        // On a nonzero Response nothing else is read, so IdLength, EmoType and WarnCnt stay 0 and
        // UserId stays null.
        if (Response == 0)
        {

            IdLength = reader.ReadInt16();

            // IdLength counts bytes, not characters, and they are decoded with Encoding.Default.
            // The sender must therefore use the same encoding for the id to come out intact.
            UserId = Encoding.Default.GetString(reader.ReadBytes(IdLength));
            EmoType = reader.ReadInt16();
            WarnCnt = reader.ReadByte();
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override String ToString()
    {
        return string.Format("<RushHostWarningPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(RoomNo);
        writer.Write(EmoNo);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
