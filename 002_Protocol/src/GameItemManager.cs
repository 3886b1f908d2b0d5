/*
 * Picks a random item for a kart from the weight tables in ITEM_PROBABILITY1, keyed by kart count,
 * rank and race mode. GenerateItem returns NONE when there is no course or the kart has already
 * finished. Instance creates one shared object the first time it is read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Pvp;
#region CLIENT_DLL

// Description	: 아이템 확률 관리.

/// <summary>
/// 아이템 관리 시스템.
/// </summary>
public class GameItemManager
{
	public static GameItemManager	instance_;
	public					 Dictionary<byte, byte[]>	ITEM_PROBABILITY1 = new Dictionary<byte, byte[]>();

	public GameItemManager()
	{
	}

	/// <summary>
	/// 지급하는 아이템 계산.
	/// </summary>
	public GameItem GenerateItem(int kartIndex)
	{
		if (null != KartManager.Instance.goCourse_)
		{
			// 골 인한 카트는 아이템 미지급.
			if (true == KartManager.Instance.goCourse_.IsKartGoalIn(kartIndex))
			{
				return GameItem.NONE;
			}

			int kartNo = KartManager.Instance.goCourse_.GetKartNoInRacing();
			int rank = KartManager.Instance.goCourse_.GetRank(kartIndex);
			int kartCount = KartManager.Instance.GetGoKartCount();
			// Example: with 8 karts and rank 2 the key is 8*10+2+1 = 83, and team play adds 100 to
			// give 183.
			byte tableKey = (byte)((kartCount * 10) + rank + 1);					// kartCount * 10 + rank + 1

			if ( Pvp.RaceType.Team_Item_Model == LogicManage.getLogicManage.selectType || 
				(GameType.PVE == KartManager.Instance.parameter_.gameType_ && 
				 true == PveManager.Instance.IsTeamLevel()) )
			{
					tableKey += 100;																	// 팀전 아이템 테이블.
			}


			//경쟁모드
			if ( GameType.PVE != KartManager.Instance.parameter_.gameType_ && 
				 RaceType.Person_Speed_Model == LogicManage.getLogicManage.selectType)
			{
				 tableKey = 12;
			}


			if (  ITEM_PROBABILITY1[tableKey]!=null && MathHelper.IsBetweenIE(rank, 0, kartCount))
			{
				// Each weight is subtracted from the 0–99 draw in turn until the draw falls inside
				// one. With weights 30 and 50, a draw of 45 becomes 15 and picks item 1. A draw
				// that no entry matches falls through to NONE.
				int randomNumber = UnityEngine.Random.Range(0, 100);		// 0~99 Random Number
				for (int i = 0; i < 33; ++i)
				{
					if (MathHelper.IsBetweenIE(randomNumber, 0, ITEM_PROBABILITY1[tableKey][i]))
					{
						return (GameItem)i;
					}
					else
					{
						randomNumber -= ITEM_PROBABILITY1[tableKey][i];
					}
				}
			}
			else
			{
				// Otherwise an item value from 0 to 31 is drawn uniformly.
				return (GameItem)UnityEngine.Random.Range(0, 32);
			}
		}

		return GameItem.NONE;
	}



	public static GameItemManager Instance
	{
		get
		{
			if (null == instance_)
			{
				instance_ = new GameItemManager();
			}
			
			return instance_;
		}
	}
}

#endregion              CLIENT_DLL
