/*
 * Builds an effect skill from a base Skill, turning its comma-separated item ids into GameItem
 * values.
 */
using System;
using System.Collections.Generic;

public class AddEffectSkill : Skill
{
    public List<GameItem> addEffectItemList = new List<GameItem>();
    public SKILL_ADD_FUN skllAddFun;    
    public AddEffectSkill(Skill skill)
    {
        InitSkill(skill);

        var ids = skill.itemIds.Split(',');
        foreach (var id in ids)
        {
            int item;
            // Pieces that are not numbers are skipped, so "3,x,5" yields items 3 and 5.
            if (int.TryParse(id, out item))
            {
                addEffectItemList.Add((GameItem)item);
            }
        }

        skllAddFun = (SKILL_ADD_FUN)(this.addfunc);        
    }
}
