/*
 * Sends an int id after the base packet fields, and on receipt replaces the shared KartOptions
 * award list with the entries read from the stream, logging each packet sent or received.
 */
using UnityEngine;
using System.IO;

public class AwardPacket : RushPacket
{
    #region fields
    public int id;
    public int awardCount;
    #endregion

    #region constructors
    public AwardPacket()
    {
    }

    public AwardPacket(int ID)
    {
        id = ID;
    }
    #endregion

    #region functions
    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);

        // The count is read as a 16-bit value, and each entry that follows takes 13 bytes, so a
        // count of 2 reads 26 bytes.
        awardCount = reader.ReadInt16();

        // Clearing first leaves only this packet's entries in the shared list.
        KartOptions.Instance.awardInfos.Clear();
        for (int i = 0; i < awardCount; i++)
        {
            award info = new award { start = reader.ReadInt32(), end = reader.ReadInt32(), type = reader.ReadByte(), count = reader.ReadInt32() };
            KartOptions.Instance.awardInfos.Add(info);
        }

        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<AwardPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);

        writer.Write(id);

        WriteLogToFile.Instance.SendMessage(this);
    }
    #endregion

    #region property
    public struct award
    {
        public int start { get; set; }
        public int end { get; set; }
        public byte type { get; set; }
        public int count { get; set; }
    }
    #endregion
}
