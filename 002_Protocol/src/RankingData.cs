/*
 * Holds one ranking snapshot: the player's own rank and record, and the names and records of five
 * listed users.
 */
using UnityEngine;

public class RankingData{
	public int myRanking  = -1;
	public int myRecord = -1;
	
	public string[] UserName = new string[]{"--","--","--","--","--"};
	public int[] UserRecord = new int[5];
	
	static int rKey;

	/// <summary>
	/// Argument pairs fill slots 0 to 4 in order, so the "--" placeholders and the -1 defaults are
	/// always overwritten.
	/// </summary>
	public RankingData(int myRanking_, int myRecord_,string User1_, int User1Record_,string User2_, int User2Record_,string User3_, int User3Record_,string User4_, int User4Record_,string User5_, int User5Record_)
	{
		myRanking = myRanking_;
		myRecord = myRecord_;
		
		UserName[0] = User1_;		
		UserName[1] = User2_;		
		UserName[2] = User3_;		
		UserName[3] = User4_;		
		UserName[4] = User5_;		
		
		UserRecord[0] = User1Record_;
		UserRecord[1] = User2Record_;
		UserRecord[2] = User3Record_;
		UserRecord[3] = User4Record_;
		UserRecord[4] = User5Record_;
	}	
}
