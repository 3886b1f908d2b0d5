/*
 * Builds a skill from another skill, then turns its comma-separated itemIds into GameItem values.
 * int.Parse throws on any non-numeric part.
 */
using UnityEngine;
using System.Collections.Generic;

public class MustGoalSkill : Skill
{
	public List<GameItem> itemList = new List<GameItem>();
	public MustGoalSkill(Skill skill)
	{
		InitSkill(skill);
		if (!string.IsNullOrEmpty(itemIds))
		{
			foreach (var item in itemIds.Split(','))
			{
				itemList.Add((GameItem)int.Parse(item));
			}
		}
	}
}
