/*
 * Builds a list of selectable match-item entries from the shop catalogue each time the object is
 * enabled, and sends the product ids of the selected entries to the server. OnEnable hides the
 * template object and calls ShowMatchItems. ShowMatchItems destroys the clones from the last
 * build, clones the template once for each MATCH_ITEM shop entry under the grid, and asks the grid
 * to reposition. confirmItem reads the selection state from the same list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class match_item : MonoBehaviour
{
    /// <summary>
    /// Holds the MatchItem components of the clones built by the last ShowMatchItems call. It is
    /// cleared and rebuilt on each enable, and confirmItem reads selection from it.
    /// </summary>
    private List<MatchItem> m_MatchItemList = new List<MatchItem>();
    public UnityEngine.GameObject m_NormalItemObj;
    public UIGrid m_MatchItemGrid;
    public UnityEngine.GameObject m_RandItemObj;
    public UnityEngine.GameObject RandomItemObj;

    public match_item()
    {
    }
    private void Awake()
    {
    }

    private void confirmItem(UnityEngine.GameObject obj)
    {
        List<int> items = new List<int>();
        for (int i = 0; i < this.m_MatchItemList.Count; i++)
        {
            if (this.m_MatchItemList[i].IsSelected())
            {
                items.Add(this.m_MatchItemList[i].GetProductId());
            }
        }
        KartPacketRequest.RushPVEMatchItemRequest(items);
    }

    private void OnDisable()
    {
    }
    private void OnEnable()
    {
        // The template stays inactive so that only its clones appear in the grid; each clone is
        // activated on its own below.
        this.m_NormalItemObj.SetActive(false);
        this.ShowMatchItems();
    }

    private void ShowMatchItems()
    {
        List<ShopItem> shopItemsByType = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_ITEM);
        // Entries from a previous enable are removed before the current ones are built.
        for (int i = 0; i < this.m_MatchItemList.Count; i++)
        {
            if (null != this.m_MatchItemList[i])
            {
                UnityEngine.Object.Destroy(this.m_MatchItemList[i].gameObject);
            }
        }
        this.m_MatchItemList.Clear();
        if (shopItemsByType.Count > 0)
        {
            int itemIndex = 0;
            foreach (ShopItem shopItem in shopItemsByType)
            {
                itemIndex++;
                var obj = UnityEngine.Object.Instantiate(m_NormalItemObj) as UnityEngine.GameObject;
                if (null != obj)
                {
                    // The counter is incremented before use, so clones are named item1, item2 and
                    // so on.
                    obj.name = "item" + itemIndex;
                    obj.transform.parent = this.m_MatchItemGrid.transform;
                    obj.transform.localPosition = UnityEngine.Vector3.zero;
                    obj.transform.localRotation = UnityEngine.Quaternion.identity;
                    obj.transform.localScale = UnityEngine.Vector3.one;
                    Item itemById = ItemManager.Instance.GetItemById(shopItem.itemId);
                    obj.SetActive(true);
                    MatchItem component = obj.GetComponent<MatchItem>();
                    if (null != component)
                    {
                        this.m_MatchItemList.Add(component);
                        // The owned count comes from ChipsManager, keyed by the catalogue item's
                        // idx, while the icon comes from the item's asset.
                        component.Show(shopItem.productId, shopItem.priceType, shopItem.price, itemById.asset, ChipsManager.Instance.getCountById(itemById.idx));
                    }
                }
            }
        }
        // Asks the grid to lay out its new children. With no catalogue entries it is repositioned
        // with no children.
        this.m_MatchItemGrid.repositionNow = true;
    }
    public void ShowRandomItem()
    {
        RandomItemObj.SetActive(true);
    }
}
