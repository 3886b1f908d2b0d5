/*
 * Tracks each kart's lap and, once enough karts reach the comparison lap, knocks out one that has
 * not, one frame after picking it. It also raises a lose-star event when another kart is exactly
 * one lap ahead of the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class PveKnockOutMonitor : MonoBehaviour 
{
	static private readonly int LAP_MAX = 3;
	static private readonly int LAP_START = 1;
	private int compare_lap = LAP_START + 1;
	
	private Dictionary<int, int> kart_laps;
	private int kart_knock_out = -1;

	//코스녹킹스타 검사를 위한 구간
	private Dictionary<int, bool> lap_losestar;

	private void CheckKnockOut(int kartIndex, int lapNow)
	{
		int lap_arrived = 0;
		// Fewer seats remain each time compare_lap rises after a knock-out. The pick is the last
		// lagging kart seen, cleared if too few karts have arrived or compare_lap is 4.
		int count_seats_lost = (int)KartManager.PLAYER_MAX_KART - compare_lap + 1;
		
		if (count_seats_lost > 0)
		{
			foreach (KeyValuePair<int, int> kv in kart_laps)
			{
				if (kv.Value >= compare_lap)
				{
					lap_arrived++;
				}
				else
				{
					kart_knock_out = kv.Key;
				}
			}

			if (lap_arrived < count_seats_lost || compare_lap == 4)
			{
				kart_knock_out = -1;
			}
		}
	}

	//kart is me -> check back number
	private void CheckLoseStar(int kart, int lap)
	{
		if (kart == KartManager.PLAYER_KART_IDX)
		{
			return;
		}

		// Raised at most once per player lap, with that lap recorded in lap_losestar.
		int lapBack = kart_laps[kart];
		int lapMe = kart_laps[KartManager.PLAYER_KART_IDX];
		
		if (lapBack - lapMe == 1 && lap_losestar.ContainsKey(lapMe) == false)
		{
			lap_losestar.Add(lapMe, true);
			Core.EventSystem.RaiseLoseRankStar(1);
		}
	}

	void Start () 
	{
		lap_losestar = new Dictionary<int, bool>(LAP_MAX);
		kart_laps = new Dictionary<int, int>(KartManager.MAX_KART);
		
		for (int i = 0; i < KartManager.MAX_KART; i++)
		{
			kart_laps.Add(i, LAP_START);
		}
		
	}
	
	void Update () 
	{
		if (kart_laps.ContainsKey(kart_knock_out))
		{
			GoKart go_kart = KartManager.Instance.goKart_[kart_knock_out];
			kart_laps.Remove(kart_knock_out);
			
			Core.EventSystem.RaisePveKartIsKnockedOut(kart_knock_out);
			kart_knock_out = -1;
			compare_lap++;
			
			//Continue물리엔진이 처리 되어야 하기 떄문에, 녹킹 아웃 처리를 한프레임 늦게 수행한다.
			go_kart.controller_.KnockOut();
		}

		// Keys are copied because entries are written during the loop.
		List<int> kart_keys = new List<int>(this.kart_laps.Keys);
		
		foreach (int kart in kart_keys)
		{
			int lap_memory = kart_laps[kart];
			int lap = KartManager.Instance.goCourse_.GetLap(kart);
			
			if (lap > lap_memory && kart_laps.ContainsKey(kart) && lap <= LAP_MAX)
			{
				kart_laps[kart] = lap;

				CheckKnockOut(kart, lap);
				
				CheckLoseStar(kart, lap);
			}
		}
	}
}
