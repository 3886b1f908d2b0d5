/*
 * Drives the in-race skill hint icons from global event callbacks. Awake first shows or hides the
 * soul and speed-up items from the waiting-room match item list. It then subscribes to the
 * refresh, skill creation, skill activation, soul and speed-up events, and OnDestroy removes the
 * same handlers. Skill creation binds each skill to the slot at the same index and records the
 * pair in a dictionary; later activation events play an effect only for skills found there. Soul
 * and speed-up events play a named effect on the shared in-game icon.
 */
using UnityEngine;
using System.Collections.Generic;
using Log;
public class SkillActiveHintMgr : MonoBehaviour {

    /// <summary>
    /// Slots are matched to skills by array index; a null slot is skipped, so the skill at that
    /// index gets no slot.
    /// </summary>
    public SkillActiveHintItem[] skillItem;
    

    /// <summary>
    /// Filled by OnCreateSkill and never cleared, this is the set of skills OnShowSkill will react
    /// to, keyed by the Skill reference.
    /// </summary>
    private Dictionary<Skill, SkillActiveHintItem> skillDic = new  Dictionary<Skill,SkillActiveHintItem>();

    public SkillActiveHintItem soul;
    public SkillActiveHintItem speedUp;

    public SkillInGameIcon skillInGameIcon;

    void Awake()
    {

        
        // Runs once before subscribing, so the soul and speed-up items reflect the current match
        // items at startup.
        OnMatchItemRefresh();

        Core.EventSystem.RefreshPVEMatchItem += OnMatchItemRefresh;
        Core.EventSystem.SkillActivateEvent += OnShowSkill;
        //添加技能
        Core.EventSystem.SkillCreateEvent += OnCreateSkill;
        Core.EventSystem.ShowSoulEvent += OnShowSoul;
        Core.EventSystem.ShowSpeedUpEvent += OnShowSpeedUp;
    }

    private void OnCreateSkill(Skill[] skills)
    {
        for (int i = 0; i < skillItem.Length; i++)
        {
            if (skillItem[i] != null)
            {
                // Every non-null slot is hidden first and shown again only if a new skill lands on
                // it. For example, with 4 slots and 2 skills, slots 2 and 3 stay hidden. A skill
                // already in the dictionary also leaves its slot hidden.
                skillItem[i].gameObject.SetActive(false);

                if (i < skills.Length)
                {
                    if (skills[i] != null)
                    {
                        if (!skillDic.ContainsKey(skills[i]))
                        {
                            skillItem[i].gameObject.SetActive(true);
                            skillItem[i].Init();
                            skillItem[i].SetSprite(skills[i].icon_name);
                            skillDic.Add(skills[i], skillItem[i]);
                        }
                    }
                }
            }

        }
    }

    void OnDestroy()
    {
        Core.EventSystem.RefreshPVEMatchItem -= OnMatchItemRefresh;
        Core.EventSystem.SkillActivateEvent -= OnShowSkill;
        Core.EventSystem.SkillCreateEvent -= OnCreateSkill;
        Core.EventSystem.ShowSoulEvent -= OnShowSoul;
        Core.EventSystem.ShowSpeedUpEvent -= OnShowSpeedUp;
    }

    void OnMatchItemRefresh()
    {
        // Both items are hidden first, so a refresh whose match items include neither attribute
        // type leaves them off.
        if (this.soul != null)
        {
            this.soul.gameObject.SetActive(false);
        }

        if (speedUp != null)
        {
            speedUp.gameObject.SetActive(false);
        }

        if (userData.Instance != null)
        {
            if (userData.Instance.mWaitRoomData != null)
            {
                int[] matchItemIds = userData.Instance.mWaitRoomData.MATCH_ITEM.ToArray();
                foreach (int i in matchItemIds)
                {
                    Item item = ItemManager.Instance.GetItemById(i);


                    if (item != null)
                    {
                        // Attribute type 5 enables the soul item and type 6 the speed-up item;
                        // items of other types change nothing.
                        if (item.attri_type == 5)
                        {
                            if (this.soul != null)
                            {
                                this.soul.gameObject.SetActive(true);
                                this.soul.Init();
                            }
                        }
                        else if (item.attri_type == 6)
                        {
                            if (this.speedUp != null)
                            {
                                this.speedUp.gameObject.SetActive(true);
                                this.speedUp.Init();
                            }
                        }

                        Logger.Error("{0}", "this.soul.gameObject.SetActive(true);");
                    }
                }
            }
        }
    }

    void OnShowSkill(Skill skill,bool isPermanent)
    {
        // Skills not bound by OnCreateSkill are ignored, and permanent activations play no effect.
        if (skillDic.ContainsKey(skill))
        {
            if (this.skillInGameIcon != null)
            {
                if (!isPermanent)
                {
                    this.skillInGameIcon.PlayEffect(skill.icon_name);
                }
            }

        }
    }


    void OnShowSoul()
    {
        if (soul != null)
        {
            this.skillInGameIcon.PlayEffect("soul");
        }
    }


    void OnShowSpeedUp()
    {
        if (speedUp != null)
        {
            this.skillInGameIcon.PlayEffect("speedup");
        }
    }
}
