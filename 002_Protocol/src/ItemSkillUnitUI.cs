using UnityEngine;

/// <summary>
/// One skill slot of an item's detail panel: the skill's icon, name and level, and the upgrade
/// button with its price, which asks the server to upgrade the skill in this slot of item ID.
/// </summary>
public class ItemSkillUnitUI : MonoBehaviour
{
	public UISprite icon;
	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel priceLabel;
	public GameObject upgradeBtn;

	// The garage item (unique id) and the slot this unit shows.
	public long ID;
	public short Slot;

	void Awake()
	{
		UIEventListener.Get(upgradeBtn).onClick = OnUpgrade;
	}

	/// <summary>
	/// Shows skill (an empty slot when null); the upgrade button shows when upgrading is allowed
	/// here and the skill is below maxLevel with a next level.
	/// </summary>
	public void Reset(Skill skill, int maxLevel, short slot, bool canUpgrade)
	{
		Slot = slot;
		if (skill == null)
		{
			icon.spriteName = string.Empty;
			nameLabel.text = string.Empty;
			levelLabel.text = string.Empty;
			priceLabel.text = string.Empty;
			upgradeBtn.SetActive(false);
			return;
		}
		icon.spriteName = skill.icon_name;
		nameLabel.text = skill.name;
		levelLabel.text = "LV." + skill.skill_level + "/" + maxLevel;
		priceLabel.text = skill.upgrade_lucci.ToString();
		upgradeBtn.SetActive(canUpgrade && skill.skill_level < maxLevel && skill.next_level_id != 0);
	}

	private void OnUpgrade(GameObject go)
	{
		if (ID >= 0)
		{
			KartPacketRequest.RushUpgradeSkillRequest(ID, Slot);
		}
	}
}
