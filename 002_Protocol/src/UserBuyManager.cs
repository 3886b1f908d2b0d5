/*
 * Holds the purchasable oil and money items in an in-memory list behind a lazily created
 * singleton, filled one item at a time through AddBuyItem. Every query scans that list linearly,
 * matching on idx, item_type or view_order, and returns the first hit. Because item_type is stored
 * as a byte, it is compared against the enum value cast to byte. Destoryme clears the instance, so
 * later access starts with an empty list.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using static ConfigPacket;

public class UserBuyManager
{
    public UserBuyManager() { }

    private static UserBuyManager instance;

    private List<rdb_conf_oil_money> m_BuyList = new List<rdb_conf_oil_money>();

    public bool hasCharge;

    public static UserBuyManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UserBuyManager();
            }

            return instance;
        }
    }

    public void AddBuyItem(rdb_conf_oil_money buyItem)
    {
        m_BuyList.Add(buyItem);
    }

    public rdb_conf_oil_money getDetailByOreder(eOilMoneyItemType type, int order)
    {
        foreach (rdb_conf_oil_money p in m_BuyList)
        {
            if (p.item_type == (byte)type && p.view_order == order)
            {
                return p;
            }
        }
        return null;
    }

    public eOilMoneyItemType GetBuyItemTypeById(int itemid)
    {
        foreach (rdb_conf_oil_money p in m_BuyList)
        {
            if (itemid == p.idx)
            {
                return (eOilMoneyItemType)p.item_type;
            }
        }

        // An id with no match falls back to Lucci, so callers cannot tell an unknown id from a
        // real Lucci item.
        return eOilMoneyItemType.Lucci;
    }
    public rdb_conf_oil_money GetItemById(int itemId)
    {
        foreach (rdb_conf_oil_money item in m_BuyList)
        {
            if (itemId == item.idx)
                return item;

        }
        return null;
    }
    public string GetItemNameById(int id)
    {
        foreach (rdb_conf_oil_money item in m_BuyList)
        {
            if (item.idx == id)
            {
                if (item.item_type == (byte)(eOilMoneyItemType.Lucci))
                {
                    return "汽油";
                }
                else if (item.item_type == (byte)(eOilMoneyItemType.Oil))
                {
                    return "金币";
                }
                else if (item.item_type == (byte)(eOilMoneyItemType.Zhuan))
                {
                    return "钻石";
                }
            }
        }
        // Empty is returned for an unknown id and also for an item whose type is none of the three
        // handled ones.
        return string.Empty;
    }

    public List<rdb_conf_oil_money> GetItemsAll()
    {
        // Sorts a copy so the stored list keeps its insertion order; view_order values 1, 3, 2
        // come back as 1, 2, 3, and items with equal view_order may come back in any order.
        List<rdb_conf_oil_money> itemList = new List<rdb_conf_oil_money>();
        itemList.AddRange(m_BuyList);
        itemList.Sort(delegate(rdb_conf_oil_money info1, rdb_conf_oil_money info2)
        {
            if (info1.view_order > info2.view_order)
            {
                return 1;
            }
            else if (info1.view_order == info2.view_order)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        });
        return itemList;

    }

    public List<rdb_conf_oil_money> GetItemsByType(eOilMoneyItemType type)
    {
        // Returns a new list, which is empty when no item has the requested type.
        List<rdb_conf_oil_money> itemList = new List<rdb_conf_oil_money>();
        foreach (rdb_conf_oil_money item in m_BuyList)
        {
            if ((byte)type == item.item_type)
            {
                itemList.Add(item);
            }
        }
        return itemList;
    }

    //生效销毁
    public static void Destoryme()
    {
        instance = null;
    }

}
