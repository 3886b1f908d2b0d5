/*
 * A Skill subclass built by handing an existing Skill to InitSkill.
 */
using UnityEngine;

public class SuperShieldSkill : Skill
{
    public SuperShieldSkill(Skill skill)
    {
        InitSkill(skill);
    }
}
