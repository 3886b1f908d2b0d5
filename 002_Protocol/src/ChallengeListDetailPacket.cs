/*
 * Fetches the round-by-round detail of one challenge group. The request sends groupid after the
 * base header. The reply starts with a result code. Only a zero result is followed by map ID, mode
 * byte, remaining time, the list of entries and three score totals, so on failure those fields
 * keep their earlier values.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

public class ChallengeListDetailPacket : RushPacket
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ChallengeListDetailInfo
    {
        public byte round { get; set; }
        public byte position { get; set; }
        public int score { get; set; }
        public string acceptor { get; set; }
        public int award { get; set; }
    }

    public int detailindex;
    public int result;
    public short mapID;
    public byte model;
    public int remaindTime;
    public int groupid;
    public List<ChallengeListDetailInfo> ChallegelistDetails = new List<ChallengeListDetailInfo>();
    public int rankscore;
    public int awordscore;
    public int totalscore;

    public ChallengeListDetailPacket()
    { }

    public override void ReadFrom(BinaryReader reader)
    {
        // Clearing first keeps a reused instance from mixing the entries of two replies, even when
        // the result is non-zero.
        ChallegelistDetails.Clear();
        result = reader.ReadInt32();
        if (result == 0)
        {
            mapID = reader.ReadInt16();
            model = reader.ReadByte();
            remaindTime = reader.ReadInt32();
            Int16 listcount = reader.ReadInt16();
            // Each entry is a round byte, a position byte, an Int32 score, an Int16-prefixed UTF-8
            // acceptor name and an Int32 award, read in that order.
            for (int i = 0; i < listcount; i++)
            {
                ChallengeListDetailInfo detailinfo = new ChallengeListDetailInfo();
                detailinfo.round = reader.ReadByte();
                detailinfo.position = reader.ReadByte();
                detailinfo.score = reader.ReadInt32();
                Int16 namelen = reader.ReadInt16();
                detailinfo.acceptor = Encoding.UTF8.GetString(reader.ReadBytes(namelen));
                detailinfo.award = reader.ReadInt32();
                ChallegelistDetails.Add(detailinfo);
            }
            // The three totals come after the whole list, so the loop must consume every entry
            // first.
            rankscore = reader.ReadInt32();
            awordscore = reader.ReadInt32();
            totalscore = reader.ReadInt32();
        }
		WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(groupid);
		WriteLogToFile.Instance.SendMessage(this);
    }
}
