/*
 * Drives a panel that raises a source kart one rank by spending a second kart of the same rank,
 * plus Lucci and rank gems. Selection events fill a shared RankUpInfo with the source car's gold
 * price, gem cost and success rate from ItemRankUpConfig. Every change then goes through
 * RefreshPanel, which redraws labels, sprites and add buttons and raises a map refresh. RankUpItem
 * sends the server request only after it checks the materials, Lucci, gems and carried cars, in
 * that order. Handlers are attached in OnEnable and detached in OnDisable, so the panel reacts to
 * events only while it is active.
 */
using Core;
using UISystem;
using UnityEngine;
using _Kart;

public class RankUpPanel : MonoBehaviour
{
	/// <summary>
	/// Mutable selection state. RefreshPanel keeps the instance it is given, so later handlers edit
	/// that same object in place. An id of 0 means the slot is empty.
	/// </summary>
	public class RankUpInfo
	{
		/// <summary>
		/// Lucci snapshot compared with rankUpPrice to colour the price label; within this class it
		/// is reread only after a rank-up result.
		/// </summary>
		public int myGold;

		public int needGem;

		public int rankUpPrice;

		public long srcCarId;

		public KART_RANK srcCarRank;

		public long subCarId;

		public KART_RANK subCarRank;

		public float succeed;

		/// <summary>
		/// Holds an item id rather than a garage uid like srcCarId and subCarId, and is passed
		/// straight to the sprite lookup.
		/// </summary>
		public int targetCarId;

		public KART_RANK targetCarRank;
	}

	[SerializeField]
	private UILabel m_LabelPrice;

	[SerializeField]
	private UILabel m_LabelMyRankUpGem;

	[SerializeField]
	private UILabel m_LabelRankUpGem;

	[SerializeField]
	private UILabel m_LabelSucceed;

	[SerializeField]
	private UILabel m_LabelMianTitle;

	[SerializeField]
	private UILabel m_LabelSubTitle;

	[SerializeField]
	private UISprite m_SpriteTargetRealCar;

	[SerializeField]
	private UISprite m_SpriteTargetFakeCar;

	[SerializeField]
	private UISprite m_SpriteSrcCar;

	[SerializeField]
	private UISprite m_SpriteSrcRank;

	[SerializeField]
	private UISprite m_SpriteSubCar;

	[SerializeField]
	private UISprite m_SpriteSubRank;

	[SerializeField]
	private UISprite m_SpriteMainRank;

	[SerializeField]
	private UISprite m_SpriteTargetRank;

	[SerializeField]
	private UISprite m_SpriteRankS;

	[SerializeField]
	private UISprite m_SpriteRankA;

	[SerializeField]
	private UISprite m_SpriteRankB;

	[SerializeField]
	private UISprite m_SpriteRankC;

	[SerializeField]
	private GameObject m_BtnAddSub;

	[SerializeField]
	private GameObject m_BtnAddSrc;

	/// <summary>
	/// Tint for empty slots and for a gem count below the requirement.
	/// </summary>
	[SerializeField]
	private Color m_GreyColor;

	/// <summary>
	/// Stays null until RefreshPanel assigns it, and every handler dereferences it, so RefreshPanel
	/// must run before any selection or button handler.
	/// </summary>
	private RankUpInfo m_RankUpInfo;

	private void AddRankupGem()
	{
		EventSystem.RaiseShowBuyRankGemPanel();
	}

