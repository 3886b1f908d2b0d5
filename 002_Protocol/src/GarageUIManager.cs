/*
 * Drives a garage screen with two modes, chosen by m_bShowChips: owned rush items for the CAR and
 * ROLE tabs, and chip items for the PART and CARD tabs. Tab clicks, item clicks, scrolling,
 * rank-filter toggles and server success events all lead to RefreshGarageItemLst or
 * RefreshChipItemLst. Each of these rebuilds its backing list and then fills the pooled
 * m_ItemObjLst slots from m_iCurStartIndex onward. Lists are filtered by the inherited rank
 * checklist and ordered by a local recursive quicksort. On first show, the equipped or current
 * entry is moved to the front. The two sort flags are cleared briefly around some refreshes, so a
 * redraw keeps the current list instead of fetching and sorting it again.
 */
using Core;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GarageUIManager : ItemListUIManager
{
    [SerializeField]
	private GameObject m_DetailBtnObj;

    /// <summary>
    /// Backing list for the CAR and ROLE tabs, already filtered and ordered; the pooled slots show
    /// a window of it.
    /// </summary>
    private List<RushItemInfo> m_GarageItemLst = new List<RushItemInfo>();
    /// <summary>
    /// Backing list for the PART and CARD tabs; entries are matched by iProductId rather than by
    /// unique id.
    /// </summary>
    private List<DecomposeItemInfo> m_ChipItemLst = new List<DecomposeItemInfo>();

    /// <summary>
    /// Selected garage entry; rows are marked selected by comparing iUniqueId with it.
    /// </summary>
    private RushItemInfo m_CurRushItemInfo;
    /// <summary>
    /// Selected chip entry; on first show it falls back to the first list entry when nothing
    /// matches.
    /// </summary>
    private DecomposeItemInfo m_CurChipItemInfo;

    /// <summary>
    /// Index of the list entry shown in the first pooled slot; it is set by OnListRefresh.
    /// </summary>
    private int m_iCurStartIndex;
    /// <summary>
    /// True while the chip tabs are showing; it picks which list every refresh and click works on.
    /// </summary>
    private bool m_bShowChips= false;

    /// <summary>
    /// When false, SetCur*List keeps the current list as it is, with no fetch, filter or sort, so a
    /// redraw does not reorder rows under the user.
    /// </summary>
    private bool m_bSortGarageItem = true;
    private bool m_bSortChipItem = true;

    /// <summary>
    /// The rush item of the equipped kart body, set while the ROLE tab is built; the ROLE branches
    /// raise the item-click event with it.
    /// </summary>
    private RushItemInfo m_CurKartRushItemInfo;

    /// <summary>
    /// Returns true when the pair (a, b) found at the two scan ends must be swapped.
    /// </summary>
    private delegate bool JudgeDel<T>(T a, T b);

    /// <summary>
    /// Runs after the base handles a rank toggle and rebuilds the active list with the new filter.
    /// It then raises the side-panel event again, because the selection may now be filtered out.
    /// </summary>
    protected override void CheckRankObj(GameObject obj)
    {
        base.CheckRankObj(obj);

        if (m_bShowChips)
        {
            RefreshChipItemLst(false);
            if(m_TopType == TOP_TYPE.PART)
                EventSystem.RaiseCompoundOnItemClick(m_CurChipItemInfo);
            else
                EventSystem.RaiseHideLeftShopInfo();
        }
        else
        {
            RefreshGarageItemLst(false);

            if (m_TopType == TOP_TYPE.CAR)
                EventSystem.RaiseRushOnItemClick(m_CurRushItemInfo);
            else if (m_TopType == TOP_TYPE.ROLE)
                EventSystem.RaiseRushOnItemClick(m_CurKartRushItemInfo);
        }
    }

    /// <summary>
    /// Filters the list to the checked ranks and orders it by rank, highest first. When firstshow
    /// is true, it then moves the equipped body or character to the front.
    /// </summary>
    private void RebuildGarageItemListByRank(bool firstshow)
    {
        m_GarageItemLst = m_GarageItemLst.FindAll(info => 
        {
            Item item = ItemManager.Instance.GetItemById(info.iItemId);
            return m_KartRankCheckList.Contains((KART_RANK)item.m_Rank);
        });

        // The judge swaps when y outranks x, so higher ranks end up on the left.
        Sort(m_GarageItemLst, 0, m_GarageItemLst.Count - 1, (x, y) => 
        {
            Item x_item =  ItemManager.Instance.GetItemById(x.iItemId);
            return ItemManager.Instance.GetItemById(y.iItemId).m_Rank > x_item.m_Rank;
        });

        if (firstshow)
        {
            long iUniqueId = 0;
            if (m_TopType == TOP_TYPE.CAR)
            {
                iUniqueId = KartOptions.Instance.KartBody;
            }
            else if (m_TopType == TOP_TYPE.ROLE)
            {
                iUniqueId = KartOptions.Instance.Character;
            }

            // A second pass that only moves the entry matching iUniqueId. For example,
            // [A5,B4,T3,C2] with T equipped becomes [T,B,A,C]: T goes first, A takes T's old slot,
            // and B and A end up out of rank order.
            Sort(m_GarageItemLst, 0, m_GarageItemLst.Count - 1, (x, y) =>
            {
                if (y.iUniqueId == iUniqueId)
                    return true;
                return false;
            });
        }
    }

    /// <summary>
    /// Same filter as the garage list. The comparer then puts the current product first and orders
    /// the rest by rank, highest first.
    /// </summary>
    private void RebuildChipItemListByRank(bool firstshow)
    {
        m_ChipItemLst = m_ChipItemLst.FindAll(info =>
        {
            Item item = ItemManager.Instance.GetItemById(info.iProductId);
            return m_KartRankCheckList.Contains((KART_RANK)item.m_Rank);
        });

        // It stays 0 unless this is a first show with a current chip, and then only rank decides
        // the order.
        int iProductId = 0;       
        if (m_CurChipItemInfo != null && firstshow)
        {
            iProductId = m_CurChipItemInfo.iProductId;
        }

            Sort(m_ChipItemLst, 0, m_ChipItemLst.Count - 1, (x, y) =>
            {
                // The current product always wins, whichever side of the comparison it is on, so
                // it ends at index 0.
                if(y.iProductId == iProductId)
                    return true;
                if(x.iProductId == iProductId)
                    return false;
                Item x_item =  ItemManager.Instance.GetItemById(x.iProductId);
                return ItemManager.Instance.GetItemById(y.iProductId).m_Rank > x_item.m_Rank;
            });
    }

    /// <summary>
    /// An in-place quicksort whose pivot starts at list[end] and moves with every swap. The scan
    /// direction flips after each swap, so the pivot always sits at i or j, and the loop stops when
    /// i == j at the pivot's final slot. It is not stable: equal elements can change order. It
    /// returns at once for ranges of fewer than two elements, including the empty list (0, -1).
    /// </summary>
    private void Sort<T>(List<T> list, int start, int end, JudgeDel<T> judge)
    {
        if (start < end)
        {

            bool b_from_left = true;
            int i = start;
            int j = end;

            while (i < j)
            {
                if (judge(list[i], list[j]))
                {
                    // After a swap the pivot has moved to the other end, so scanning continues
                    // from that end.
                    b_from_left = !b_from_left;

                    T temp = list[i];
                    list[i] = list[j];
                    list[j] = temp;
                }

                if (b_from_left)
                    i++;
                else
                    j--;

            }

            // Both halves leave out the pivot position i == j.
            Sort(list, start, i - 1, judge);
            Sort(list, j + 1, end, judge);
        }
    }

    protected override GameObject GetTarget()
    {
        return gameObject;
    }

   
    /// <summary>
    /// Hides the item shop, shows the main menu, clears shop models, redraws the model and clears
    /// the garage-role flag.
    /// </summary>
    private void GoBack()
    {
        EventSystem.RaiseMainMenuShow(MAIN_MANU.NO);
        EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, false);
		ShopModelManager.Instance.ClearShopModels();

        RefreshModel();

        KartOptions.Instance.bShowGarageRole = false;
    }

    #region Events

    protected override void Initialize()
    {
        // Set before base initialization, so garage mode is in place when it runs.
        m_bShowChips = false;
        base.Initialize();
    }
   
    /// <summary>
    /// Every subscription here must have a matching removal in UnRegisterEvents.
    /// </summary>
    protected override void RegisterEvents()
    {
        base.RegisterEvents();
        EventSystem.OnDecomposeSucceed += OnDecomposeSuccess;
        EventSystem.OnCompoundSucceed += OnCompoundSuccess;
        EventSystem.OnRefreshShopItemPrice += RefreshCompoundPrice;
    }

    protected override void UnRegisterEvents()
    {
        base.UnRegisterEvents();
        EventSystem.OnDecomposeSucceed -= OnDecomposeSuccess;
        EventSystem.OnCompoundSucceed -= OnCompoundSuccess;
        EventSystem.OnRefreshShopItemPrice -= RefreshCompoundPrice;
    }

    /// <summary>
    /// The decompose result becomes the new selection. It is shown, equipped, and sent to the
    /// server as the new kart/character choice before the list is rebuilt.
    /// </summary>
    private void OnDecomposeSuccess(RushItemInfo nextInfo)
    {
        m_CurRushItemInfo = nextInfo;
        Item item = ItemManager.Instance.GetItemById(m_CurRushItemInfo.iItemId);
        SetCurModel(item);
        KartOptions.Instance.PutOnEquip(m_CurRushItemInfo.iUniqueId);
        KartPacketRequest.RushChangeKartCharacterRequest();

        // Resets item parents before the rebuild below fills the pooled slots again.
        ResetItemsParent();

        RefreshGarageItemLst(false);
        if (m_TopType == TOP_TYPE.CAR)
            EventSystem.RaiseRushOnItemClick(m_CurRushItemInfo);
        else if (m_TopType == TOP_TYPE.ROLE)
            EventSystem.RaiseRushOnItemClick(m_CurKartRushItemInfo);
    }

    private void OnCompoundSuccess(RushItemInfo nextInfo)
    {
        ResetItemsParent();

        // The item id of the compound result is used as a product id to find the matching chip
        // entry.
        m_CurChipItemInfo = ChipsManager.Instance.GetItemByProductId(nextInfo.iItemId);

        RefreshChipItemLst(false);
        if (m_TopType == TOP_TYPE.PART)
            EventSystem.RaiseCompoundOnItemClick(m_CurChipItemInfo);
        else
            EventSystem.RaiseHideLeftShopInfo();
    }

    /// <summary>
    /// Does nothing until a garage item has been selected. It opens the kart detail UI with the
    /// equipped body and character, not with the selected item.
    /// </summary>
    private void OnDetailBtnClick(GameObject obj)
    {
        if (m_CurRushItemInfo == null)
            return;

        if (m_TopType == TOP_TYPE.CAR || m_TopType == TOP_TYPE.ROLE)
        {
            EventSystem.RaiseUiChange(UISTATE.ITEM_SHOP, UISTATE.KART_DETAIL);
            RushItemInfo kartbody_info = GarageManager.Instance.GetRushItemByUid(KartOptions.Instance.KartBody);
            RushItemInfo role_info = GarageManager.Instance.GetRushItemByUid(KartOptions.Instance.Character);
            EventSystem.RaiseResetKartDetail(kartbody_info);
            EventSystem.RaiseResetRoleDetail(role_info);
        }
    }

    /// <summary>
    /// Rebuilds the tab from scratch (firstshow true). Garage tabs show the detail button and chip
    /// tabs hide it. The role flag stays set only on the ROLE tab.
    /// </summary>
    protected override void OnTopBtnClick(GameObject obj)
    {
        base.OnTopBtnClick(obj);


        KartOptions.Instance.bShowGarageRole = false;

        if (m_TopType == TOP_TYPE.CAR || m_TopType == TOP_TYPE.ROLE)
        {
            m_bShowChips = false;
            RefreshGarageItemLst(true);

            if (m_TopType == TOP_TYPE.CAR)
                EventSystem.RaiseRushOnItemClick(m_CurRushItemInfo);
            else if (m_TopType == TOP_TYPE.ROLE)
            {
                EventSystem.RaiseRushOnItemClick(m_CurKartRushItemInfo);
                KartOptions.Instance.bShowGarageRole = true;
            }
            if (m_CurRushItemInfo != null)
            {

                if (m_TopType == TOP_TYPE.CAR)
                {
                    // The model is reloaded only when the body shown differs from the selection,
                    // which avoids a needless model swap.
                    if (m_CurBody.idx != m_CurRushItemInfo.iItemId)
                        SetCurModel(ItemManager.Instance.GetItemById(m_CurRushItemInfo.iItemId));
                }
                else if (m_TopType == TOP_TYPE.ROLE)
                {
                    // The role view shows the equipped kart body together with the selected
                    // character.
                    Item kartbodyitem = ItemManager.Instance.GetItemById(KartOptions.Instance.KartBodyItemId);
                    Item roleitem = ItemManager.Instance.GetItemById(m_CurRushItemInfo.iItemId);
                    SetCurBodyRoleModel(kartbodyitem, roleitem, false);
                }
            }
            SetDetailBtnActive(true);
        }
        else if (m_TopType == TOP_TYPE.PART || m_TopType == TOP_TYPE.CARD)
        {
            m_bShowChips = true;
            RefreshChipItemLst(true);

            if (m_TopType == TOP_TYPE.PART)
                EventSystem.RaiseCompoundOnItemClick(m_CurChipItemInfo);
            else
                EventSystem.RaiseHideLeftShopInfo();

            if (m_CurChipItemInfo != null)
            {
                if (m_TopType == TOP_TYPE.PART)
                {
                    if (m_CurBody.idx != m_CurChipItemInfo.iProductId)
                        SetCurModel(ItemManager.Instance.GetItemById(m_CurChipItemInfo.iProductId));
                }
                else if (m_TopType == TOP_TYPE.CARD)
                {
                    // CARD compares against the role model, while PART compares against the body
                    // model.
                    if (m_CurRole.idx != m_CurChipItemInfo.iProductId)
                        SetCurModel(ItemManager.Instance.GetItemById(m_CurChipItemInfo.iProductId));
                }
            }
            SetDetailBtnActive(false);
        }
            
    }

    /// <summary>
    /// Clicking an already selected row does nothing, except in garage mode when the item is still
    /// flagged new, so that the new flag can be cleared.
    /// </summary>
    protected void OnItemClick(GameObject obj)
    {
        ShopItemController ictl = obj.GetComponent<ShopItemController>();

        if (ictl.IsSelected())
        {
            if (m_bShowChips)
                return;

            if (ictl.m_RushItem.bNew == false)
                return;
        }


        if (m_bShowChips)
        {
            m_CurChipItemInfo = ictl.m_CompoundItem;
            Item item = ItemManager.Instance.GetItemById(m_CurChipItemInfo.iProductId);
            SetCurModel(item);
            // The sort flag is cleared so the refresh only redraws the selection highlight. The
            // list keeps its order, and the clicked row stays where the user clicked it.
            m_bSortChipItem = false;
            RefreshChipItemLst(false);
            m_bSortChipItem = true;

            if (m_TopType == TOP_TYPE.PART)
                EventSystem.RaiseCompoundOnItemClick(m_CurChipItemInfo);
            else
                EventSystem.RaiseHideLeftShopInfo();
        }
        else
        {
            m_CurRushItemInfo = ictl.m_RushItem;
            if (m_CurRushItemInfo.bNew == true)
            {
                // 发服务器去nwe状态
                ClickedNewItemPacket stSendPacket = new ClickedNewItemPacket(m_CurRushItemInfo.iUniqueId);
                // Sent reliably, and the local flag is cleared at once, so a second click does not
                // send it again.
                RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, (RushPacket)stSendPacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
                m_CurRushItemInfo.bNew = false;
            }
            Item item = ItemManager.Instance.GetItemById(m_CurRushItemInfo.iItemId);
            SetCurModel(item);

            // A garage click equips the item straight away and asks the server to change the kart
            // or character.
            KartOptions.Instance.PutOnEquip(m_CurRushItemInfo.iUniqueId);
            KartPacketRequest.RushChangeKartCharacterRequest();


            m_bSortGarageItem = false;
            RefreshGarageItemLst(false);
            m_bSortGarageItem = true;

            if (m_TopType == TOP_TYPE.CAR)
                EventSystem.RaiseRushOnItemClick(m_CurRushItemInfo);
            else if (m_TopType == TOP_TYPE.ROLE)
                EventSystem.RaiseRushOnItemClick(m_CurKartRushItemInfo);
        }
    }

    /// <summary>
    /// A scroll callback: it stores the new window start and redraws without fetching or sorting
    /// again.
    /// </summary>
    public override void OnListRefresh(int index)
    {
        m_iCurStartIndex = index;
        if (m_bShowChips)
        {
            m_bSortChipItem = false;
            RefreshChipItemLst(false);
            m_bSortChipItem = true;
        }
        else
        {
            m_bSortGarageItem = false;
            RefreshGarageItemLst(false);
            m_bSortGarageItem = true;
        }
    }

    #endregion


    #region UI Set

    private void SetDetailBtnActive(bool active)
    {
        m_DetailBtnObj.SetActive(active);
    }

    /// <summary>
    /// Fills each pooled slot with list[start + i] and the entry after it. The last entry wraps to
    /// list[0], and a single-entry list passes null. For example, with 3 entries, start 1 and 4
    /// slots: slot 0 gets (1,2), slot 1 gets (2,0), and slots 2 and 3 are hidden.
    /// </summary>
    private void RefreshGarageItemLst(bool firstshow)
    {
        SetCurGarageItemList(firstshow);

        int iItemObjCount = m_ItemObjLst.Count;
        int iGarageItemCount = m_GarageItemLst.Count;
        bool bSelected = false;


        for (int i = 0; i < iItemObjCount; i++)
        {
            if (m_iCurStartIndex + i < iGarageItemCount)
            {
                m_ItemObjLst[i].SetActive(true);

                bSelected = false;
                if(m_CurRushItemInfo!=null)
                    bSelected=(m_GarageItemLst[m_iCurStartIndex + i].iUniqueId == m_CurRushItemInfo.iUniqueId);
                ShopItemController ictrl = m_ItemObjLst[i].GetComponent<ShopItemController>();
                if (iGarageItemCount == 1)
                {
                    ictrl.SetRushItemInfo(m_GarageItemLst[m_iCurStartIndex + i], null, bSelected);
                }
                else if (m_iCurStartIndex + i == iGarageItemCount - 1)
                {
                    ictrl.SetRushItemInfo(m_GarageItemLst[m_iCurStartIndex + i], m_GarageItemLst[0], bSelected);
                }
                else
                {
                    ictrl.SetRushItemInfo(m_GarageItemLst[m_iCurStartIndex + i], m_GarageItemLst[m_iCurStartIndex + i + 1], bSelected);
                }
            }
            else
            {
                m_ItemObjLst[i].SetActive(false);
            }


        }
    }

    /// <summary>
    /// Fetches the list for CAR or ROLE and fixes the item type. Any other tab leaves the list and
    /// item type unchanged.
    /// </summary>
    private void SetCurGarageItemList(bool firstshow)
    {
        long uid = 0;

        switch (m_TopType)
        {
            case TOP_TYPE.CAR:
                m_CurItemType = ITEM_TYPE.BODY;
                if (m_bSortGarageItem)
                    m_GarageItemLst = GarageManager.Instance.GetKartRushItemList();
                uid = KartOptions.Instance.KartBody;
                break;
            case TOP_TYPE.ROLE:
                m_CurItemType = ITEM_TYPE.BOY;
                if (m_bSortGarageItem)
                    m_GarageItemLst = GarageManager.Instance.GetRoleRushItemList();
                uid = KartOptions.Instance.Character;
                m_CurKartRushItemInfo = GarageManager.Instance.GetRushItemByUid(KartOptions.Instance.KartBody);
                break;
          
        }
        // On first show the selection goes back to the equipped item, unless the kart detail UI is
        // open at that moment.
        if (firstshow)
        {
            bool bset = true;
            GameObject kartgarage =  GUIManager.Instance.GetUI(UISTATE.KART_DETAIL);
            if (kartgarage != null)
            {
                if (kartgarage.activeSelf == true)
                    bset = false;
            }

            if (bset == true)
            {
                m_CurRushItemInfo = GarageManager.Instance.GetRushItemByUid(uid);
            }
        }

        if (m_bSortGarageItem)
            RebuildGarageItemListByRank(firstshow);

        // The loop list is told the final count, so scrolling limits match the filtered list.
        SetLoopListParams(m_GarageItemLst.Count, this);
    }

    private void SetCurChipItemList(bool firstshow)
    {
        // It holds a unique id, the equipped body or character. It is resolved to a product
        // through GarageManager below.
        long iProductId = 0;

        switch (m_TopType)
        {
            case TOP_TYPE.PART:
                m_CurItemType = ITEM_TYPE.KartChips;
                if (m_bSortChipItem)
                    m_ChipItemLst = ChipsManager.Instance.GetKartDecomposeItems();
                iProductId = KartOptions.Instance.KartBody;
                break;
            case TOP_TYPE.CARD:
                m_CurItemType = ITEM_TYPE.CharChips;
                if (m_bSortChipItem)
                    m_ChipItemLst = ChipsManager.Instance.GetRoleDecomposeItems();
                iProductId = KartOptions.Instance.Character;
                break;
        }

        // On first show the selection becomes the chip for the equipped item, or null when no such
        // rush item exists.
        if (firstshow)
        {
            RushItemInfo bandg = GarageManager.Instance.GetRushItemByUid(iProductId);
            if (bandg != null)
            {
                m_CurChipItemInfo = ChipsManager.Instance.GetItemByProductId(bandg.iItemId);
            }
            else
                m_CurChipItemInfo = null;
        }
        
        if (m_bSortChipItem)
            RebuildChipItemListByRank(firstshow);
        // If nothing matched, the first chip is selected, so the PART side panel has an entry to
        // show.
        if (firstshow && m_CurChipItemInfo == null && m_ChipItemLst.Count > 0)
            m_CurChipItemInfo = m_ChipItemLst[0];

        SetLoopListParams(m_ChipItemLst.Count, this);
    }

    /// <summary>
    /// Same window fill as the garage list, but with no next-entry link; a row is marked selected
    /// by iProductId.
    /// </summary>
    private void RefreshChipItemLst(bool firstshow)
    {
        SetCurChipItemList(firstshow);

        int iItemObjCount = m_ItemObjLst.Count;
        int iGarageItemCount = m_ChipItemLst.Count;
        bool bSelected = false;
        for (int i = 0; i < iItemObjCount; i++)
        {
            if (m_iCurStartIndex + i < iGarageItemCount)
            {
                m_ItemObjLst[i].SetActive(true);

                bSelected = false;
                if (m_CurChipItemInfo != null)
                    bSelected = (m_ChipItemLst[m_iCurStartIndex + i].iProductId == m_CurChipItemInfo.iProductId);
                m_ItemObjLst[i].GetComponent<ShopItemController>().
                    SetCompoundItemInfo(m_ChipItemLst[m_iCurStartIndex + i], bSelected);
            }
            else
            {
                m_ItemObjLst[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Price changes matter only while a chip tab is showing.
    /// </summary>
    private void RefreshCompoundPrice()
    {
        if (m_TopType == TOP_TYPE.PART || m_TopType == TOP_TYPE.CARD)
            RefreshChipItemLst(false);
    }

    /// <summary>
    /// Shows the list in its current mode as a first show, then raises the matching side-panel
    /// event.
    /// </summary>
    protected override void ShowItemList()
    {
        base.ShowItemList();
        if (m_bShowChips == true)
        {
            RefreshChipItemLst(true);
            if (m_TopType == TOP_TYPE.PART)
                EventSystem.RaiseCompoundOnItemClick(m_CurChipItemInfo);
            else
                EventSystem.RaiseHideLeftShopInfo();
        }
        else
        {
            RefreshGarageItemLst(true);
            if (m_TopType == TOP_TYPE.CAR)
                EventSystem.RaiseRushOnItemClick(m_CurRushItemInfo);
            else if (m_TopType == TOP_TYPE.ROLE)
                EventSystem.RaiseRushOnItemClick(m_CurKartRushItemInfo);
        }
    }

    #endregion
}
