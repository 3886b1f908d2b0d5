/*
 * Copies a base skill, exposing its add function as SKILL_ADD_FUN and its duration as addTime.
 */
using UnityEngine;

public class EnhanceStartBoostSkill : Skill
{
    public float addTime = 0;

    public SKILL_ADD_FUN skillAddFun;

    public EnhanceStartBoostSkill(Skill skill)
    {
		InitSkill(skill); 
        skillAddFun = (SKILL_ADD_FUN)addfunc;
        addTime = duration;
    }
}
