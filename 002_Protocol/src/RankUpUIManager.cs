/*
 * Lists the garage karts that can serve as rank-up material for a source kart, on top of
 * ItemListUIManager's looping list. Each refresh reloads the kart list from GarageManager, filters
 * it in RebuildRankUpItemList and maps the visible slots from m_iCurStartIndex. Clicking a slot
 * selects that kart, shows its model and passes the source and material ids to
 * ShopItemAdvanceUIManager; a RankUpSucceed event resets the screen to the new source kart with an
 * empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankUpUIManager : ItemListUIManager
{
    [SerializeField]
    private GameObject m_NoAdvanceKartObj;

    /// <summary>
    /// Uid of the kart being ranked up; a first show reads its rush item from GarageManager.myItems
    /// by this key.
    /// </summary>
    public long m_SourceKartUid;
    private List<RushItemInfo> m_RankUpRushItemLst = new List<RushItemInfo>();
    private RushItemInfo m_CurRankUpRushItemInfo;
    private RushItemInfo m_SourceRushItem;
    /// <summary>
    /// Index in m_RankUpRushItemLst of the entry shown in the first slot, set by the loop list
    /// through OnListRefresh.
    /// </summary>
    private int m_iCurStartIndex;

    protected override void Initialize() 
    {
        base.Initialize();
    }

    protected override GameObject GetTarget()
    {
        return this.gameObject;
    }

    protected void OnItemClick(GameObject obj)
    {
        ShopItemController shopItemCon = obj.GetComponent<ShopItemController>();
        // Clicks on the slot that is already selected do nothing; otherwise the selection is
        // stored first so the rebuild below marks it.
        if (!shopItemCon.IsSelected()) 
        {
            m_CurRankUpRushItemInfo = shopItemCon.m_RankUpRushItem;

            Item item = ItemManager.Instance.GetItemById(m_CurRankUpRushItemInfo.iItemId);

            SetCurModel(item);

            RefreshRankUpItemLst(false);

            // Both uids are cast to int for this call.
            ShopItemAdvanceUIManager.Instance.OnRefresh((int)m_SourceKartUid, (int)m_CurRankUpRushItemInfo.iUniqueId);
        }
    }

    public override void OnListRefresh(int index)
    {
        m_iCurStartIndex = index;
        RefreshRankUpItemLst(false);
    }

    protected override void OnTopBtnClick(GameObject obj)
    {

    }

    /// <summary>
    /// 获取碎片兽王列表
    /// </summary>
    protected void SetCurRankUpItemList(bool firstshow)
    {
        m_CurItemType = ITEM_TYPE.BODY;
        m_RankUpRushItemLst = GarageManager.Instance.GetKartRushItemList();
        
        if (firstshow)
        {
            // On first show the source kart is reloaded and the selection cleared, so no earlier
            // selection carries over.
            m_SourceRushItem = GarageManager.Instance.myItems[m_SourceKartUid];
            m_CurRankUpRushItemInfo = null;
        }

        RebuildRankUpItemList();

        if (m_RankUpRushItemLst.Count > 0)
        {
            m_NoAdvanceKartObj.SetActive(false);
        }
        else
        {
            m_NoAdvanceKartObj.SetActive(true);
        } 	


        SetLoopListParams(m_RankUpRushItemLst.Count, this);
    }

    private void RefreshRankUpItemLst(bool firstshow)
    {
        SetCurRankUpItemList(firstshow);
        int len = m_ItemObjLst.Count;
        int maxlen = m_RankUpRushItemLst.Count;
        for (int i = 0; i < len; i++)
        {
            // Slot i shows entry m_iCurStartIndex + i; for example start 4, three slots and six
            // entries show entries 4 and 5 and hide the third slot.
            if (m_iCurStartIndex + i < maxlen)
            {
                m_ItemObjLst[i].SetActive(true);

                bool isSelected = false;
                if (m_CurRankUpRushItemInfo != null)
                {
                    isSelected = m_RankUpRushItemLst[m_iCurStartIndex + i].iUniqueId == m_CurRankUpRushItemInfo.iUniqueId;
                }
                
                m_ItemObjLst[i].GetComponent<ShopItemController>().SetRankUpRushItemInfo(m_RankUpRushItemLst[m_iCurStartIndex + i], isSelected);
            }
            else
            {
                m_ItemObjLst[i].SetActive(false);
            }
        }
    }

    private void RebuildRankUpItemList()
    {
        if (m_SourceRushItem != null)
        {
            Item sourceItem = ItemManager.Instance.GetItemById(m_SourceRushItem.iItemId);
            // Keeps a kart only if its rank is not 4, is in m_KartRankCheckList and equals the
            // source kart's rank, and it is not the source kart itself.
            m_RankUpRushItemLst = m_RankUpRushItemLst.FindAll(info => {
                Item item = ItemManager.Instance.GetItemById(info.iItemId);
                if (item.m_Rank == 4)
                {
                    return false;
                }
                if (m_KartRankCheckList.Contains((KART_RANK)item.m_Rank))
                {
                    if (info.iUniqueId != this.m_SourceKartUid)
                    {
                        if (item.m_Rank == sourceItem.m_Rank)
                        {
                            return true;
                        }
                    }
                }
                return false;
            });
        }
        else
        {
            m_RankUpRushItemLst = m_RankUpRushItemLst.FindAll(info => {
                Item item = ItemManager.Instance.GetItemById(info.iItemId);
                if (item.m_Rank == 4)
                {
                    return false;
                }
                return false;
            });
        }
    }

    protected override void ShowItemList()
    {
        base.ShowItemList();

        RefreshRankUpItemLst(true);
        ResetBtnsState(false);
    }

    private void ResetBtnsState(bool show)
    {
        // The kart tab stays on in both modes; ShowItemList passes false to show only that tab,
        // while GoBack passes true to show all tabs again.
        m_TopBtnKart.SetActive(true);
        m_TopBtnChar.SetActive(show);
        m_TopBtnPartChip.SetActive(show);
        m_TopBtnCardChip.SetActive(show);
        m_RankBtnGroup.SetActive(show);
    }

    protected override void RegisterEvents()
    {
        base.RegisterEvents();
        Core.EventSystem.RankUpSucceed += OnRankUpSucceed;
    }

    protected override void UnRegisterEvents()
    {
        base.UnRegisterEvents();
        Core.EventSystem.RankUpSucceed -= OnRankUpSucceed;
    }

    /// <summary>
    /// After a successful rank-up the resulting kart becomes the new source, the selection is
    /// cleared, and the list and its slots are emptied until the next refresh.
    /// </summary>
    private void OnRankUpSucceed(long uid)
    {
        m_SourceKartUid = uid;
        m_SourceRushItem = GarageManager.Instance.GetRushItemByUid(uid);

        m_CurRankUpRushItemInfo = null;

        Item item = ItemManager.Instance.GetItemById(m_SourceRushItem.iItemId);

        SetCurModel(item);

        m_RankUpRushItemLst.Clear();

        SetLoopListParams(m_RankUpRushItemLst.Count, this);

        var len = m_ItemObjLst.Count;
        for (int i = 0; i < len; i++)
        {
            m_ItemObjLst[i].SetActive(false);
        }
    }

    private void GoBack()
    {
        ResetBtnsState(true);
        // Leaves the shop state for the kart detail state and passes the source rush item for that
        // view to reset to.
        Core.EventSystem.RaiseUiChange(UISTATE.ITEM_SHOP, UISTATE.KART_DETAIL);
        Core.EventSystem.RaiseResetKartDetail(m_SourceRushItem);
    }
}
