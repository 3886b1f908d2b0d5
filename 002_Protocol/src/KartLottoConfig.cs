/*
 * Holds lottery settings and counters in one lazily created shared instance. SetLottoConfig fills
 * the prices, free counts and titles from treasure rows. The other public fields are plain state
 * with no logic in this class. Destoryme clears the instance, so the next Instance read builds a
 * fresh one with default values.
 */
using System.Collections.Generic;
using Protocol;
using UnityEngine;

public class KartLottoConfig
{
	private static KartLottoConfig instance;

	public string title1 = string.Empty;

	public string title2 = string.Empty;

	public string title3 = string.Empty;

	public int colorLottoCountLeft;

	public float colorLottoTimeLeft;

	public int money1;

	public int money10;

	public int colorLottoCountConst;

	public bool isLottoEncore;

	public int canLotto;

	public int goldLottoCountLeft;

	public float goldLottoTimeLeft;

	public int gold1;

	public int gold10;

	public int third1;

	public int goldLottoCountConst;

	public bool bRefresh;

	public bool StartGet;

	public List<LottoAwardInfo> awards = new List<LottoAwardInfo>();

	public int couponAward;

	public int carLottoTotal;

	public KartLottoConfig()
	{
	}

	public static void Destoryme()
	{
		instance = null;
	}

	public void SetLottoConfig(Dictionary<int, t_conf_treasure_const> lottos)
	{
		foreach (int current in lottos.Keys)
		{
			// Each row is matched on GetIdx. Rows with idx 3 fill only third1 and title3, rows
			// with idx 2 fill the gold fields, and rows with idx 1 fill the colour fields. Rows
			// with any other idx are skipped. A later row with the same idx overwrites values
			// taken from an earlier one.
			if (lottos[current].GetIdx() == 3)
			{
				third1 = lottos[current].GetMoney_num();
				title3 = lottos[current].GetTreasure_desc();
			}
			else if (lottos[current].GetIdx() == 2)
			{
				gold1 = lottos[current].GetMoney_num();
				gold10 = lottos[current].GetMoney_num10();
				goldLottoCountConst = lottos[current].GetFree_count();
				title2 = lottos[current].GetTreasure_desc();
			}
			else if (lottos[current].GetIdx() == 1)
			{
				money1 = lottos[current].GetMoney_num();
				money10 = lottos[current].GetMoney_num10();
				colorLottoCountConst = lottos[current].GetFree_count();
				title1 = lottos[current].GetTreasure_desc();
			}
		}
	}

	public static KartLottoConfig Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new KartLottoConfig();
			}
			return instance;
		}
	}
}
