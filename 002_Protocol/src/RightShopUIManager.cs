/*
 * Lists car or role shop items for the selected top tab, filtered by the rank checklist and
 * ordered for display, and keeps the selected item and the shown model in step with it. Most
 * actions end in RefreshShopItemLst. That method rebuilds m_ShowItemLst through SetCurShopItemList
 * and copies the window starting at m_iCurStartIndex into the pooled item objects. Tab clicks and
 * ShowItemList pass firstshow true, which selects the list's first item; item clicks, rank
 * changes, purchases and price updates pass false and keep the selection. On the car tab the
 * selection is also raised through ShopOnItemClick, while the role tab hides the left info panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/**
 * 右侧商店管理器（包括赛车商店和角色商店）
 * **/

public class RightShopUIManager : ItemListUIManager
{
    /// <summary>
    /// The selected item; rows are marked selected by comparing itemId with it.
    /// </summary>
    ShopItem m_CurShopItem;
    //cached variables
    List<ShopItem> m_ShowItemLst = new List<ShopItem>();	
	
    /// <summary>
    /// Data index of the first visible row, supplied by the loop list through OnListRefresh.
    /// </summary>
    int m_iCurStartIndex;
    /// <summary>
    /// The tab as of the last tab click; SetCurShopItemList compares it with m_TopType to tell a
    /// tab switch from a same-tab refresh.
    /// </summary>
    TOP_TYPE m_LastTopType;

    /////////////////////////////////////////////Start : 点击按钮事件/////////////////////////////////////////////////
    /*
	 * 确认按钮事件
	 * */
    protected override void CheckRankObj(GameObject obj)
    {
        // Rebuilds after the base handler without reselecting, so m_CurShopItem is kept.
        base.CheckRankObj(obj);
        RefreshShopItemLst(false);
        if (TOP_TYPE.CAR == m_TopType)
        {
            Core.EventSystem.RaiseShopOnItemClick(m_CurShopItem);
        }
    }

    /*
     * 取得实例对象
     * */
    protected override GameObject GetTarget()
    {
        return gameObject;
    }

