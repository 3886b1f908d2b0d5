/*
 * Collects per-level PVE statistics into the shared pve_game_data object through one static event.
 * The static RaiseEvent and RaiseObtainGold helpers wrap each report in its own EventArgs type and
 * fire Event. Each subscribed instance then routes the report by type in EventHandle: item uses,
 * gold, drift/boost/collision counts, and, at the end of a race, completion, time, ranking and
 * stars before the result screen is raised. Instances subscribe in Start and unsubscribe in
 * OnDestroy, so reports raised while no instance is subscribed reach no one.
 */
using System;
using UnityEngine;
using Utils;
using Core;
/// <summary>
/// 关卡信息跟踪
/// </summary>
public class LevelTrace : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by all instances; each live instance that has run Start adds its own
	/// handler, and one raise reaches every one of them.
	/// </summary>
	public static event EventHandler Event;
	/// <summary>
	/// Taken from the manager when the component is constructed; every branch of EventHandle writes
	/// into this object.
	/// </summary>
	private pve_game_data data = pve_data_manager.Instance.data;

	// Use this for initialization
	void Start ()
	{
		Event += EventHandle;
	}
	private void EventHandle(object sender, EventArgs e)
	{
		if (e is LevelFinishEventArgs)
		{
			try
			{
				// This return leaves the whole handler, so a non-PVE race skips both the
				// statistics and the result-screen raise below.
				if (KartManager.Instance.parameter_.gameType_ != GameType.PVE) return;
				LevelFinishEventArgs args = (LevelFinishEventArgs)e;
				// Any result other than LOSE counts as a completed game.
				data.is_complete_game = args.Result != EventSystem.Result.LOSE;
				// The float time is truncated toward zero, e.g. 12.9 becomes 12.
				data.game_cost_time = (int)args.Time;
				// boss_count is 1 whenever the result differs from the enum's default value,
				// otherwise 0.
				data.boss_count = args.Result != default(EventSystem.Result) ? 1 : 0;
				RaceResult result = KartManager.Instance.goCourse_.GetRaceResult();
				//根据时间来给结果排序，时间最短的，允许时间为0的存在
				for (int i = 0; i < result.elems_.Length; i++)
				{
					// Swaps only when the later entry has a positive time, so zero-time entries
					// never move: times [5, 0, 3] become [3, 0, 5] (i=0 swaps with j=2, and i=1
					// keeps its 0).
					for (int j = i; j < result.elems_.Length; j++)
					{
						if (result.elems_[i].GetRaceTime() > result.elems_[j].GetRaceTime() &&
							result.elems_[j].GetRaceTime() > 0)
						{
							RaceResultElem tmp = result.elems_[i];
							result.elems_[i] = result.elems_[j];
							result.elems_[j] = tmp;
						}
					}
				}
				// Stores the sorted array itself, so data.elems_ and result.elems_ refer to the
				// same array.
				data.elems_ = result.elems_;
								//查找玩家的名字，看排名是第几
				for (int i = 0; i < result.elems_.Length; i++)
				{
					// The rank is the player's zero-based index in the sorted array; if no name
					// matches, complete_game_rank keeps its earlier value.
					if (KartOptions.Instance.DefaultUserName.Equals(result.elems_[i].name_))
					{
						data.complete_game_rank = i;
						break;
					}
				}
				// Disabling the component does not remove the C# event handler, so later events
				// are still handled.
				this.enabled = false;
				if (!KartManager.Instance.parameter_.IsFriendPve)
				{
					pve_map_data map_data = pve_map_config.Instance.current_map;
					check_point point = map_data.current_points[map_data.current_check_point];
					DataLevel levelData = PveManager.Instance.getPveDataLevel(point.ai);
					// In a team match, stars depend first on whether the fastest kart is on team
					// 0, then on the player's rank: 0 gives 3, 1 gives 2, and 2 or 3 give 1. Other
					// ranks leave stars unchanged, and any other team gives 0.
					if (point.match_type == 2)
					{
						if (KartManager.Instance.goCourse_.GetTeamNo(data.elems_[0].kartIndex_) == 0)
						{
							if (data.complete_game_rank == 0)
							{
								data.stars = 3;
							}
							else if (data.complete_game_rank == 1)
							{
								data.stars = 2;
							}
							else if (data.complete_game_rank == 2 || data.complete_game_rank == 3)
							{
								data.stars = 1;
							}
						}
						else
						{
							data.stars = 0;
						}
					}
					if (point.match_type == 3)
					{
						// When someone other than the player finished first, one star is removed,
						// but stars never drop below 1 this way: 3 becomes 2, and 1 stays 1.
						if (!data.elems_[0].name_.Equals(KartOptions.Instance.DefaultUserName) &&
							data.stars > 1)
						{
							data.stars--;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// This runs even when the block above threw, because the empty catch swallows the
			// exception and leaves the statistics partly written.
			if (!KartManager.Instance.parameter_.IsFriendPve)
			{
				EventSystem.RaiseShowPVEResult();
			}
			else
			{
				EventSystem.RaiseShowPVEFriendResult();
			}
		}
		else if (e is UseItemEventArgs)
		{
			UseItemEventArgs args = (UseItemEventArgs)e;
			GameItem item = args.Item;
			var dict = data.used_item_times;
			// Counts uses per item: the first use stores 1, and each later use adds 1.
			if (!dict.ContainsKey(item))
			{
				dict.Add(item, 1);
			}
			else
			{
				dict[item]++;
			}
		}
		else if (e is ObtainGoldEventArgs)
		{
			ObtainGoldEventArgs args = (ObtainGoldEventArgs)e;
			data.obtain_gold_count += args.Count;
		}
		else if (e is LevelTraceEventArgs)
		{
			LevelTraceEventArgs args = (LevelTraceEventArgs)e;
			switch (args.Type)
			{
				case LevelTraceType.UseDriftOnce:
					data.use_drift_times++;
					break;
				case LevelTraceType.UseAccelZoneOnce:
					data.add_use_speed_up_times();
					break;
				case LevelTraceType.CollideOnce:
					data.add_collide_wall_or_ai_times();
					break;
			}
		}

	}

	void OnDestroy()
	{
		Event -= EventHandle;
	}

	#region 调用
	/// <summary>
	/// Each raise helper builds its args and invokes the event only when at least one handler is
	/// attached.
	/// </summary>
	public static void RaiseEvent(object sender, GameItem item)
	{
		UseItemEventArgs args = new UseItemEventArgs
		{
			Item = item
		};
		if (Event != null)
		{
			Event(sender, args);
		}
	}

	public static void RaiseEvent(object sender, LevelTraceType type)
	{
		LevelTraceEventArgs args = new LevelTraceEventArgs
		{
			Type = type
		};
		if (Event != null)
		{
			Event(sender, args);
		}
	}

	public static void RaiseEvent(object sender, float time, int rank, EventSystem.Result result)
	{
		LevelFinishEventArgs args = new LevelFinishEventArgs
		{
			Time = time,
			Rank = rank,
			Result = result
		};
		if (Event != null)
		{
			Event(sender, args);
		}
	}

	public static void RaiseObtainGold(object sender, int count)
	{
		ObtainGoldEventArgs args = new ObtainGoldEventArgs
		{
			Count = count
		};
		if (Event != null)
		{
			Event(sender, args);
		}
	}


	#endregion
}
/// <summary>
/// 跟踪事件数据
/// </summary>
[System.Serializable]
class LevelTraceEventArgs : System.EventArgs
{
	public LevelTraceType Type { get; set; }
}
