/// <summary>
/// Builds an item-gain skill from a Skill, setting item only when itemIds parses as an integer,
/// plus its trigger timing and gain rate in ten-thousandths.
/// </summary>
public class GainItemSkill : Skill
{
    public GameItem item;
    public int gainPrecent;//道具获得率万分之多少
    public SKILL_TRIGGER trigger;//技能释放时机
    public GainItemSkill(Skill skill)
    {
        InitSkill(skill);
        int itemid=0;
        if (!string.IsNullOrEmpty(skill.itemIds) && int.TryParse(skill.itemIds, out itemid))
        {
            item = (GameItem)int.Parse(skill.itemIds);
        }

        trigger = (SKILL_TRIGGER)skill.situation;
        gainPrecent = skill.precent;
    }

}
