/*
 * Fills one list row of an item UI in one of four modes: a shop entry to buy, a compound entry
 * that shows a collected count against a required count, a rush item the player owns and can
 * decompose, or a rank-up entry with no buttons. Each public Set…Info call stores its data object,
 * clears the data of the other modes, and switches the row's widgets for that mode. It also
 * records an item type and a limit type. The click handlers read the limit type to decide whether
 * to show a shortage prompt or send a request to the game server.
 */
using System;
using UnityEngine;

public class ShopItemController : MonoBehaviour
{
	[SerializeField]
	private UISprite m_ItemIcon;

	[SerializeField]
	private UISprite m_SpriteRankS;

	[SerializeField]
	private UISprite m_SpriteRankA;

	[SerializeField]
	private UISprite m_SpriteRankB;

	[SerializeField]
	private UISprite m_SpriteRankC;

	[SerializeField]
	private GameObject m_EquipObj;

	[SerializeField]
	private GameObject m_NewObj;

	[SerializeField]
	private GameObject m_LevelUpObj;

	[SerializeField]
	private UILabel m_ItemName;

	[SerializeField]
	private UILabel m_ItemLevel;

	[SerializeField]
	private UILabel m_ItemAttribute;

	[SerializeField]
	private UIButton[] m_ItemSkills;

	[SerializeField]
	private UILabel m_ItemPrice;

	[SerializeField]
	private GameObject m_PriceGoldObj;

	[SerializeField]
	private GameObject m_PriceGemObj;

	[SerializeField]
	private UILabel m_ItemHasCount;

	[SerializeField]
	private GameObject m_ItemHasObj;

	[SerializeField]
	private GameObject m_btnBuyObj;

	[SerializeField]
	private UISprite m_btnBuyEnabled;

	[SerializeField]
	private UISprite m_btnBuyDisabled;

	[SerializeField]
	private GameObject m_btnDecomposeObj;

	[SerializeField]
	private UISprite m_btnDecomposeEnabled;

	[SerializeField]
	private UISprite m_btnDecomposeDisabled;

	[SerializeField]
	private GameObject m_btnCompoundObj;

	[SerializeField]
	private UISprite m_btnCompoundEnabled;

	[SerializeField]
	private UISprite m_btnCompoundDisabled;

	[SerializeField]
	private GameObject m_btnDetailObj;

	[SerializeField]
	private UISprite m_btnDetailEnabled;

	[SerializeField]
	private UISprite m_SelectMask;

	[SerializeField]
	private UISprite m_ItemBg;

	[SerializeField]
	private Color m_ColorNormal;

	private Color m_DefaultColor = Color.white;

	[SerializeField]
	private GameObject m_ChipIconObj;

	[SerializeField]
	private GameObject m_PartIconObj;

	[SerializeField]
	private GameObject m_CardIconObj;

	/// <summary>
	/// Set by SetShopItemInfo and SetCompoundItemInfo and reset to NONE by the rush and rank-up
	/// modes. The buy and compound click handlers branch on it before sending anything.
	/// </summary>
	private LIMIT_TYPE m_CurLimitType;

	/// <summary>
	/// Cast from the shown item's item_type. SetAttributeName and the compound and decompose
	/// handlers use it to choose slot counts, equip targets and whether to show attribute text.
	/// </summary>
	private ITEM_TYPE m_CurItemType = ITEM_TYPE.BODY;

	private AtlasManager m_AtlasManager
	{
		get
		{
			return AtlasManager.Instance;
		}
	}

	/// <summary>
	/// The four data properties below and m_ShopItem are filled by the Set…Info methods. Each call
	/// nulls the properties of the other modes, so the handlers can rely on the current mode's
	/// object.
	/// </summary>
	public DecomposeItemInfo m_CompoundItem
	{
		get;
		private set;
	}

	public RushItemInfo m_NextRushItem
	{
		get;
		private set;
	}

	public RushItemInfo m_RankUpRushItem
	{
		get;
		private set;
	}

	public RushItemInfo m_RushItem
	{
		get;
		private set;
	}

	public ShopItem m_ShopItem
	{
		get;
		private set;
	}

	private void ActiveGemTitle()
	{
		ActivePriceTitle(false, true);
	}

	private void ActiveGoldTitle()
	{
		ActivePriceTitle(true, false);
	}

