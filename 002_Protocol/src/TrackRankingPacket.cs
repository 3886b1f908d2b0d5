/*
 * Decodes the track ranking reply. After whatever the base class reads comes a result code, and
 * only a zero code is followed by the player's own record and a counted list of top ranks. The
 * received packet is logged through WriteLogToFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Track records: the own best (track, mode, place, time) and the top places of every track and
/// mode. The request is the empty packet.
/// </summary>
public class TrackRankingPacket : RushPacket
{
	public class TopRankInfo
	{
		public int Track;
		public int GameMode;
		public int Rank;
		public string UserName;
		public int Record;
	}

	public int Response;
	public int myTrack;
	public int myMode;
	public int myRanking;
	public int myRecord;
	public short TopRankCount;
	public List<TopRankInfo> toprankinfo = new List<TopRankInfo>();

	public TrackRankingPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		// Cleared first, so a reused packet never keeps entries from an earlier reply. The my...
		// fields are not reset, so after a nonzero Response they still hold their older values.
		toprankinfo.Clear();
		TopRankCount = 0;
		if (Response == 0)
		{
			myTrack = reader.ReadInt32();
			myMode = reader.ReadInt32();
			myRanking = reader.ReadInt32();
			myRecord = reader.ReadInt32();
			// The count is a signed 16-bit value, so a negative count makes the loop run zero
			// times.
			TopRankCount = reader.ReadInt16();
			for (int i = 0; i < TopRankCount; i++)
			{
				TopRankInfo info = new TopRankInfo();
				info.Track = reader.ReadInt32();
				info.GameMode = reader.ReadInt32();
				info.Rank = reader.ReadInt32();
				// Each name is a 16-bit length followed by that many UTF-8 bytes, for example 6
				// and then 6 bytes. The length counts bytes, not characters.
				info.UserName = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt16()));
				info.Record = reader.ReadInt32();
				toprankinfo.Add(info);
			}
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<TrackRankingPacket> Response={0}, myTrack={1}, myRanking={2}, TopRankCount={3}", Response, myTrack, myRanking, TopRankCount);
	}
}
