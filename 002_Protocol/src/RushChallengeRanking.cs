/*
 * Requests a ranking list by type byte and parses the reply into RankingInfo entries, followed by
 * the player's own rank. Each entry is an index, a name as a 16-bit byte length plus UTF-8 bytes,
 * a rank, a change and a score.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

public class RushChallengeRanking : RushPacket
{
	public struct RankingInfo
	{
		public int friend_idx;

		public string friend_name;

		public short rank;

		public short chang;

		public int score;
	}

	public byte type;

	public short myranking;

	/// <summary>
	/// Created with the packet and only appended to, so reading twice into one instance accumulates
	/// the entries of both replies.
	/// </summary>
	public List<RankingInfo> listRanking = new List<RankingInfo>();

	public RushChallengeRanking()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		type = reader.ReadByte();
		short listcnt = reader.ReadInt16();
		for (int i = 0; i < listcnt; i++)
		{
			RankingInfo info = default(RankingInfo);
			info.friend_idx = reader.ReadInt32();
			short nameleng = reader.ReadInt16();
			info.friend_name = Encoding.UTF8.GetString(reader.ReadBytes(nameleng));
			info.rank = reader.ReadInt16();
			info.chang = reader.ReadInt16();
			info.score = reader.ReadInt32();
			listRanking.Add(info);
		}
		myranking = reader.ReadInt16();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<RushChallengeRanking>");
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(type);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
