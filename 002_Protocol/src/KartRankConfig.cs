/*
 * Keeps a shared ranking list of RankingUserInfo entries, together with loose public state about
 * the player's rank. Entries are appended as they arrive and can be removed or looked up by key.
 * SortRankAsc orders the list by rank when asked.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;
using static ConfigPacket;

public class KartRankConfig
{
	/// <summary>
	/// These public members are written and read from outside, and nothing in this class sets them.
	/// </summary>
	public bool hasPvp { get ;set;}
	
	public RankingAwardInfo awardInfo;
	
	public long leftTime;
	
	public string myrank;

	private static KartRankConfig instance;
	private List<RankingUserInfo> rankusers = new List<RankingUserInfo>();

	private KartRankConfig ()
	{
	}

	public static KartRankConfig Instance {
		get {
			if ( instance == null ) {
				instance = new KartRankConfig();
			}
			return instance;
		}
	}
	
	
	public void addKartRank(RankingUserInfo info){
		this.rankusers.Add(info);
	}
	
	public void clearKartRank(){
		this.rankusers.Clear();
	}

	/// <summary>
	/// Sorts ascending by rank through subtraction. For ranks 3 and 7 it returns -4, so rank 3
	/// comes first.
	/// </summary>
	public static int CompareFuncRank( RankingUserInfo a, RankingUserInfo b ) {
		return a.GetRank() - b.GetRank();
	}
	
	public void DeleteKartRank(int uid){
		// Only the first entry with this key is removed. The loop then breaks, so the shifted
		// indices are never walked.
		for(int i = 0 ; i < rankusers.Count; i++){
			if(rankusers[i].GetKey() == uid){
				this.rankusers.Remove(this.rankusers[i]);
				break;
			}
		}
	}

	public static void Destoryme ()
	{
		instance = null;
	}

	/// <summary>
	/// Returns the live list rather than a copy, so a caller's edits change the stored ranking.
	/// </summary>
	public List<RankingUserInfo> getRanks (){
		return this.rankusers;
	}

	public RankingUserInfo getThisUserInfo (long uid)
	{
		foreach (RankingUserInfo info in this.rankusers) {
			if (info.GetKey () == uid) {
				return info;
			}
		}
		return null;
	}

	public void SortRankAsc(){
		rankusers.Sort(CompareFuncRank);
	}
}
