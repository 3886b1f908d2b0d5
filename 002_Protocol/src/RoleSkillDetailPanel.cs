/*
 * Shows a character item's name, grade, attribute and three skill slots. Handlers are added in
 * Awake and removed in OnDestroy, so the panel keeps reacting to events while its object is
 * inactive. ResetRoleDetailEvent stores the RushItemInfo and redraws the panel. An upgrade
 * response for the same item writes the new skill id into ItemInfo, redraws, and raises
 * OnRefreshLevelupPrice; this panel handles that event by redrawing once more from ItemInfo.
 */
using UnityEngine;
using Log;
public class RoleSkillDetailPanel : MonoBehaviour
{
    public UISprite rank;
    public UILabel name;
    public UILabel attribute;
    public UILabel level;
    public ItemSkillUnitUI[] units;
    private int[] slots;
    private RushItemInfo ItemInfo;
    void Awake()
    {
        // slots has the same length as units, and slots 0 to 2 are written on every reset, so
        // units needs at least three entries.
        slots = new int[units.Length];
        Core.EventSystem.ResetRoleDetailEvent += OnResetRoleDetail;
        Core.EventSystem.RespUpgradeSkillEvent += OnUpgradeResp;
        Core.EventSystem.OnRefreshLevelupPrice += RefreshLevelupPrice;
    }

    void OnDestroy()
    {
        Core.EventSystem.ResetRoleDetailEvent -= OnResetRoleDetail;
        Core.EventSystem.RespUpgradeSkillEvent -= OnUpgradeResp;
        Core.EventSystem.OnRefreshLevelupPrice -= RefreshLevelupPrice;
    }

    private void OnResetRoleDetail(RushItemInfo info)
    {
        ItemInfo = info;
        Item curRole = ItemManager.Instance.GetItemById(info.iItemId);
        name.text = curRole.item_name;
        // The level label is cleared on every reset.
        level.text = string.Empty;
        SetRank((KART_RANK)curRole.m_Rank, ref rank);
        SetAttributeName((ATTRIBUTE_TYPE)curRole.attri_desc); 
        slots[0] = info.iSkill1;
        slots[1] = info.iSkill2;
        slots[2] = info.iSkill3;

        // Each unit gets its slot number and the item's unique id, then the skill looked up from
        // its slot. A unit beyond the slot count would be hidden and given ID -1.
        for (short i = 0; i < units.Length; i++)
        {
            units[i].Slot = i;
            units[i].ID = info.iUniqueId;

            if (i >= slots.Length)
            {
                units[i].ID = -1;
                units[i].gameObject.SetActive(false);
                continue;
            }
            Skill skill = SkillManager.Instance.GetSkill(slots[i]);
            units[i].gameObject.SetActive(true);
            units[i].Reset(skill, curRole.max_skill_level, i, false);
        }
    }

    private void OnUpgradeResp(UpgradeSkillPacket p)
    {
        // Responses for another item are ignored, as are responses when no item has been shown. A
        // slot outside 0 to 2 changes no skill but still triggers a redraw.
        if (ItemInfo != null && p.item_idx == ItemInfo.iUniqueId)
        {
            switch (p.slot)
            {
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
            OnResetRoleDetail(ItemInfo);
            // Raising this event also reaches RefreshLevelupPrice here and, while it is enabled,
            // PreviewKartUI.RefreshKartPrice.
            Core.EventSystem.RaiseOnRefreshLevelupPrice();
        }
    }

    private void RefreshLevelupPrice()
    {
        if (ItemInfo != null)
        {
            OnResetRoleDetail(ItemInfo);
        }
    }

    private void SetAttributeName(ATTRIBUTE_TYPE attr_desc) 
    {
        // Each known attribute also writes its resolved text to the error log. Any other value
        // clears the label.
        switch (attr_desc) 
        { 
            case ATTRIBUTE_TYPE.SPEED_ATTRIBUTE:
                attribute.text = AssetSysTextManager.Inst.GetText("SPEED_ATTRIBUTE");
                Log.Logger.Error("{0}", "####"+attribute.text);
                break;
            case ATTRIBUTE_TYPE.ATTACK_ATTRIBUTE:
                attribute.text = AssetSysTextManager.Inst.GetText("ATTACK_ATTRIBUTE");
                Log.Logger.Error("{0}", "####" + attribute.text);
                break;
            case ATTRIBUTE_TYPE.DEFENCE_ATTRIBUTE:
                attribute.text = AssetSysTextManager.Inst.GetText("DEFENCE_ATTRIBUTE");
                Log.Logger.Error("{0}", "####" + attribute.text);
                break;
            case ATTRIBUTE_TYPE.BALANCE_ATTRIBUTE:
                attribute.text = AssetSysTextManager.Inst.GetText("BALANCE_ATTRIBUTE");
                Log.Logger.Error("{0}", "####" + attribute.text);
                break;
            default:
                attribute.text = string.Empty;
                break;
        }
    }

    private void SetRank(KART_RANK rank, ref UISprite sprite)
    {
        // An unknown rank leaves the sprite unchanged, whereas PreviewKartUI.ResetRank clears it.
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
