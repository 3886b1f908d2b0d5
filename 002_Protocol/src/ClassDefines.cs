/*
 * Holds two UI components. KartDetailSmall shows a kart's rarity frame, icon and up to three
 * stars. MatchItem is a shop slot for pre-match items: a NORMAL slot buys one more of a set item,
 * and a RANDOM slot buys a new pair of random items. Purchase requests go out through
 * KartPacketRequest, and the results come back through EventSystem events, which are registered in
 * Start and removed in OnDestroy. Each result event reaches every registered slot, and each slot
 * filters for its own item or position.
 */
using UnityEngine;
using System.Collections.Generic;
using Core;
using Protocol;
using CodeStage.AntiCheat.ObscuredTypes;

public class KartDetailSmall : MonoBehaviour {
    public UISprite[] quality;
    public UISprite caricon;//小车icon

    public UISprite[] stars;


    /// <summary>
    /// Shows the first maxStar of the first three star sprites, so stars needs at least three
    /// entries.
    /// </summary>
    void HideStar(int maxStar)
    {
        for (int i = 0;i<3;++i )
        {
            if (i < maxStar)
            {
                stars[i].gameObject.SetActive(true);
            }
            else
            {
                stars[i].gameObject.SetActive(false);
            } 
        }
    }
    /// <summary>
    /// The number of visible stars comes from the kart definition: three by default, two if
    /// Star3Count is 0, or one if only Star2Count is 0. Star3Count is checked first, so a
    /// definition with both counts at 0 shows two stars.
    /// </summary>
    public void Init(KartGarage garage, string carname, byte prop, byte carqulity, string bgicon, int stars, int id, long uid = 0, int idx = 0)
    {
        this.SetRank((KART_RANK)carqulity);
        this.caricon.spriteName = bgicon;
        SetStar(stars);

        KartDefinition def = KartDefinitionManager.Instance.getKartDefinition(id);

        HideStar(3);
        if (def.Star3Count == 0)
        {
            HideStar(2);
        }
        else if (def.Star2Count == 0)
        {
            HideStar(1);
        } 
    }
    /** 设置车辆稀有度, car rank */
    void SetRank(KART_RANK rank)
    {
        // All rarity frames are hidden first so that at most one shows. Ranks other than C, B, A
        // and S leave every frame hidden, and quality needs four entries.
        for (int i = 0; i < quality.Length; ++i)
        {
            this.quality[i].gameObject.SetActive(false);
        }
        switch (rank)
        {
            case KART_RANK.C:
                this.quality[0].gameObject.SetActive(true);
                break;
            case KART_RANK.B:
                this.quality[1].gameObject.SetActive(true);
                break;
            case KART_RANK.A:
                this.quality[2].gameObject.SetActive(true);
                break;
            case KART_RANK.S:
                this.quality[3].gameObject.SetActive(true);
                break;
        }
    }
    /** 设置星级 */
    void SetStar(int starnum)
    {
        // Example: starnum 2 gives Star, Star, StarBg.
        for (int i = 0; i < 3; ++i)
        {
            if (i < starnum)
            {
                stars[i].spriteName = "Star";
            }
            else
            {
                stars[i].spriteName = "StarBg";
            }
        }
    }
}
public class MatchItem : MonoBehaviour
{
    /// <summary>
    /// The product id a slot keeps until Show assigns a real one.
    /// </summary>
    public static int RANDOM_ID = -888;
    public MATCH_ITEM_TYPE m_ItemType;
    public GameObject m_GoldImg;
    public GameObject m_GemImg;
    public GameObject m_countGO;
    public UILabel m_LabelPrice;
    public UILabel m_count;
    public UISprite m_icon;
    public int itemidx;
  
    public int item_price;
    private int count;

    private int randomIndex;
    private bool m_is_select;
    private int m_product_id = RANDOM_ID;
    private int m_Price;
    private PRICE_TYPE m_PriceType;
    /// <summary>
    /// These statics are shared by every MatchItem. labelColor holds the label colour captured
    /// during the most recent Show call.
    /// </summary>
    private static int m_GoldTotal;
    private static int m_GemLeft;
    private static Color labelColor;

