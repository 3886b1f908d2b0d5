/*
 * Receives the list of recommended challenge opponents. The reply holds an Int16 count followed by
 * that many role records, each parsed by the struct's static reader; the request sends only the
 * base header. ChallengeResultPacket.initGameData reads this list through RushPacketFactory to
 * describe opponents who are not friends.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

public class ChallengeRecommendFriendPacket  : RushPacket
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ChallengeRecommendRoleData
    {
		public int id { get; set; }
        public string name { get; set; }
        public int kart { get; set; }
        public int character { get; set; }
        public int itemHand { get; set; }
        public int itemHead { get; set; }
        public int itemFace { get; set; }
        public int itemKart { get; set; }
        public byte[] head { get; set; }
        public int point { get; set; }

        /// <summary>
        /// Wire order differs from property order: ID, Int16-prefixed UTF-8 name, Int16-prefixed
        /// head bytes, then character, kart, itemHead, itemFace, itemHand, itemKart and point as
        /// Int32.
        /// </summary>
        public static ChallengeRecommendRoleData readChalleneRecommendRoleData(BinaryReader reader)
        {
            ChallengeRecommendRoleData data = new ChallengeRecommendRoleData();
			data.id = reader.ReadInt32();
            short namelen = reader.ReadInt16();
            data.name = Encoding.UTF8.GetString(reader.ReadBytes(namelen));
            short headlen = reader.ReadInt16();
            data.head = reader.ReadBytes(headlen);
            data.character = reader.ReadInt32();
            data.kart = reader.ReadInt32();
            data.itemHead = reader.ReadInt32();
            data.itemFace = reader.ReadInt32();
            data.itemHand = reader.ReadInt32();
            data.itemKart = reader.ReadInt32();
            data.point = reader.ReadInt32();
            return data;
        }
    }

    public short recommendnum;
    public List<ChallengeRecommendRoleData> crfs = new List<ChallengeRecommendRoleData>();

    public ChallengeRecommendFriendPacket()
    { }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        recommendnum = reader.ReadInt16();
        // The list is cleared after the count is read and before filling, so each reply replaces
        // the previous one; a count of zero or less leaves it empty.
        crfs.Clear();
        for (int i = 0; i < recommendnum; i++)
        {
            crfs.Add(ChallengeRecommendRoleData.readChalleneRecommendRoleData(reader));
        }
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
    }
}
