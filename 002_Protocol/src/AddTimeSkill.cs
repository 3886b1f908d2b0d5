/*
 * Builds a time-extension skill whose item ids become GameItems and whose duration is the time to
 * add.
 */
using System;
using System.Collections.Generic;

public class AddTimeSkill : Skill
{
    public List<GameItem> itemList = new List<GameItem>();    
    public float addTime;
    public AddTimeSkill(Skill skill)
    {
        InitSkill(skill);
        if (!string.IsNullOrEmpty(this.itemIds))
        {
            var ids = this.itemIds.Split(',');
            foreach (var id in ids)
            {
                // int.Parse throws on any piece that is not a plain integer.
                itemList.Add((GameItem)(int.Parse(id)));
            }
        }

        this.addTime = this.duration;                
    }    
}
