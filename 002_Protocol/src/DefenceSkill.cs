/*
 * Builds a defence skill from a base Skill, turning its item ids into GameItems and copying its
 * count and percentage.
 */
using System;
using System.Collections.Generic;

public class DefenceSkill : Skill
{
    public List<GameItem> itemAtiList = new List<GameItem>();
    public int atiCount;
    public int defprecent;
    public DefenceSkill(Skill skill)
    {
        InitSkill(skill);

        var ids = skill.itemIds.Split(',');
        foreach (var id in ids)
        {
            int item;
            // Pieces that do not parse are skipped.
            if (int.TryParse(id, out item))
            {
                itemAtiList.Add((GameItem)item);
            }
        }

        this.atiCount = skill.count;
        this.defprecent = skill.precent;
    }
}
