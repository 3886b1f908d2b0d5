/*
 * Fills the kart detail header (name, level, rank icon and attribute) and the three skill slots
 * for one RushItemInfo. OnResetKartDetail does all the drawing. It reruns whenever a skill upgrade
 * response arrives or the shared level-up refresh event fires, so the stored ItemInfo is what the
 * panel always redraws from. A skill upgrade writes the new skill id into the matching slot field
 * of ItemInfo before the redraw. Handlers are attached in Awake and removed in OnDestroy, so they
 * stay attached while the object is disabled.
 */
using UnityEngine;

public class KartSkillDetailPanel : MonoBehaviour
{

    public UISprite rank;
    public UILabel name;
    public UILabel attribute;
    public UILabel level;

    public ItemSkillUnitUI[] units;
    int[] slots;

    RushItemInfo ItemInfo;


    void Awake()
    {
        // slots has the same length as units, and OnResetKartDetail writes indexes 0 to 2, so
        // units needs at least three entries.
        slots = new int[units.Length];
        Core.EventSystem.ResetKartDetailEvent += OnResetKartDetail;
        Core.EventSystem.RespUpgradeSkillEvent += OnUpgradeResp;
        Core.EventSystem.OnRefreshLevelupPrice += RefreshLevelupPrice;
    }
    void OnDestroy() {
        Core.EventSystem.ResetKartDetailEvent -= OnResetKartDetail;
        Core.EventSystem.RespUpgradeSkillEvent -= OnUpgradeResp;
        Core.EventSystem.OnRefreshLevelupPrice -= RefreshLevelupPrice;
    }

    void OnResetKartDetail(RushItemInfo info) {
        ItemInfo = info;
        Item item = ItemManager.Instance.GetItemById(info.iItemId);

        name.text = item.item_name;

        // A level at or above max_level shows "LV.MAX"; otherwise level 7 shows "LV.7".
        if (info.iItemLvl >= item.max_level)
        {
            level.text = "LV.MAX";
        }
        else {
            level.text = "LV." + info.iItemLvl;
        }
        SetRank((KART_RANK)item.m_Rank, ref rank);
        SetAttributeName((ATTRIBUTE_TYPE)item.attri_desc);

        slots[0] = info.iSkill1;
        slots[1] = info.iSkill2;
        slots[2] = info.iSkill3;

        // Each unit gets its slot index and the kart's unique id so that its own requests can name
        // the slot. Reset receives the skill in that slot and the item's max skill level.
        for (short i = 0; i < units.Length; i++)
        {
            units[i].Slot = i;
            units[i].ID = info.iUniqueId;
            if (i >= slots.Length)
            {
                units[i].ID = -1;
                units[i].gameObject.SetActive(false);
            }
            else
            {

                Skill skill = SkillManager.Instance.GetSkill(slots[i]);
                units[i].gameObject.SetActive(true);
                units[i].Reset(skill, item.max_skill_level, i,true);
            }
        }
    }
    void OnUpgradeResp(UpgradeSkillPacket p) {
        // Packets for other karts are ignored. A slot outside 0 to 2 changes no field but still
        // triggers the redraw.
        if (ItemInfo != null && p.item_idx == ItemInfo.iUniqueId)
        {
            switch (p.slot) { 
                case 0:
                    ItemInfo.iSkill1 = p.new_skill_id;
                    break;
                case 1:
                    ItemInfo.iSkill2 = p.new_skill_id;
                    break;
                case 2:
                    ItemInfo.iSkill3 = p.new_skill_id;
                    break;
            }
            OnResetKartDetail(ItemInfo);
            // This event also reaches RefreshLevelupPrice in this panel, so the panel is redrawn
            // once more from the updated ItemInfo.
            Core.EventSystem.RaiseOnRefreshLevelupPrice();
        }
    }
    void RefreshLevelupPrice()
    {
        if (ItemInfo != null)
        {
            OnResetKartDetail(ItemInfo);
        }
    }
    /// <summary>
    /// Any attribute type outside the four listed clears the label.
    /// </summary>
    void SetAttributeName(ATTRIBUTE_TYPE attr_desc)
    {
        switch (attr_desc)
        {
            case ATTRIBUTE_TYPE.SPEED_ATTRIBUTE:
                attribute.text = AssetSysTextManager.Inst.GetText("SPEED_ATTRIBUTE");
                break;
            case ATTRIBUTE_TYPE.ATTACK_ATTRIBUTE:
                attribute.text = AssetSysTextManager.Inst.GetText("ATTACK_ATTRIBUTE");
                break;
            case ATTRIBUTE_TYPE.DEFENCE_ATTRIBUTE:
                attribute.text = AssetSysTextManager.Inst.GetText("DEFENCE_ATTRIBUTE");
                break;
            case ATTRIBUTE_TYPE.BALANCE_ATTRIBUTE:
                attribute.text = AssetSysTextManager.Inst.GetText("BALANCE_ATTRIBUTE");
                break;
            default:
                attribute.text = string.Empty;
                break;
        }
    }
    /// <summary>
    /// Ranks other than C, B, A and S leave the sprite showing its previous icon.
    /// </summary>
    void SetRank(KART_RANK rank, ref UISprite sprite)
    {
        switch (rank)
        {
            case KART_RANK.C:
                sprite.spriteName = "zjm_dj_c";
                break;
            case KART_RANK.B:
                sprite.spriteName = "zjm_dj_b";
                break;
            case KART_RANK.A:
                sprite.spriteName = "zjm_dj_a";
                break;
            case KART_RANK.S:
                sprite.spriteName = "zjm_dj_s";
                break;
        }
    }
}