	/// <summary>
	/// Shows at most one currency title in practice. The gem and gold wrappers pass opposite flags,
	/// and HidePriceTitle passes false for both.
	/// </summary>
	private void ActivePriceTitle(bool gold, bool gem)
	{
		this.m_PriceGemObj.SetActive(gem);
		this.m_PriceGoldObj.SetActive(gold);
	}

	private void DisableBuyBtn()
	{
		this.m_btnBuyEnabled.gameObject.SetActive(false);
		this.m_btnBuyDisabled.gameObject.SetActive(true);
	}

	private void DisableCompoundBtn()
	{
		this.m_btnCompoundEnabled.gameObject.SetActive(false);
		this.m_btnCompoundDisabled.gameObject.SetActive(true);
	}

	private void DisableDecomposeBtn()
	{
		this.m_btnDecomposeEnabled.gameObject.SetActive(false);
		this.m_btnDecomposeDisabled.gameObject.SetActive(true);
	}

	private void EnableBuyBtn()
	{
		this.m_btnBuyEnabled.gameObject.SetActive(true);
		this.m_btnBuyDisabled.gameObject.SetActive(false);
	}

	private void EnableCompoundBtn()
	{
		this.m_btnCompoundEnabled.gameObject.SetActive(true);
		this.m_btnCompoundDisabled.gameObject.SetActive(false);
	}

	private void EnableDecomposeBtn()
	{
		this.m_btnDecomposeEnabled.gameObject.SetActive(true);
		this.m_btnDecomposeDisabled.gameObject.SetActive(false);
	}

	private void HidePriceTitle()
	{
		ActivePriceTitle(false, false);
	}

	/// <summary>
	/// Reads the selection mask that SetSelected toggles, so it reports the last value passed to
	/// SetSelected.
	/// </summary>
	public bool IsSelected()
	{
		return this.m_SelectMask.gameObject.activeSelf;
	}