    /**
     * 返回按钮事件
     * **/
    void GoBack()
    {
        Core.EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, false);
        Core.EventSystem.RaiseMainMenuShow(MAIN_MANU.NO);
        ShopModelManager.Instance.ClearShopModels();
        RefreshModel();
    }



    /**
     * 初始化函数
     * **/
    protected override void Initialize()
    {
        base.Initialize();
    }

    /*
	 * 购买成功事件处理
	 * */
    private void OnBuySucceed()
    {
        // 同步车辆
        KartPacketRequest.RushChangeKartCharacterRequest();
        // Redraws with firstshow false, so the bought item stays selected.
        RefreshShopItemLst(false);
    }

    /*
     * 点击商品
     * */
    protected void OnItemClick(GameObject obj)
    {
        ShopItemController itemController = obj.GetComponent<ShopItemController>();
        // Clicking the already selected row does nothing; otherwise the selection, the model and
        // the row highlights change together.
        if (itemController.IsSelected() == false)
        {
            m_CurShopItem = itemController.m_ShopItem;
            Item item = ItemManager.Instance.GetItemById(m_CurShopItem.itemId);
            SetCurModel(item);
            RefreshShopItemLst(false);
            if (TOP_TYPE.CAR == m_TopType)
            {
                Core.EventSystem.RaiseShopOnItemClick(m_CurShopItem);
            }
        }
    }
    /////////////////////////////////////////////End : 点击按钮事件/////////////////////////////////////////////////

    /////////////////////////////////////////////Start : 重新组建商品列表/////////////////////////////////////////////////
    /// <summary>
    /// 循环列表刷新数据。
    /// </summary>
    public override void OnListRefresh(int index)
    {
        // Stored before the rebuild because RefreshShopItemLst reads it as the offset into
        // m_ShowItemLst.
        m_iCurStartIndex = index;
        RefreshShopItemLst(false);
    }

    protected override void OnTopBtnClick(GameObject obj)
    {
        base.OnTopBtnClick(obj);
        // firstshow true makes the new tab's first item the selection.
        RefreshShopItemLst(true);
        if (TOP_TYPE.CAR == m_TopType)
        {
            Core.EventSystem.RaiseShopOnItemClick(m_CurShopItem);
        }
        else
        {
            Core.EventSystem.RaiseHideLeftShopInfo();
        }
        // Updated only after the refresh, so SetCurShopItemList still sees the old tab and sets
        // both body and role models for the switch.
        m_LastTopType = m_TopType;
    }

    void RebuildItemListByRank(bool firstshow)
    {
        // 筛选出允许显示的
        m_ShowItemLst = m_ShowItemLst.FindAll(shopItem =>
            {
                // Keeps only items whose rank is in m_KartRankCheckList.
                return m_KartRankCheckList.Contains((KART_RANK)(ItemManager.Instance.GetItemById(shopItem.itemId).m_Rank));
            });
        // 按商品等级排序，从高到低
        m_ShowItemLst.Sort((left, right) =>
        {
            // Sorts by rank, highest first; List.Sort is not stable, so items of equal rank may
            // come out in any order.
            int leftRank = ItemManager.Instance.GetItemById(left.itemId).m_Rank;
            int rightRank = ItemManager.Instance.GetItemById(right.itemId).m_Rank;
            if (leftRank == rightRank)
            {
                return 0;
            }
            else if (leftRank > rightRank)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        // 同等级，按照币种排序，把银币商品排序到前面，铜币商品排序到后面
        List<ShopItem> goldLst = new List<ShopItem>();
        List<ShopItem> cupricLst = new List<ShopItem>();
        // Splits the list into price type 3 and all others, keeping each group's order, and then
        // puts the type-3 group first. The split spans the whole list, so a rank-3 item of type 3
        // ends up ahead of a rank-5 item of another type; rank order holds only within each group.
        for (int i = 0; i < m_ShowItemLst.Count; i++)
        {
            if (m_ShowItemLst[i].priceType == 3)
            {
                goldLst.Add(m_ShowItemLst[i]);
            }
            else
            {
                cupricLst.Add(m_ShowItemLst[i]);
            }
        }
        m_ShowItemLst.Clear();
        m_ShowItemLst.AddRange(goldLst);
        m_ShowItemLst.AddRange(cupricLst);
    }

    private delegate bool JudgeDel<T>(T a, T b);
    /// <summary>
    /// Recursive in-place quicksort over start..end inclusive, with the last element as pivot. sign
    /// true means the pivot sits at high and low walks up. When judge(a, b) returns true, a belongs
    /// after b, so the pair swaps, the pivot moves to the other pointer and sign flips. The loop
    /// ends with both pointers on the pivot's final spot, and each side is then sorted. Example
    /// with a &gt; b on [3, 1, 2]: 3 and 2 swap to give [2, 1, 3], then 2 and 1 swap to give [1, 2,
    /// 3], leaving the pivot at index 1.
    /// </summary>
    private void Sort<T>(List<T> list, int start, int end, JudgeDel<T> judge)
    {
        if (start < end)
        {
            bool sign = true;
            int low = start;
            int high = end;
            while (low < high)
            {
                if (judge(list[low], list[high]))
                {
                    sign = !sign;
                    T temp = list[low];
                    list[low] = list[high];
                    list[high] = temp;
                }

                if (sign)
                {
                    low++;
                }
                else
                {
                    high--;
                }
            }

            Sort(list, start, low - 1, judge);
            Sort(list, high + 1, end, judge);
        }
    }

    /////////////////////////////////////////////End : 重新组建商品列表/////////////////////////////////////////////////

    /// <summary>
    /// 刷新商店商品列表。
    /// </summary>
    void RefreshShopItemLst(bool firstshow)
    {
        // The display list is rebuilt from the shop data on every call, not only on tab changes.
        SetCurShopItemList(firstshow);
        int itemCount = m_ItemObjLst.Count;
        int showItemCount = m_ShowItemLst.Count;
        for (int i = 0; i < itemCount; i++)
        {
            // Row i shows item m_iCurStartIndex + i. With 5 rows, start index 8 and 10 items, rows
            // 0 and 1 show items 8 and 9, and rows 2 to 4 are hidden.
            if (m_iCurStartIndex + i < showItemCount)
            {
                m_ItemObjLst[i].SetActive(true);
                bool isSelected = false;
                if (m_CurShopItem != null)
                {
                    isSelected = (m_ShowItemLst[m_iCurStartIndex + i].itemId == m_CurShopItem.itemId);
                }

                m_ItemObjLst[i].GetComponent<ShopItemController>().SetShopItemInfo(m_ShowItemLst[m_iCurStartIndex + i], isSelected);
            }
            else
            {
                m_ItemObjLst[i].SetActive(false);
            }
        }
    }
    
    private void RefreshShopItemPrice()
    {
        RefreshShopItemLst(false);
    }


    /////////////////////////////////////////////Start : 事件处理/////////////////////////////////////////////////
    /*
	 * 注册事件函数
	 * */

    protected override void RegisterEvents()
    {
        base.RegisterEvents();
        // Added here and removed in UnRegisterEvents; both handlers rebuild the rows without
        // changing the selection.
        Core.EventSystem.OnBuySucceed += OnBuySucceed;
        Core.EventSystem.OnRefreshShopItemPrice += RefreshShopItemPrice;
    }

    //设置当前商品列表
    void SetCurShopItemList(bool firstshow)
    {
        // Any other tab value leaves the list and m_CurItemType as they were.
        switch (m_TopType)
        {
            case TOP_TYPE.CAR:
                {
                    m_CurItemType = ITEM_TYPE.BODY;
                    m_ShowItemLst = m_ShopItemMgr.GetKartShopItems();
                    break;
                }
            case TOP_TYPE.ROLE:
                {
                    m_CurItemType = ITEM_TYPE.BOY;
                    m_ShowItemLst = m_ShopItemMgr.GetRoleShopItems();  
                    break;
                }
        }

        // 筛选可显示的商品
        RebuildItemListByRank(firstshow);

        // An empty list leaves the previous selection in place.
        if (firstshow && m_ShowItemLst.Count > 0)
        {
            m_CurShopItem = m_ShowItemLst[0];
        }

        if (m_CurShopItem != null)
        {
            // On a tab switch both models are set. The car tab pairs the selected body with the
            // player's current character, and the role tab pairs the player's current kart body
            // with the selected role.
            if (m_LastTopType != m_TopType)
            {
                if (TOP_TYPE.CAR == m_TopType)
                {
                    Item bodyItem = ItemManager.Instance.GetItemById(m_CurShopItem.itemId);
                    Item roleItem = ItemManager.Instance.GetItemById(KartOptions.Instance.CharacterItemId);
                    SetCurBodyRoleModel(bodyItem, roleItem, true);
                }
                else if (TOP_TYPE.ROLE == m_TopType)
                {
                    Item bodyItem = ItemManager.Instance.GetItemById(KartOptions.Instance.KartBodyItemId);
                    Item roleItem = ItemManager.Instance.GetItemById(m_CurShopItem.itemId);
                    SetCurBodyRoleModel(bodyItem, roleItem, false);
                }
            }
            else
            {
                // On the same tab, the model is replaced only when the shown one differs from the
                // selection.
                if (TOP_TYPE.CAR == m_TopType)
                {
                    if (m_CurBody != null && m_CurBody.idx != m_CurShopItem.itemId)
                    {
                        SetCurModel(ItemManager.Instance.GetItemById(m_CurShopItem.itemId));
                    }
                }
                else if (TOP_TYPE.ROLE == m_TopType)
                {
                    if (m_CurRole.idx != m_CurShopItem.itemId)
                    {
                        SetCurModel(ItemManager.Instance.GetItemById(m_CurShopItem.itemId));
                    }
                }
            }
        }

        // 重置循环列表结构
        SetLoopListParams(m_ShowItemLst.Count, this);
    }
    //显示物品列表
    protected override void ShowItemList()
    {
        // Works like a tab click, except that m_LastTopType is not updated here.
        base.ShowItemList();
        RefreshShopItemLst(true);
        if (TOP_TYPE.CAR == m_TopType)
        {
            Core.EventSystem.RaiseShopOnItemClick(m_CurShopItem);
        }
        else
        {
            Core.EventSystem.RaiseHideLeftShopInfo();
        }
    }
    //去注册事件函数
    protected override void UnRegisterEvents()
    {
        base.UnRegisterEvents();
        Core.EventSystem.OnBuySucceed -= OnBuySucceed;
        Core.EventSystem.OnRefreshShopItemPrice -= RefreshShopItemPrice;
    }
    /////////////////////////////////////////////End : 事件处理/////////////////////////////////////////////////

}
