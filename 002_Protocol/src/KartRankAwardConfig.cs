/*
 * Holds three lists of mail award rows: daily awards, awards for ranks given as plain numbers, and
 * awards for ranks given as percentages. Each row carries an inclusive or half-open range in
 * send_value1 and send_value2. The add methods fill the lists. getDayAward and getWeedAward then
 * return the first row whose range holds the value, or null.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;
using static ConfigPacket;

public class KartRankAwardConfig
{
	private static KartRankAwardConfig instance;
	private List<t_conf_mail> dayAwardList = new List<t_conf_mail>();
	private List<t_conf_mail> hundredAwardList = new List<t_conf_mail>();
	private List<t_conf_mail> afterHundreAwardList = new List<t_conf_mail>();

		
	private KartRankAwardConfig ()
	{
	}

	public static KartRankAwardConfig Instance {
		get {
			if (instance == null) {
				instance = new KartRankAwardConfig();
			}
			return instance;
		}
	}

	public void addAfterHundreAward(t_conf_mail confInfo){
		// Duplicates are judged by t_conf_mail's equality, and insertion order decides which row
		// matches first.
		if(!this.afterHundreAwardList.Contains(confInfo)){
			this.afterHundreAwardList.Add(confInfo);
		}
	}
	
	public void addDayAward(t_conf_mail confInfo){
		if(!this.dayAwardList.Contains(confInfo)){
			this.dayAwardList.Add(confInfo);
		}
	}
	
	public void addHundredAward(t_conf_mail confInfo){
		if(!this.hundredAwardList.Contains(confInfo)){
			this.hundredAwardList.Add(confInfo);
		}
	}

	public static void Destoryme ()
	{
		instance = null;
	}

	/// <summary>
	/// Both bounds are inclusive. If rows span 1–10 and 11–20, a value of 10 picks the first row.
	/// </summary>
	public t_conf_mail getDayAward (int valueNum)
	{
		foreach (t_conf_mail info in dayAwardList) {
			if(valueNum >= info.GetSend_value1() && valueNum <= info.GetSend_value2()){
				return info;
			}
		}
		return null;
	}

	public t_conf_mail getWeedAward(string curRank){
		// A rank such as "12%" is a percentage. The percent sign is stripped and 12 is matched
		// with an exclusive lower bound, so a 10–20 row covers 11 through 20.
		if (curRank.Contains ("%")) {
						int newrank = int.Parse (curRank.Replace ("%", string.Empty));
						foreach (t_conf_mail info in afterHundreAwardList) {
								if (newrank > info.GetSend_value1 () && newrank <= info.GetSend_value2 ()) {
										return info;
								}
						}
				} else {
						// A plain rank uses inclusive bounds on both ends. int.Parse throws on
						// text that is not a number.
						int curn = int.Parse (curRank);
						foreach (t_conf_mail info in hundredAwardList) {
								if (curn >= info.GetSend_value1 () && curn <= info.GetSend_value2 ()) {
										return info;
								}
						}
				}
				return null;
		}
}