	/// <summary>
	/// Handles the buy button in shop mode. A GOLD shortage offers a prompt that opens the money
	/// purchase UI. A SILVER shortage offers the diamond purchase UI. Any other limit type goes on
	/// to try the purchase.
	/// </summary>
	private void OnActiveBuyBtnClick(GameObject obj)
	{
		LIMIT_TYPE cur_LIMIT_TYPE = this.m_CurLimitType;
		if (cur_LIMIT_TYPE == LIMIT_TYPE.GOLD)
		{
			Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")), POPUP_MSG_TYPE.YESORNO, 0f, new MessageCallBack(() =>
			{
				Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY);
			}), null);
			return;
		}
		// Reached for any limit type other than GOLD and SILVER. The button is greyed out first,
		// so a second click cannot send a second request before the row is refreshed.
		if (cur_LIMIT_TYPE != LIMIT_TYPE.SILVER)
		{
			this.DisableBuyBtn();
			// A null or limited shop item leaves the button disabled without sending a request.
			if (this.m_ShopItem != null && !this.m_ShopItem.isLimited)
			{
				// Passes whether priceType equals 3 to SetGoldMoveTargetObj, along with the
				// clicked object.
				bool flag = this.m_ShopItem.priceType == 3;
				UserLevelManager.Instance.SetGoldMoveTargetObj(obj, flag);
				KartPacketRequest.RushLucciItemBuyRequest(this.m_ShopItem.productId);
			}
			return;
		}
		// Only LIMIT_TYPE.SILVER falls through to here.
		Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_SILVER")), POPUP_MSG_TYPE.YESORNO, 0f, new MessageCallBack(() =>
		{
			Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.DIAMOND);
		}), null);
	}

	/// <summary>
	/// Handles the compound button. Shortages of gold, parts or cards show a message and stop.
	/// Otherwise the method checks for free storage slots and then asks for confirmation before
	/// sending a CompoundPacket for the product id.
	/// </summary>
	private void OnActiveCompoundBtnClick(GameObject obj)
	{
		if (this.m_CurLimitType == LIMIT_TYPE.GOLD)
		{
			Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")), POPUP_MSG_TYPE.YESORNO, 0f, new MessageCallBack(() =>
			{
				Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY);
			}), null);
			return;
		}
		if (this.m_CurLimitType == LIMIT_TYPE.PART)
		{
			Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LACK_PARTCHIPS"), POPUP_MSG_TYPE.OK, 0f, null, null);
		}
		else if (this.m_CurLimitType == LIMIT_TYPE.CARD)
		{
			Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LACK_CARDCHIPS"), POPUP_MSG_TYPE.OK, 0f, null, null);
		}
		else
		{
			// Only KartChips and CharChips set a slot limit. For any other item type, num stays 0
			// and item_type stays NONE, so any non-negative count trips the full-package event.
			int num = 0;
			ITEM_COMMON_TYPE item_type = ITEM_COMMON_TYPE.NONE;
			if (this.m_CurItemType == ITEM_TYPE.KartChips)
			{
				num = KartOptions.Instance.KartSlotCount;
				item_type = ITEM_COMMON_TYPE.KARTPART;
			}
			else if (this.m_CurItemType == ITEM_TYPE.CharChips)
			{
				num = KartOptions.Instance.CharSlotCount;
				item_type = ITEM_COMMON_TYPE.CHARACTER;
			}
			// Raises the full-package event instead of compounding once the owned count of that
			// category reaches the slot count.
			if (GarageManager.Instance.GetItemCountOfType(item_type) >= num)
			{
				Core.EventSystem.RaiseOnPackageFull();
			}
			else
			{
				Item itemById = ItemManager.Instance.GetItemById(this.m_CompoundItem.iProductId);
				// num2 caps the collected count at the maximum, and num3 is how many are still
				// missing. For example, iCount 7 and iMaxNum 10 give num2 7 and num3 3, which
				// produces the "lack" text with 3. iCount 12 gives num2 10 and num3 0, which
				// produces the "enough" text with 10.
				int num2 = (this.m_CompoundItem.iCount <= this.m_CompoundItem.iMaxNum) ? this.m_CompoundItem.iCount : this.m_CompoundItem.iMaxNum;
				int num3 = this.m_CompoundItem.iMaxNum - num2;
				string text = string.Empty;
				if (itemById.item_type == 1)
				{
					if (num3 == 0)
					{
						text = string.Format(AssetSysTextManager.Inst.GetText("ENOUGH_PARTS_CONFIRM_MSG"), num2);
					}
					else
					{
						text = string.Format(AssetSysTextManager.Inst.GetText("LACK_PARTS_CONFIRM_MSG"), num3);
					}
				}
				else
				{
					// A product whose item_type is 1 uses the parts texts, and 3 to 5 use the
					// cards texts. Any other type returns here with no prompt and no request.
					if (itemById.item_type < 3 || itemById.item_type > 5)
					{
						return;
					}
					if (num3 == 0)
					{
						text = string.Format(AssetSysTextManager.Inst.GetText("ENOUGH_CARDS_CONFIRM_MSG"), num2);
					}
					else
					{
						text = string.Format(AssetSysTextManager.Inst.GetText("LACK_CARDS_CONFIRM_MSG"), num3);
					}
				}
				// The packet is sent only from the Yes callback, and the compound button is
				// disabled at that point. SetCompoundItemSelected(true) re-enables it.
				Core.EventSystem.RaiseMessageBox(text, POPUP_MSG_TYPE.YESORNO, 0f, new MessageCallBack(() =>
				{
					this.DisableCompoundBtn();
					CompoundPacket Data = new CompoundPacket(this.m_CompoundItem.iProductId);
					RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, Data, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
				}), null);
			}
		}
	}

	/// <summary>
	/// Handles the decompose button in rush mode. It refuses to decompose the last remaining kart
	/// body or the last character. It then asks for confirmation only when the item's rank is 3 or
	/// more, and otherwise sends at once.
	/// </summary>
	private void OnActiveDecomposeBtnClick(GameObject obj)
	{
		if (this.m_CurItemType == ITEM_TYPE.BODY)
		{
			if (GarageManager.Instance.GetKartRushItemList().Count <= 1)
			{
				Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("LAST_ITEM_CANNOT_DECOMPOSE"), AssetSysTextManager.Inst.GetText("KARTBODY")), POPUP_MSG_TYPE.OK, 0f, null, null);
				return;
			}
		}
		else if (this.m_CurItemType == ITEM_TYPE.BOY || this.m_CurItemType == ITEM_TYPE.GIRL || this.m_CurItemType == ITEM_TYPE.OTHER)
		{
			if (GarageManager.Instance.GetRoleRushItemList().Count <= 1)
			{
				Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("LAST_ITEM_CANNOT_DECOMPOSE"), AssetSysTextManager.Inst.GetText("CHARACTER")), POPUP_MSG_TYPE.OK, 0f, null, null);
				return;
			}
		}
		// Looks up the item definition of m_RushItem, so this handler expects rush mode to be
		// active.
		if (ItemManager.Instance.GetItemById(this.m_RushItem.iItemId).m_Rank >= 3)
		{
			Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("RARITY_ITEM_DECOMPOSE_CONFIRM"), POPUP_MSG_TYPE.YESORNO, 0f, new MessageCallBack(() =>
			{
				this.SendDecomposeInfo();
			}), null);
		}
		else
		{
			this.SendDecomposeInfo();
		}
	}

	private void OnActiveDetailBtnClick(GameObject obj)
	{
	}

	/// <summary>
	/// Sends nothing while m_NextRushItem is null. Otherwise the packet carries the decomposed
	/// item's unique id plus the kart body and character to keep equipped. The next item replaces
	/// whichever of the two matches the current item type, and the other keeps its current value
	/// from KartOptions.
	/// </summary>
	private void SendDecomposeInfo()
	{
		if (this.m_NextRushItem != null)
		{
			long iUniqueId = this.m_RushItem.iUniqueId;
			// Defaults to the currently equipped character and kart body, and one of them is
			// overwritten below.
			long num = KartOptions.Instance.Character;
			long num2 = KartOptions.Instance.KartBody;
			if (this.m_CurItemType == ITEM_TYPE.BODY)
			{
				num2 = this.m_NextRushItem.iUniqueId;
			}
			else
			{
				if (this.m_CurItemType != ITEM_TYPE.BOY && this.m_CurItemType != ITEM_TYPE.GIRL && this.m_CurItemType != ITEM_TYPE.OTHER)
				{
					return;
				}
				num = this.m_NextRushItem.iUniqueId;
			}
			// Disabled only once a packet is actually about to be sent. The early return for other
			// item types leaves the button enabled.
			this.DisableDecomposeBtn();
			DecomposePacket Data = new DecomposePacket(iUniqueId, num, num2);
			RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, Data, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
		}
	}

	/// <summary>
	/// Shows attribute text only for BODY and KartChips item types. Every other item type, and any
	/// unlisted attribute value, clears the label.
	/// </summary>
	private void SetAttributeName(ATTRIBUTE_TYPE attr_desc)
	{
		if (this.m_CurItemType == ITEM_TYPE.BODY || this.m_CurItemType == ITEM_TYPE.KartChips)
		{
			switch (attr_desc)
			{
			case ATTRIBUTE_TYPE.SPEED_ATTRIBUTE:
				this.m_ItemAttribute.text = AssetSysTextManager.Inst.GetText("SPEED_ATTRIBUTE");
				return;
			case ATTRIBUTE_TYPE.ATTACK_ATTRIBUTE:
				this.m_ItemAttribute.text = AssetSysTextManager.Inst.GetText("ATTACK_ATTRIBUTE");
				return;
			case ATTRIBUTE_TYPE.DEFENCE_ATTRIBUTE:
				this.m_ItemAttribute.text = AssetSysTextManager.Inst.GetText("DEFENCE_ATTRIBUTE");
				return;
			case ATTRIBUTE_TYPE.BALANCE_ATTRIBUTE:
				this.m_ItemAttribute.text = AssetSysTextManager.Inst.GetText("BALANCE_ATTRIBUTE");
				return;
			default:
				this.m_ItemAttribute.text = string.Empty;
				return;
			}
		}
		else
		{
			this.m_ItemAttribute.text = string.Empty;
		}
	}

	private void SetCompoundItemActive()
	{
		this.m_btnCompoundObj.SetActive(true);
		this.m_ChipIconObj.SetActive(true);
		this.m_LevelUpObj.SetActive(false);
		this.m_btnBuyObj.SetActive(false);
		this.m_EquipObj.SetActive(false);
		this.m_NewObj.SetActive(false);
		this.m_btnDecomposeObj.SetActive(false);
		this.m_btnDetailObj.SetActive(false);
	}

	/// <summary>
	/// Sets up compound mode. Name, rank, item type and compound cost come from the item of
	/// info.iItemId, while the icon and skill slots come from the product item of info.iProductId.
	/// </summary>
	public void SetCompoundItemInfo(DecomposeItemInfo info, bool bSelected)
	{
		this.m_ShopItem = null;
		this.m_RushItem = null;
		this.m_NextRushItem = null;
		this.m_CompoundItem = info;
		this.m_RankUpRushItem = null;
		Item itemById = ItemManager.Instance.GetItemById(info.iItemId);
		Item itemById2 = ItemManager.Instance.GetItemById(this.m_CompoundItem.iProductId);
		this.m_AtlasManager.SetSprite(ref this.m_ItemIcon, itemById2.idx);
		this.m_ItemName.text = itemById.item_name;
		this.SetRank((KART_RANK)itemById.m_Rank);
		this.m_CurItemType = (ITEM_TYPE)itemById.item_type;
		this.SetCompoundItemActive();
		this.SetCompoundItemSelected(bSelected);
		// item_type 18 shows the part icon and labels the button COMPOUND_KART, and 20 shows the
		// card icon with SUMMON_CHAR. Other types leave both icons and the label as they were.
		if (itemById.item_type == 18)
		{
			this.m_PartIconObj.SetActive(true);
			this.m_CardIconObj.SetActive(false);
			((Component)this.m_btnCompoundObj.transform.FindChild("Label")).GetComponent<UILabel>().text = AssetSysTextManager.Inst.GetText("COMPOUND_KART");
		}
		else if (itemById.item_type == 20)
		{
			this.m_PartIconObj.SetActive(false);
			this.m_CardIconObj.SetActive(true);
			((Component)this.m_btnCompoundObj.transform.FindChild("Label")).GetComponent<UILabel>().text = AssetSysTextManager.Inst.GetText("SUMMON_CHAR");
		}
		this.m_ItemPrice.gameObject.SetActive(true);
		this.ActiveGoldTitle();
		int num = 0;
		bool flag = false;
		// Only a product of item_type 1 counts the player's common parts (KartOptions.PartsCommon)
		// toward the requirement, and it marks a shortage as PART rather than CARD.
		if (itemById2.item_type == 1)
		{
			num = KartOptions.Instance.PartsCommon;
			flag = true;
		}
		// True while the requirement is still unmet after adding common parts. For example,
		// iMaxNum 10, iCount 6 and PartsCommon 3 give 10 > 9, so this is true.
		bool flag2 = this.m_CompoundItem.iMaxNum > this.m_CompoundItem.iCount + num;
		int goldOfCompound = ShopItemManager.Instance.GetGoldOfCompound((KART_RANK)itemById.m_Rank);
		// Lack of gold is checked first and wins over a part or card shortage. Only this case
		// colours the price red.
		if (KartOptions.Instance.Lucci < goldOfCompound)
		{
			this.m_CurLimitType = LIMIT_TYPE.GOLD;
			this.m_ItemPrice.color = Color.red;
		}
		else if (flag2)
		{
			if (flag)
			{
				this.m_CurLimitType = LIMIT_TYPE.PART;
			}
			else
			{
				this.m_CurLimitType = LIMIT_TYPE.CARD;
			}
			this.m_ItemPrice.color = this.m_DefaultColor;
		}
		else
		{
			this.m_CurLimitType = LIMIT_TYPE.NONE;
			this.m_ItemPrice.color = this.m_DefaultColor;
		}
		this.m_ItemPrice.text = goldOfCompound.ToString();
		this.m_ItemHasObj.SetActive(false);
		this.m_ItemHasCount.gameObject.SetActive(true);
		// Shown as collected/required, for example "6/10". Unlike num2 in the click handler, this
		// count is not capped.
		this.m_ItemHasCount.text = this.m_CompoundItem.iCount.ToString() + "/" + this.m_CompoundItem.iMaxNum.ToString();
		this.m_ItemLevel.gameObject.SetActive(false);
		this.SetAttributeName((ATTRIBUTE_TYPE)itemById.attri_desc);
		// Passes the product's idx as the item id, so the skill slots show a rank-based count of
		// placeholder icons.
		this.SetSkill(null, true, itemById2.idx);
	}

	/// <summary>
	/// The compound button is visible only on the selected row. Selecting re-enables it after a
	/// previous confirmed compound disabled it.
	/// </summary>
	public void SetCompoundItemSelected(bool selected)
	{
		this.SetSelected(selected);
		this.m_btnCompoundObj.SetActive(selected);
		if (selected)
		{
			this.EnableCompoundBtn();
		}
	}

	public void SetItemInfo(Item item)
	{
		this.m_AtlasManager.SetSprite(ref this.m_ItemIcon, item.idx);
		this.m_ItemName.text = item.item_name;
		this.SetRank((KART_RANK)item.m_Rank);
		this.m_CurItemType = (ITEM_TYPE)item.item_type;
	}

	/// <summary>
	/// Lights exactly one of the four rank sprites, or none for NONE. A rank value not listed here
	/// leaves the sprites as they were.
	/// </summary>
	private void SetRank(KART_RANK rank)
	{
		switch (rank)
		{
		case KART_RANK.NONE:
			this.SetRank(false, false, false, false);
			break;
		case KART_RANK.C:
			this.SetRank(false, false, false, true);
			break;
		case KART_RANK.B:
			this.SetRank(false, false, true, false);
			break;
		case KART_RANK.A:
			this.SetRank(false, true, false, false);
			break;
		case KART_RANK.S:
			this.SetRank(true, false, false, false);
			break;
		}
	}

	private void SetRank(bool s, bool a, bool b, bool c)
	{
		this.m_SpriteRankS.gameObject.SetActive(s);
		this.m_SpriteRankA.gameObject.SetActive(a);
		this.m_SpriteRankB.gameObject.SetActive(b);
		this.m_SpriteRankC.gameObject.SetActive(c);
	}

	private void SetRankUpItemActive()
	{
		this.m_EquipObj.SetActive(false);
		this.m_NewObj.SetActive(false);
		this.m_btnDecomposeObj.SetActive(false);
		this.m_btnDetailObj.SetActive(false);
		this.m_btnBuyObj.SetActive(false);
		this.m_btnCompoundObj.SetActive(false);
		this.m_ChipIconObj.SetActive(false);
		this.m_LevelUpObj.SetActive(false);
	}

	/// <summary>
	/// Sets up rank-up mode. The call hides every button, price and owned count, and shows only the
	/// level and the item's own skills.
	/// </summary>
	public void SetRankUpRushItemInfo(RushItemInfo info, bool bSelected)
	{
		this.m_RankUpRushItem = info;
		this.m_RushItem = null;
		this.m_ShopItem = null;
		this.m_CompoundItem = null;
		this.m_NextRushItem = null;
		Item itemById = ItemManager.Instance.GetItemById(info.iItemId);
		this.SetItemInfo(itemById);
		this.SetRankUpItemActive();
		this.SetSelected(bSelected);
		this.HidePriceTitle();
		this.m_ItemPrice.gameObject.SetActive(false);
		this.m_CurLimitType = LIMIT_TYPE.NONE;
		this.m_ItemHasObj.gameObject.SetActive(false);
		this.m_ItemHasCount.gameObject.SetActive(false);
		// Shows "LV.MAX" when the level equals ItemManager's maximum for this item id. Otherwise
		// it shows the LEVELPRE text followed by the level number.
		if (info.iItemLvl == ItemManager.Instance.MaxLevelOfItem(info.iItemId))
		{
			this.m_ItemLevel.gameObject.SetActive(true);
			this.m_ItemLevel.text = "LV.MAX";
		}
		else
		{
			this.m_ItemLevel.gameObject.SetActive(true);
			this.m_ItemLevel.text = AssetSysTextManager.Inst.GetText("LEVELPRE") + info.iItemLvl;
		}
		this.SetAttributeName((ATTRIBUTE_TYPE)itemById.attri_desc);
		this.SetSkill(info, true, -1);
	}

	private void SetRushItemActive()
	{
		this.m_EquipObj.SetActive(false);
		this.m_NewObj.SetActive(false);
		this.m_btnDecomposeObj.SetActive(true);
		this.m_btnDetailObj.SetActive(false);
		this.m_LevelUpObj.SetActive(false);
		this.m_btnBuyObj.SetActive(false);
		this.m_btnCompoundObj.SetActive(false);
		this.m_ChipIconObj.SetActive(false);
	}

	/// <summary>
	/// Sets up rush mode for an owned item. nextInfo is the item that SendDecomposeInfo equips in
	/// place of this one.
	/// </summary>
	public void SetRushItemInfo(RushItemInfo info, RushItemInfo nextInfo, bool bSelected)
	{
		this.m_RushItem = info;
		this.m_ShopItem = null;
		this.m_CompoundItem = null;
		// When the row is not selected, m_NextRushItem is not touched and keeps its previous
		// value.
		if (bSelected)
		{
			this.m_NextRushItem = nextInfo;
		}
		this.m_RankUpRushItem = null;
		Item itemById = ItemManager.Instance.GetItemById(info.iItemId);
		this.SetItemInfo(itemById);
		this.SetRushItemActive();
		this.SetRushItemSelected(bSelected);
		this.HidePriceTitle();
		this.m_ItemPrice.gameObject.SetActive(false);
		this.m_CurLimitType = LIMIT_TYPE.NONE;
		this.m_ItemHasObj.gameObject.SetActive(false);
		this.m_ItemHasCount.gameObject.SetActive(false);
		// Item types 3 to 5 show no level label at all.
		if (itemById.item_type == 3 || itemById.item_type == 4 || itemById.item_type == 5)
		{
			this.m_ItemLevel.gameObject.SetActive(false);
		}
		else if (info.iItemLvl == ItemManager.Instance.MaxLevelOfItem(info.iItemId))
		{
			this.m_ItemLevel.gameObject.SetActive(true);
			this.m_ItemLevel.text = "LV.MAX";
		}
		else
		{
			this.m_ItemLevel.gameObject.SetActive(true);
			this.m_ItemLevel.text = AssetSysTextManager.Inst.GetText("LEVELPRE") + info.iItemLvl;
		}
		this.SetAttributeName((ATTRIBUTE_TYPE)itemById.attri_desc);
		this.SetSkill(info, true, -1);
		// Marks the row as equipped when its unique id matches the kart body or character
		// currently stored in KartOptions.
		if (info.iUniqueId == KartOptions.Instance.KartBody || info.iUniqueId == KartOptions.Instance.Character)
		{
			this.m_EquipObj.SetActive(true);
		}
		if (info.bNew)
		{
			this.m_NewObj.SetActive(true);
		}
		// The level-up marker shows unless the level has reached the definition's max_level.
		this.m_LevelUpObj.SetActive(true);
		if (info.iItemLvl >= itemById.max_level)
		{
			this.m_LevelUpObj.SetActive(false);
		}
	}

	/// <summary>
	/// Only the selected row shows the decompose button, and the detail button is always hidden.
	/// Selecting re-enables decompose after a previous send disabled it.
	/// </summary>
	public void SetRushItemSelected(bool selected)
	{
		this.SetSelected(selected);
		this.m_btnDecomposeObj.SetActive(selected);
		this.m_btnDetailObj.SetActive(false);
		if (selected)
		{
			this.EnableDecomposeBtn();
		}
	}

	/// <summary>
	/// A selected row uses a white background, and an unselected row uses the inspector's
	/// m_ColorNormal.
	/// </summary>
	public void SetSelected(bool selected)
	{
		this.m_SelectMask.gameObject.SetActive(selected);
		if (selected)
		{
			this.m_ItemBg.color = Color.white;
		}
		else
		{
			this.m_ItemBg.color = this.m_ColorNormal;
		}
	}

	private void SetShopItemActive()
	{
		this.m_btnBuyObj.SetActive(true);
		this.m_EquipObj.SetActive(false);
		this.m_NewObj.SetActive(false);
		this.m_btnDecomposeObj.SetActive(false);
		this.m_btnCompoundObj.SetActive(false);
		this.m_btnDetailObj.SetActive(false);
		this.m_ChipIconObj.SetActive(false);
		this.m_LevelUpObj.SetActive(false);
	}

	/// <summary>
	/// Sets up shop mode. The price, its currency title, the owned count and rank-based skill slots
	/// come from the shop item and its item definition.
	/// </summary>
	public void SetShopItemInfo(ShopItem shopItem, bool bselected)
	{
		this.m_ShopItem = shopItem;
		this.m_RushItem = null;
		this.m_NextRushItem = null;
		this.m_CompoundItem = null;
		this.m_RankUpRushItem = null;
		Item itemById = ItemManager.Instance.GetItemById(shopItem.itemId);
		this.SetItemInfo(itemById);
		this.SetShopItemActive();
		this.SetShopItemSelected(bselected);
		this.m_ItemPrice.gameObject.SetActive(true);
		// ShopItemManager decides the limit. Only GOLD and SILVER colour the price red, while the
		// buy handler also reacts to them with purchase prompts.
		this.m_CurLimitType = ShopItemManager.Instance.isCanBuy(shopItem);
		this.m_ItemPrice.color = this.m_DefaultColor;
		if (this.m_CurLimitType == LIMIT_TYPE.GOLD || this.m_CurLimitType == LIMIT_TYPE.SILVER)
		{
			this.m_ItemPrice.color = Color.red;
		}
		this.m_ItemPrice.text = shopItem.price.ToString();
		// A SILVER price shows the gem title and a GOLD price shows the gold title. Any other
		// price type hides both.
		PRICE_TYPE priceType = (PRICE_TYPE)shopItem.priceType;
		if (priceType != PRICE_TYPE.SILVER)
		{
			if (priceType != PRICE_TYPE.GOLD)
			{
				this.HidePriceTitle();
			}
			else
			{
				this.ActiveGoldTitle();
			}
		}
		else
		{
			this.ActiveGemTitle();
		}
		this.m_ItemHasObj.SetActive(true);
		this.m_ItemHasCount.gameObject.SetActive(true);
		// Looks up the owned count by the item's idx.
		this.m_ItemHasCount.text = GarageManager.Instance.HasItemCount(itemById.idx).ToString();
		this.m_ItemLevel.gameObject.SetActive(false);
		this.SetAttributeName((ATTRIBUTE_TYPE)itemById.attri_desc);
		this.SetSkill(null, true, shopItem.itemId);
	}

	public void SetShopItemSelected(bool selected)
	{
		this.SetSelected(selected);
		this.m_btnBuyObj.SetActive(selected);
		if (selected)
		{
			this.EnableBuyBtn();
		}
	}

	/// <summary>
	/// Sets up the three skill slots, so m_ItemSkills needs at least three entries. When show is
	/// false, all three are hidden. When info is null and itemId is -1, they stay as the first
	/// three lines set them.
	/// </summary>
	private void SetSkill(RushItemInfo info, bool show, int itemId)
	{
		this.m_ItemSkills[0].gameObject.SetActive(show);
		this.m_ItemSkills[1].gameObject.SetActive(show);
		this.m_ItemSkills[2].gameObject.SetActive(show);
		// Requires either a rush item with concrete skills or an item id whose rank decides the
		// slot count.
		if (info != null || itemId != -1)
		{
			if (show)
			{
				// With an item id, all slots are hidden first and then filled with the "skill0"
				// sprite by rank. An unknown id leaves all three hidden.
				if (itemId != -1)
				{
					this.m_ItemSkills[0].gameObject.SetActive(false);
					this.m_ItemSkills[1].gameObject.SetActive(false);
					this.m_ItemSkills[2].gameObject.SetActive(false);
					Item itemById = ItemManager.Instance.GetItemById(itemId);
					if (itemById != null)
					{
						// Rank 2 shows one slot, 3 shows two, and 4 shows three. Any other rank
						// shows none.
						switch (itemById.m_Rank)
						{
						case 2:
							this.m_ItemSkills[0].gameObject.SetActive(true);
							((Component)this.m_ItemSkills[0].transform).GetComponent<UISprite>().spriteName = "skill0";
							break;
						case 3:
							this.m_ItemSkills[0].gameObject.SetActive(true);
							this.m_ItemSkills[1].gameObject.SetActive(true);
							((Component)this.m_ItemSkills[0].transform).GetComponent<UISprite>().spriteName = "skill0";
							((Component)this.m_ItemSkills[1].transform).GetComponent<UISprite>().spriteName = "skill0";
							break;
						case 4:
							this.m_ItemSkills[0].gameObject.SetActive(true);
							this.m_ItemSkills[1].gameObject.SetActive(true);
							this.m_ItemSkills[2].gameObject.SetActive(true);
							((Component)this.m_ItemSkills[0].transform).GetComponent<UISprite>().spriteName = "skill0";
							((Component)this.m_ItemSkills[1].transform).GetComponent<UISprite>().spriteName = "skill0";
							((Component)this.m_ItemSkills[2].transform).GetComponent<UISprite>().spriteName = "skill0";
							break;
						}
					}
				}
				else
				{
					// Each of the item's three skill ids fills its own slot with that skill's
					// icon. A slot is hidden when SkillManager returns no skill for its id.
					Skill skill = SkillManager.Instance.GetSkill(info.iSkill1);
					if (skill != null)
					{
						((Component)this.m_ItemSkills[0].transform).GetComponent<UISprite>().spriteName = skill.icon_name;
					}
					else
					{
						this.m_ItemSkills[0].gameObject.SetActive(false);
					}
					Skill skill2 = SkillManager.Instance.GetSkill(info.iSkill2);
					if (skill2 != null)
					{
						((Component)this.m_ItemSkills[1].transform).GetComponent<UISprite>().spriteName = skill2.icon_name;
					}
					else
					{
						this.m_ItemSkills[1].gameObject.SetActive(false);
					}
					Skill skill3 = SkillManager.Instance.GetSkill(info.iSkill3);
					if (skill3 != null)
					{
						((Component)this.m_ItemSkills[2].transform).GetComponent<UISprite>().spriteName = skill3.icon_name;
					}
					else
					{
						this.m_ItemSkills[2].gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