	/// <summary>
	/// Reads the gem cost again from ItemRankUpConfig for the source car's type and current rank
	/// instead of using needGem; a balance equal to the cost passes.
	/// </summary>
	private bool CheckGem()
	{
		int itemIdByUid = GarageManager.Instance.GetItemIdByUid(m_RankUpInfo.srcCarId);
		Item itemById = ItemManager.Instance.GetItemById(itemIdByUid);
		if (KartOptions.Instance.RankGem < ItemRankUpConfig.Inst.GetGem(itemById.item_type, itemById.m_Rank))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Lucci is truncated to int before the comparison, so a balance of 99.9 against a price of 100
	/// fails.
	/// </summary>
	private bool CheckPrice()
	{
		int itemIdByUid = GarageManager.Instance.GetItemIdByUid(m_RankUpInfo.srcCarId);
		Item itemById = ItemManager.Instance.GetItemById(itemIdByUid);
		if ((int)KartOptions.Instance.Lucci < ItemRankUpConfig.Inst.GetGold(itemById.item_type, itemById.m_Rank))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Both slots must be filled and their ranks equal. OnSubCarSelected never changes subCarRank,
	/// so the rank test only fails if the info was supplied with different ranks.
	/// </summary>
	private bool CheckStuff()
	{
		if (m_RankUpInfo.subCarId == 0L)
		{
			return false;
		}
		if (m_RankUpInfo.subCarRank != m_RankUpInfo.srcCarRank)
		{
			return false;
		}
		if (m_RankUpInfo.srcCarId == 0L)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Maps C, B, A and S to the sprite name set on the matching template sprite. Any other value
	/// falls back to the S template object's name.
	/// </summary>
	private string GetSpriteNameOfRank(KART_RANK rank)
	{
		return rank == KART_RANK.C ? m_SpriteRankC.spriteName : rank == KART_RANK.B ? m_SpriteRankB.spriteName
			: rank == KART_RANK.A ? m_SpriteRankA.spriteName : rank == KART_RANK.S ? m_SpriteRankS.spriteName : m_SpriteRankS.name;
	}

	private bool NoSrcCar()
	{
		return m_RankUpInfo.srcCarId == 0;
	}

	private void OnDisable()
	{
		UnRegisterEvents();
	}

	private void OnEnable()
	{
		RegisterEvents();
	}

	/// <summary>
	/// Picking a new source always empties the sub slot, because the old material may not match the
	/// new rank. Costs and success rate come from the car's current rank. The target is one rank
	/// value higher, so m_Rank 2 gives target 3.
	/// </summary>
	public void OnSrcCarSelected(long carUid)
	{
		m_RankUpInfo.srcCarId = carUid;
		m_RankUpInfo.subCarId = 0L;
		int itemIdByUid = GarageManager.Instance.GetItemIdByUid(carUid);
		Item itemById = ItemManager.Instance.GetItemById(itemIdByUid);
		m_RankUpInfo.srcCarRank = (KART_RANK)itemById.m_Rank;
		// The sub slot inherits the source rank here, which is what CheckStuff later compares
		// against.
		m_RankUpInfo.subCarRank = (KART_RANK)itemById.m_Rank;
		m_RankUpInfo.rankUpPrice = ItemRankUpConfig.Inst.GetGold(itemById.item_type, itemById.m_Rank);
		m_RankUpInfo.targetCarRank = (KART_RANK)(itemById.m_Rank + 1);
		m_RankUpInfo.succeed = ItemRankUpConfig.Inst.GetSucceed(itemById.item_type, itemById.m_Rank);
		m_RankUpInfo.needGem = ItemRankUpConfig.Inst.GetGem(itemById.item_type, itemById.m_Rank);
		RefreshPanel(m_RankUpInfo);
	}

	public void OnSubCarSelected(long carUid)
	{
		m_RankUpInfo.subCarId = carUid;
		RefreshPanel(m_RankUpInfo);
	}

	/// <summary>
	/// Both selections stay in place; only myGold is reread before the redraw and the failure
	/// animation.
	/// </summary>
	public void RankUpFailed()
	{
		m_RankUpInfo.myGold = (int)KartOptions.Instance.Lucci;
		RefreshPanel(m_RankUpInfo);
		UserLevelManager.Instance.PlayRankUpFailedAni();
	}

	/// <summary>
	/// The first failed check shows its message and stops. The gold and gem prompts open the
	/// matching purchase UI on yes. If either car is carried, the request is sent only after the
	/// player confirms the warning.
	/// </summary>
	private void RankUpItem()
	{
		if (!CheckStuff())
		{
			EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LACK_RANKUP_STUFF"));
		}
		else if (!CheckPrice())
		{
			EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LACK_RANKUP_GOLD"), POPUP_MSG_TYPE.YESORNO, 0f, delegate
			{
				EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY);
			});
		}
		else if (!CheckGem())
		{
			EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LACK_RANKUP_GEM"), POPUP_MSG_TYPE.YESORNO, 0f, delegate
			{
				EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.RANK_GEM);
			});
		}
		else if (GarageManager.Instance.IsCarryItem(m_RankUpInfo.srcCarId) || GarageManager.Instance.IsCarryItem(m_RankUpInfo.subCarId))
		{
			EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("RANKUP_CURCAR_WARNING"), POPUP_MSG_TYPE.YESORNO, 0f, delegate
			{
				KartPacketRequest.RushRankUpItemRequest(m_RankUpInfo.srcCarId, m_RankUpInfo.subCarId);
			});
		}
		else
		{
			KartPacketRequest.RushRankUpItemRequest(m_RankUpInfo.srcCarId, m_RankUpInfo.subCarId);
		}
	}

	/// <summary>
	/// The uid is resolved to an item id before the slots are cleared, because the success message
	/// needs that item's name after the panel is reset.
	/// </summary>
	public void RankUpSucceed(long newId)
	{
		int itemIdByUid = GarageManager.Instance.GetItemIdByUid(newId);
		m_RankUpInfo.targetCarId = itemIdByUid;
		m_RankUpInfo.targetCarId = 0;
		m_RankUpInfo.srcCarId = 0L;
		m_RankUpInfo.subCarId = 0L;
		m_RankUpInfo.myGold = (int)KartOptions.Instance.Lucci;
		RefreshPanel(m_RankUpInfo);
		Item itemById = ItemManager.Instance.GetItemById(itemIdByUid);
		EventSystem.RaiseShowRankUpSucceed(string.Format(AssetSysTextManager.Inst.GetText("RANKUP_SUCCEED_TEXT"), itemById.item_name), newId, itemIdByUid, 2f);
	}

	/// <summary>
	/// The label shows the full balance, but the progress text caps the owned count at the
	/// requirement. With 7 owned and 5 needed it shows 5 of 5 in white; with 3 owned it shows 3 of
	/// 5 in grey.
	/// </summary>
	public void RefreshGem()
	{
		int rankGem = KartOptions.Instance.RankGem;
		int needGem = m_RankUpInfo.needGem;
		m_LabelMyRankUpGem.text = rankGem.ToString();
		if (rankGem > needGem)
		{
			rankGem = needGem;
		}
		m_LabelRankUpGem.text = string.Format(AssetSysTextManager.Inst.GetText("MY_PACKAGE"), rankGem, needGem);
		if (rankGem < needGem)
		{
			m_LabelRankUpGem.color = m_GreyColor;
		}
		else
		{
			m_LabelRankUpGem.color = Color.white;
		}
	}

	/// <summary>
	/// The single redraw path for every handler. It also adopts info as the panel's current state.
	/// </summary>
	public void RefreshPanel(RankUpInfo info)
	{
		m_RankUpInfo = info;
		RefreshPrice(info.myGold, info.rankUpPrice);
		m_LabelSucceed.text = string.Format(AssetSysTextManager.Inst.GetText("PERCENT"), info.succeed.ToString());
		if (info.srcCarId != 0)
		{
			int itemIdByUid = GarageManager.Instance.GetItemIdByUid(info.srcCarId);
			Item itemById = ItemManager.Instance.GetItemById(itemIdByUid);
			m_BtnAddSrc.SetActive(value: false);
			m_SpriteSrcCar.gameObject.SetActive(value: true);
			m_SpriteSrcCar.color = Color.white;
			m_SpriteSrcRank.color = Color.white;
			AtlasManager.Instance.SetSprite(ref m_SpriteSrcCar, itemById.idx);
		}
		else
		{
			m_BtnAddSrc.SetActive(value: true);
			m_SpriteSrcCar.gameObject.SetActive(value: false);
			m_SpriteSrcCar.color = m_GreyColor;
			m_SpriteSrcRank.color = m_GreyColor;
		}
		// A rank value of 0 counts as unset, so the rank sprites keep their previous names until
		// all three ranks are non-zero.
		if (info.srcCarRank != 0 && info.targetCarRank != 0 && info.subCarRank != 0)
		{
			m_SpriteTargetRank.spriteName = GetSpriteNameOfRank(info.targetCarRank);
			m_SpriteMainRank.spriteName = GetSpriteNameOfRank(info.srcCarRank);
			m_SpriteSubRank.spriteName = GetSpriteNameOfRank(info.subCarRank);
		}
		if (info.targetCarId != 0)
		{
			m_SpriteTargetRealCar.gameObject.SetActive(value: true);
			m_SpriteTargetFakeCar.gameObject.SetActive(value: false);
			AtlasManager.Instance.SetSprite(ref m_SpriteTargetRealCar, info.targetCarId);
			m_SpriteTargetRank.color = Color.white;
		}
		else
		{
			m_SpriteTargetRealCar.gameObject.SetActive(value: false);
			m_SpriteTargetFakeCar.gameObject.SetActive(value: true);
			m_SpriteTargetRank.color = m_GreyColor;
		}
		// Stays 0 when the sub slot is empty. The source item id below follows the same rule, so
		// the map refresh receives 0 for each empty slot.
		int itemId = 0;
		if (info.subCarId != 0)
		{
			m_SpriteSubCar.gameObject.SetActive(value: true);
			m_BtnAddSub.SetActive(value: false);
			int itemIdByUid2 = GarageManager.Instance.GetItemIdByUid(info.subCarId);
			AtlasManager.Instance.SetSprite(ref m_SpriteSubCar, itemIdByUid2);
			m_SpriteSubCar.color = Color.white;
			m_SpriteSubRank.color = Color.white;
			itemId = GarageManager.Instance.GetItemIdByUid(info.subCarId);
		}
		else
		{
			m_BtnAddSub.SetActive(value: true);
			m_SpriteSubCar.gameObject.SetActive(value: false);
			m_SpriteSubCar.color = m_GreyColor;
			m_SpriteSubRank.color = m_GreyColor;
		}
		RefreshGem();
		int item = 0;
		if (info.srcCarId != 0)
		{
			item = GarageManager.Instance.GetItemIdByUid(info.srcCarId);
		}
		EventSystem.RaiseRefreshRankupMap(item, (int)info.srcCarRank, itemId);
	}

	public void RefreshPrice(int myGold, int rankUpPrice)
	{
		m_LabelPrice.text = rankUpPrice.ToString();
		// A balance equal to the price counts as affordable: 100 against 100 is white, and 99 is
		// red.
		if (myGold >= rankUpPrice)
		{
			m_LabelPrice.color = Color.white;
		}
		else
		{
			m_LabelPrice.color = Color.red;
		}
	}

	/// <summary>
	/// Must stay symmetric with UnRegisterEvents; otherwise a disabled panel keeps receiving
	/// events, or handlers fire twice after it is re-enabled.
	/// </summary>
	private void RegisterEvents()
	{
		EventSystem.OnSubCarSelected += OnSubCarSelected;
		EventSystem.OnSrcCarSelected += OnSrcCarSelected;
		EventSystem.RefreshRankGem += RefreshGem;
		EventSystem.RankUpSucceed += RankUpSucceed;
		EventSystem.RankUpFailed += RankUpFailed;
	}

	private void SelectSrcCar()
	{
		SelectStuff(isSrc: true);
	}

	/// <summary>
	/// With no source chosen, the source picker opens whatever isSrc is. If the source item lookup
	/// returns null, nothing opens. The sub path shows the current sub car if one is set; otherwise
	/// it opens a picker filtered by the source's rank and item type.
	/// </summary>
	private void SelectStuff(bool isSrc)
	{
		if (m_RankUpInfo.srcCarId == 0L)
		{
			EventSystem.RaiseShowSrcRankStuff(m_RankUpInfo.srcCarId);
			return;
		}
		int itemIdByUid = GarageManager.Instance.GetItemIdByUid(m_RankUpInfo.srcCarId);
		Item itemById = ItemManager.Instance.GetItemById(itemIdByUid);
		if (itemById != null)
		{
			if (isSrc)
			{
				EventSystem.RaiseShowSrcRankStuff(m_RankUpInfo.srcCarId);
			}
			else if (m_RankUpInfo.subCarId != 0L)
			{
				EventSystem.RaiseShowCurSubRankStuff(m_RankUpInfo.subCarId);
			}
			else
			{
				EventSystem.RaiseShowSubRankStuff((KART_RANK)itemById.m_Rank, (ITEM_TYPE)itemById.item_type);
			}
		}
	}

	/// <summary>
	/// Guards the sub slot, because the sub picker needs the source car's rank and type.
	/// </summary>
	private void SelectSubCar()
	{
		if (NoSrcCar())
		{
			EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_SRCCAR"));
		}
		else
		{
			SelectStuff(isSrc: false);
		}
	}

	private void UnRegisterEvents()
	{
		EventSystem.OnSubCarSelected -= OnSubCarSelected;
		EventSystem.OnSrcCarSelected -= OnSrcCarSelected;
		EventSystem.RefreshRankGem -= RefreshGem;
		EventSystem.RankUpSucceed -= RankUpSucceed;
		EventSystem.RankUpFailed -= RankUpFailed;
	}
}