    /// <summary>
    /// 显示价格所需要的图片
    /// </summary>
    private void ActivePriceTypeIcon(bool gold, bool gem, bool count)
    {
        // The price label is hidden whenever neither currency icon is shown.
        if (gold == false && gem == false)
        {
            m_LabelPrice.gameObject.SetActive(false);
        }
        else
        {
            m_LabelPrice.gameObject.SetActive(true);
        }
        if (m_GoldImg != null)
        {
            m_GoldImg.SetActive(gold);
        }
        if (m_GemImg != null)
        {
            m_GemImg.SetActive(gem);
        }     
    }

    /// <summary>
    /// Only RANDOM slots react to this event. A failed purchase is reported only by the slot whose
    /// randomIndex matches the packet's position. Any other slot, or any success, raises
    /// RefreshTop.
    /// </summary>
    public void buyGameItem(BuyGameItemReq packet)
    {
        if (m_ItemType == MATCH_ITEM_TYPE.RANDOM)
        {
            if (packet.GetRep().GetCode() != 0 && packet.GetPosition() == randomIndex)
            {
                EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_SILVER")), POPUP_MSG_TYPE.YESORNO, 0f,
                    () =>
                    {
                        EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.RANK_GEM);
                    }, null);
            }
            else
            {
                if (packet.GetPosition() == randomIndex)
                {
                    // Replaces the stored random items with the two item indices returned by the
                    // server, then redraws this slot from them.
                    userData.Instance.mWaitRoomData.GetRandomItems().Clear();
                    userData.Instance.mWaitRoomData.AddRandomItem(packet.GetRep().GetGameItemIdx1());
                    userData.Instance.mWaitRoomData.AddRandomItem(packet.GetRep().GetGameItemIdx2());
                    KartOptions.Instance.Silver = (ObscuredInt)packet.GetRep().GetSilver();
                    RefreshRondom(randomIndex);
                    EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_SILVER);
                }

