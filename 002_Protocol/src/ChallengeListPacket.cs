/*
 * Pages through the list of challenge groups. The request writes currentPage and pagecount as
 * Int32 after the base header. The reply gives an Int16 entry count, the entries, and an Int32
 * groupcount at the end; both directions are logged.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

public class ChallengeListPacket : RushPacket
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ChallengeListInfo
    {
        public short mapID { get; set; }
        public byte model { get; set; }
        public int grougId { get; set; }
        public int createUserId { get; set; }
        public string grougName { get; set; }
        public int remaindTime { get; set; }
        public bool isover { get; set; }
        /// <summary>
        /// True when the group's creator ID equals the local player's CharID.
        /// </summary>
        public bool isSelfCreate()
        {
            if (KartOptions.Instance.CharID == createUserId)
            {
                return true;
            }
            return false;
        }
    }

    public int currentPage;
    public int pagecount;
    public int groupcount;

    /// <summary>
    /// Stays -1 until the first reply is read, which sets it to the received count.
    /// </summary>
    public short listcount = -1;
    public List<ChallengeListInfo> listInfos = new List<ChallengeListInfo>();

    public ChallengeListPacket()
    { }

    public override void ReadFrom(BinaryReader reader)
    {
        listInfos.Clear();
        listcount = reader.ReadInt16();
        for (int i = 0; i < listcount; i++)
        {
            ChallengeListInfo info = new ChallengeListInfo();
            // Wire order differs from declaration order: group ID, creator ID, Int16-prefixed
            // UTF-8 name, remaining time, Int16 map ID, mode byte, then a one-byte flag.
            info.grougId = reader.ReadInt32();
            info.createUserId = reader.ReadInt32();
            short len = reader.ReadInt16();
            info.grougName = Encoding.UTF8.GetString(reader.ReadBytes(len));
            info.remaindTime = reader.ReadInt32();
            info.mapID = reader.ReadInt16();
            info.model = reader.ReadByte();
            info.isover = reader.ReadBoolean();

            listInfos.Add(info);
        }
        // groupcount is read only after every entry, so any mismatch in the entry layout shifts
        // it.
        groupcount = reader.ReadInt32();
		WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<ChallengeListPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(currentPage);
        writer.Write(pagecount);
		WriteLogToFile.Instance.SendMessage(this);
    }
}
