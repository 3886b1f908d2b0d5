using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the item list screens (garage, shop, rank up): the top tabs (karts, drivers, part
/// chips, card chips), the rank filter, the looping list of item rows whose clicks go to the
/// screen's OnItemClick, and the showroom models of the kart and driver picked.
/// </summary>
public abstract class ItemListUIManager : MonoBehaviour, LoopListListener
{
	public enum TOP_TYPE
	{
		CAR,
		ROLE,
		PART,
		CARD
	}

	[SerializeField]
	protected GameObject m_TopBtnKart;
	[SerializeField]
	protected GameObject m_TopBtnChar;
	[SerializeField]
	protected GameObject m_TopBtnPartChip;
	[SerializeField]
	protected GameObject m_TopBtnCardChip;
	[SerializeField]
	protected GameObject m_RankBtnGroup;
	[SerializeField]
	protected GameObject m_RankBtnS;
	[SerializeField]
	protected GameObject m_RankBtnA;
	[SerializeField]
	protected GameObject m_RankBtnB;
	[SerializeField]
	protected GameObject m_RankBtnC;
	[SerializeField]
	protected LoopListController m_LoopList;
	[SerializeField]
	protected List<GameObject> m_ItemObjLst = new List<GameObject>();

	protected TOP_TYPE m_TopType = TOP_TYPE.CAR;
	protected ITEM_TYPE m_CurItemType = ITEM_TYPE.BODY;
	// The ranks the filter lets through; all of them at first.
	protected List<KART_RANK> m_KartRankCheckList = new List<KART_RANK> { KART_RANK.S, KART_RANK.A, KART_RANK.B, KART_RANK.C };
	protected Item m_CurBody;
	protected Item m_CurRole;

	protected ShopItemManager m_ShopItemMgr
	{
		get { return ShopItemManager.Instance; }
	}

	void Awake()
	{
		Initialize();
	}

	void OnEnable()
	{
		RegisterEvents();
		ShowItemList();
	}

	void OnDisable()
	{
		UnRegisterEvents();
	}

	/// <summary>
	/// The object the item rows send their OnItemClick to.
	/// </summary>
	protected abstract GameObject GetTarget();

	public abstract void OnListRefresh(int index);

	/// <summary>
	/// Wires the tabs, the rank filter and the rows.
	/// </summary>
	protected virtual void Initialize()
	{
		foreach (GameObject tab in new GameObject[] { m_TopBtnKart, m_TopBtnChar, m_TopBtnPartChip, m_TopBtnCardChip })
		{
			UIEventListener.Get(tab).onClick = OnTopBtnClick;
		}
		foreach (GameObject rank in new GameObject[] { m_RankBtnS, m_RankBtnA, m_RankBtnB, m_RankBtnC })
		{
			UIEventListener.Get(rank).onClick = CheckRankObj;
		}
		foreach (GameObject row in m_ItemObjLst)
		{
			UIButtonMessage message = row.GetComponent<UIButtonMessage>() ?? row.AddComponent<UIButtonMessage>();
			message.target = GetTarget();
			message.functionName = "OnItemClick";
		}
	}

	/// <summary>
	/// The screens' own events; the base has none.
	/// </summary>
	protected virtual void RegisterEvents()
	{
	}

	protected virtual void UnRegisterEvents()
	{
	}

	/// <summary>
	/// Shows the tabs and the rank filter.
	/// </summary>
	protected virtual void ShowItemList()
	{
		m_TopBtnKart.SetActive(true);
		m_TopBtnChar.SetActive(true);
		m_TopBtnPartChip.SetActive(true);
		m_TopBtnCardChip.SetActive(true);
		m_RankBtnGroup.SetActive(true);
	}

	protected virtual void OnTopBtnClick(GameObject obj)
	{
		if (obj == m_TopBtnKart)
		{
			m_TopType = TOP_TYPE.CAR;
		}
		else if (obj == m_TopBtnChar)
		{
			m_TopType = TOP_TYPE.ROLE;
		}
		else if (obj == m_TopBtnPartChip)
		{
			m_TopType = TOP_TYPE.PART;
		}
		else if (obj == m_TopBtnCardChip)
		{
			m_TopType = TOP_TYPE.CARD;
		}
	}

	/// <summary>
	/// A rank button lets its rank through the filter, or stops it.
	/// </summary>
	protected virtual void CheckRankObj(GameObject obj)
	{
		KART_RANK rank = obj == m_RankBtnS ? KART_RANK.S : obj == m_RankBtnA ? KART_RANK.A : obj == m_RankBtnB ? KART_RANK.B : KART_RANK.C;
		if (!m_KartRankCheckList.Remove(rank))
		{
			m_KartRankCheckList.Add(rank);
		}
	}

	/// <summary>
	/// The list has count entries from now on; listener is told when it scrolls.
	/// </summary>
	protected void SetLoopListParams(int count, LoopListListener listener)
	{
		m_LoopList.SetListener(listener);
		m_LoopList.SetInfoCount(count);
	}

	/// <summary>
	/// Puts the rows back under the list and the list back at its top.
	/// </summary>
	protected void ResetItemsParent()
	{
		foreach (GameObject row in m_ItemObjLst)
		{
			row.transform.parent = m_LoopList.transform;
		}
		m_LoopList.RestPosition();
	}

	/// <summary>
	/// Shows an item in the showroom: a kart as the body, a driver as the driver.
	/// </summary>
	protected void SetCurModel(Item item)
	{
		if (item == null)
		{
			return;
		}
		if (ItemManager.Instance.IsCharacter(item.idx))
		{
			m_CurRole = item;
			ShopModelManager.Instance.SetRoleModel(item.model);
		}
		else
		{
			m_CurBody = item;
			ShopModelManager.Instance.SetBodyModel(item.model);
		}
	}

	/// <summary>
	/// Shows a kart and a driver together, the kart first when kartFirst.
	/// </summary>
	protected void SetCurBodyRoleModel(Item body, Item role, bool kartFirst)
	{
		SetCurModel(kartFirst ? role : body);
		SetCurModel(kartFirst ? body : role);
	}

	/// <summary>
	/// Back to the player's own kart and driver.
	/// </summary>
	protected void RefreshModel()
	{
		ShopModelManager.Instance.ShowPlayer();
		m_CurBody = ItemManager.Instance.GetItemById(KartOptions.Instance.KartBodyItemId);
		m_CurRole = ItemManager.Instance.GetItemById(KartOptions.Instance.CharacterItemId);
	}
}
