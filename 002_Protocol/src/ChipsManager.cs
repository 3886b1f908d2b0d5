/*
 * Lazily created singleton that holds decomposable item counts in a dictionary keyed by item id.
 * Each entry also carries a product id. Lookups by type resolve an item definition through
 * ItemManager, using the key, iItemId or iProductId depending on the method. Destoryme drops the
 * instance so the next access starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipsManager
{

    private static ChipsManager instance_;

    public Dictionary<int, DecomposeItemInfo> myDecomposeItems = new Dictionary<int, DecomposeItemInfo>();

    public static ChipsManager Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new ChipsManager();
            }
            return instance_;
        }
    }

    public void AddItemById(int id, int count)
    {
		// A zero count never creates an empty entry. Negative counts pass through and lower an
		// existing count.
		if (count == 0) {
			return;
		}

        if (myDecomposeItems.ContainsKey(id))
        {
            DecomposeItemInfo info = myDecomposeItems[id];

            info.iCount += count;
        }
        else
        {
            DecomposeItemInfo info = new DecomposeItemInfo();
            info.iItemId = id;
            info.iCount = count;
            myDecomposeItems.Add(id, info);
        }
    }

    /// <summary>
    /// Sets the count on existing ids only. Zero or negative values leave the entry in place, and
    /// getCountById reports them as 0.
    /// </summary>
    public void ChangeItemById(int id, int count)
    {
        if (myDecomposeItems.ContainsKey(id))
        {
            myDecomposeItems[id].iCount = count;
        }
    }

    public static void Destoryme()
    {
        instance_ = null;
    }

    public int getCountById(int id)
    {
        int count = 0;
        if (myDecomposeItems.ContainsKey(id))
        {
            count = myDecomposeItems[id].iCount;
        }

        // Clamps negatives, so callers never see below zero.
        if (count < 0)
        {
            count = 0;
        }
        return count;
    }

    public List<DecomposeItemInfo> GetDecomposeItemsByType(ITEM_TYPE type)
    {
        List<DecomposeItemInfo> itemList = new List<DecomposeItemInfo>();
        foreach (KeyValuePair<int, DecomposeItemInfo> pair in myDecomposeItems)
        {
            // Matches on the item definition of iItemId.
            if (ItemManager.Instance.GetItemById(pair.Value.iItemId).item_type == (byte)type)
            {
                itemList.Add(pair.Value);
            }
        }

        return itemList;
    }

    /// <summary>
    /// Linear scan that returns the first entry with this product id, or null if none matches.
    /// </summary>
    public DecomposeItemInfo GetItemByProductId(int productId)
    {
        foreach (KeyValuePair<int, DecomposeItemInfo> pair in myDecomposeItems)
        {
            if (pair.Value.iProductId == productId)
            {
                return pair.Value;
            }
        }
        return null;
    }

    public int GetItemCountOfType(ITEM_TYPE type)
    {
        int count = 0;
        foreach (KeyValuePair<int, DecomposeItemInfo> pair in myDecomposeItems)
        {
            // Resolves the type through the dictionary key and counts matching entries, not their
            // quantities.
            if (ItemManager.Instance.GetItemById(pair.Key).item_type == (byte)type)
            {
                count += 1;
            }
        }

        return count;
    }

    public List<DecomposeItemInfo> GetKartDecomposeItems()
    {
        List<DecomposeItemInfo> itemList = new List<DecomposeItemInfo>();
        foreach (KeyValuePair<int, DecomposeItemInfo> pair in myDecomposeItems)
        {
            // Unlike GetDecomposeItemsByType, this uses the product's type, so it lists entries
            // whose product is a vehicle.
            if (ItemManager.Instance.GetItemById(pair.Value.iProductId).item_type == (byte)ITEM_TYPE.Vehicle)
            {
                itemList.Add(pair.Value);
            }

        }

        return itemList;
    }

    /// <summary>
    /// Returns 0 when the id is absent.
    /// </summary>
    public int GetProductIdById(int id)
    {
        foreach (KeyValuePair<int, DecomposeItemInfo> pair in myDecomposeItems)
        {
            if (pair.Key == id)
            {
                return pair.Value.iProductId;
            }
        }
        return 0;
    }

    public List<DecomposeItemInfo> GetRoleDecomposeItems()
    {
        List<DecomposeItemInfo> itemList = new List<DecomposeItemInfo>();
        foreach (KeyValuePair<int, DecomposeItemInfo> pair in myDecomposeItems)
        {
            // Entries whose product has type TypeA, TypeB or TypeC are kept.
            switch (ItemManager.Instance.GetItemById(pair.Value.iProductId).item_type)
            {
                case (byte)ITEM_TYPE.TypeA:
                case (byte)ITEM_TYPE.TypeB:
                case (byte)ITEM_TYPE.TypeC:
                    itemList.Add(pair.Value);
                    break;
            }

        }

        return itemList;
    }

    public void RemoveItemById(int id, int count)
    {
        if (myDecomposeItems.ContainsKey(id))
        {
            DecomposeItemInfo info = myDecomposeItems[id];
            info.iCount -= count;
            // Removing 5 from a count of 3 gives -2. The count is set to 0 and the entry is
            // dropped.
            if (myDecomposeItems[id].iCount <= 0)
            {
                myDecomposeItems[id].iCount = 0;
                myDecomposeItems.Remove(id);
            }
        }
    }

    public void updateCountByProductId(int productId, int count)
    {
        bool exist = false;
        int id = -1;
        // Updates only the first entry with this product id.
        foreach (KeyValuePair<int, DecomposeItemInfo> pair in myDecomposeItems)
        {
            if (pair.Value.iProductId == productId)
            {
                exist = true;
                pair.Value.iCount = count;
                id = pair.Key;
                break;
            }
        }

        // The removal happens after the loop because removing during foreach would make the
        // enumerator throw.
        if (exist && count <= 0)
        {
            myDecomposeItems.Remove(id);
        }
    }
}
