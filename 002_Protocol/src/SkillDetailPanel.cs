/*
 * Shows the three skill slots of one kart item and rebuilds them when the item is reset, when a
 * skill upgrade reply arrives for it, or when level-up prices change. Awake subscribes to the
 * three events, and OnDestroy removes the same handlers. OnResetKartDetail is the single rebuild
 * path; it remembers the item so the other two handlers can replay it.
 */
using UnityEngine;

public class SkillDetailPanel : MonoBehaviour
{
    public ItemSkillUnitUI[] units;

    private int[] slots;

    private RushItemInfo item;

    public SkillDetailPanel()
    {
    }

    private void Awake()
    {
        // Sized to units, but OnResetKartDetail writes indices 0 to 2, so units needs at least
        // three entries.
        this.slots = new int[(int)this.units.Length];
        Core.EventSystem.ResetKartDetailEvent += new System.Action<RushItemInfo>(this.OnResetKartDetail);
        Core.EventSystem.RespUpgradeSkillEvent += new System.Action<UpgradeSkillPacket>(this.OnUpgradeResp);
        Core.EventSystem.OnRefreshLevelupPrice += new Core.EventSystem.DelegateNoParam(this.RefreshLevelupPrice);
    }

    private void OnDestroy()
    {
        // Removing a freshly created delegate works because delegates compare equal by target and
        // method.
        Core.EventSystem.ResetKartDetailEvent -= new System.Action<RushItemInfo>(this.OnResetKartDetail);
        Core.EventSystem.RespUpgradeSkillEvent -= new System.Action<UpgradeSkillPacket>(this.OnUpgradeResp);
        Core.EventSystem.OnRefreshLevelupPrice -= new Core.EventSystem.DelegateNoParam(this.RefreshLevelupPrice);
    }

    private void OnResetKartDetail(RushItemInfo info)
    {
        this.item = info;
        Item itemById = ItemManager.Instance.GetItemById((int)info.iItemId);
        this.slots[0] = info.iSkill1;
        this.slots[1] = info.iSkill2;
        this.slots[2] = info.iSkill3;
        for (short i = 0; i < (int)this.units.Length; i++)
        {
            // Each unit is given its slot number and the item's unique id before it is reset with
            // the skill and the item's max skill level.
            this.units[(int)i].Slot = i;
            this.units[(int)i].ID = info.iUniqueId;
            if ((int)i < (int)this.slots.Length)
            {
                Skill skill = SkillManager.Instance.GetSkill(this.slots[(int)i]);
                this.units[(int)i].gameObject.SetActive(true);
                this.units[(int)i].Reset(skill, (int)itemById.max_skill_level, (byte)i, true);
            }
            else
            {
                this.units[(int)i].ID = (long)-1;
                this.units[(int)i].gameObject.SetActive(false);
            }
        }
    }

    private void OnUpgradeResp(UpgradeSkillPacket p)
    {
        // Replies for other items are ignored; slot 0 to 2 picks the skill field to replace, and
        // any other slot changes nothing but still rebuilds.
        if (this.item != null && (long)p.item_idx == this.item.iUniqueId)
        {
            switch (p.slot)
            {
                case 0:
                    {
                        this.item.iSkill1 = p.new_skill_id;
                        break;
                    }
                case 1:
                    {
                        this.item.iSkill2 = p.new_skill_id;
                        break;
                    }
                case 2:
                    {
                        this.item.iSkill3 = p.new_skill_id;
                        break;
                    }
            }
            this.OnResetKartDetail(this.item);
        }
    }

    private void RefreshLevelupPrice()
    {
        // Before the first reset there is no item, so nothing is redrawn.
        if (this.item != null)
        {
            this.OnResetKartDetail(this.item);
        }
    }
}