                EventSystem.RaiseRefreshTop();
            }
        }
    }

    void BuyItemResult(BuyItemCountReq packet)
    {
        // Every registered slot receives this event. Only slots active in the hierarchy respond,
        // and only the slot whose itemidx matches handles the purchase result.
        if (this.gameObject.activeInHierarchy)
        {
            if (packet.GetItemIdx() == itemidx)
            {
                if (packet.GetRep().GetCode() != 0)
                {//帐户余额不足                
                    // The currency named in the message, and the purchase screen offered, depend
                    // on m_PriceType.
                    Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText(m_PriceType == PRICE_TYPE.GOLD ? "UI_LUCCI" : "UI_SILVER"))
                        , POPUP_MSG_TYPE.YESORNO, 0f, () =>
                        {
                            EventSystem.RaiseShowMoneyBuyUI((m_PriceType == PRICE_TYPE.GOLD ? CARD_TYPE.GOLD : CARD_TYPE.RANK_GEM));
                        }, null);

                }
                else
                {//购买成功
                    // On success, the balances are taken from the reply, one unit is added
                    // locally, and the shown count is read back from ChipsManager.
                    TalkingDataCustomEvent.OnPurchase("BuyItemCount_" + this.itemidx, 1, m_Price);
                    KartOptions.Instance.Lucci = (ObscuredInt)packet.GetRep().GetLucci();
                    KartOptions.Instance.Silver = (ObscuredInt)packet.GetRep().GetSilver();             
                    EventSystem.RaiseRefreshTop();
                    ChipsManager.Instance.AddItemById(this.itemidx, 1);
                    this.count = ChipsManager.Instance.getCountById(itemidx);

                    EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_SILVER);
                    m_count.text
                        = string.Empty + this.count;
                }
            }
            // Runs for every active slot, because any purchase can change the balance. NORMAL
            // slots turn red when Lucci is below m_Price.
            if (m_ItemType == MATCH_ITEM_TYPE.NORMAL && (int)KartOptions.Instance.Lucci < m_Price)
            {
                m_LabelPrice.color = Color.red;
            }
            else
            {
                m_LabelPrice.color = labelColor;
            }
        }
    }

 

    /// <summary>
    /// The purchase request is sent only if the player confirms. Its result comes back through
    /// BuyItemResult.
    /// </summary>
    public void ClickNormalItem()
    {
        Item item = ItemManager.Instance.GetItemById(this.itemidx);
        //购买道具赛前辅助？次|100G
        string str = string.Format(AssetSysTextManager.Inst.GetText("BUY_MATCH_ITEM"), item_price,item.item_name);
        str += "\n" + item.item_desc;
        Logic_Manager.Instance.MessageBox(str, POPUP_MSG_TYPE.YESORNO, 0f
            , () =>
            {
                KartPacketRequest.BuyItemCountRequest((itemidx));
            }, null);
    }

    public void ClickRandomItem()
    {
        // The result comes back through buyGameItem, matched by randomIndex.
        KartPacketRequest.BuyGameItemRequest(randomIndex);
    }

    public int GetProductId()
    {
        return this.m_product_id;
    }

    public bool IsSelected()
    {
        return true;
    }

    public void OnClick()
    {
 
    }

    void OnDestroy()
    {
        UnRegisterEvents();
    }

    void OnEnable()
    {
     
        // Reads the count again on enable so it includes changes made while the slot was hidden.
        count = ChipsManager.Instance.getCountById(itemidx);
    
        m_count.text = string.Empty + count;
    }

    /// <summary>
    /// Shows the random item stored at the given index. An index with no entry, or an entry of 0,
    /// shows the "q" sprite instead. MakePixelPerfect then resizes the icon to fit the new sprite.
    /// </summary>
    public void RefreshRondom(int index)
    {
        this.randomIndex = index;
     
        List<int> itemsList = userData.Instance.mWaitRoomData.GetRandomItems();
        if (itemsList.Count > index && itemsList[index] != 0)
        {
            ShopItem shopItem = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
            Item rondomItem = ItemManager.Instance.GetItemById(itemsList[index]);
            m_icon.spriteName = rondomItem.asset;
        }
        else
            m_icon.spriteName = "q";
        m_icon.MakePixelPerfect();
        m_icon.Update();
    }

    private void RegisterEvents()
    {     
        // Because registration happens in Start, a slot that has never started receives no
        // results. UnRegisterEvents removes handlers using new delegates for the same target and
        // method, which C# treats as equal when removing.
        EventSystem.buyItemCount += new EventSystem.BuyItemCount(this.BuyItemResult);
        EventSystem.buyGameItem += new EventSystem.BuyGameItem(buyGameItem);
    }


    public void Show(int productId,byte price_icon,int price,string icon, int item_idx)
    {
        this.m_product_id = productId;
        this.item_price = price;  
        // price_icon is stored as a PRICE_TYPE and also picks the currency sprite shown at the end
        // of Show.
        this.m_PriceType = (PRICE_TYPE)price_icon;
        count = ChipsManager.Instance.getCountById(item_idx);
        itemidx = item_idx;
  
        m_count.text = string.Empty + count;
        m_LabelPrice.text = price.ToString();
        this.m_Price = price;
        m_icon.spriteName = icon;

        // The colour is captured before any red tint is applied, and it is kept in the shared
        // static field.
        labelColor = m_LabelPrice.color;
        m_count.gameObject.SetActive(true);
        if ((int)KartOptions.Instance.Lucci < m_Price)
        {
            m_LabelPrice.color = Color.red;
        }
        else
        {
            m_LabelPrice.color = labelColor;
        }

        // The sprite on the gold icon is chosen by whether the price is in GOLD.
        m_GoldImg.GetComponent<UISprite>().spriteName = (price_icon != (byte)PRICE_TYPE.GOLD ? "zhuans" : "qian");
    }

    void ShowCount()
    {
        this.ActivePriceTypeIcon(false, false, true);
    }

    void Start()
    {
        if (m_ItemType == MATCH_ITEM_TYPE.RANDOM)
        {
            // A RANDOM slot shows the price of the first LucciTreasure shop item, if there is one.
            List<ShopItem> shopItemList = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure);
            if (shopItemList.Count > 0)
            {
                ShopItem shopItem = shopItemList[0];
                m_LabelPrice.text = shopItem.price.ToString();
            }
        }
        m_GemLeft = (int)KartOptions.Instance.Silver;//第一次赋值
        RegisterEvents();
    }

    private void UnRegisterEvents()
    {      
        EventSystem.buyItemCount -= new EventSystem.BuyItemCount(this.BuyItemResult);
        EventSystem.buyGameItem -= new EventSystem.BuyGameItem(buyGameItem);
    }
}
