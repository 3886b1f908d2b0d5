/*
 * Drives one purchasable item cell: it shows a price or an owned count, toggles a selected state
 * through buy events and, for the random-item cell, shows the drawn items. A click adds or removes
 * the product id in ShopItemManager's buy list and sets buyId before raising the buy event.
 * refreshStatus then flips the selection only in the cell whose id equals buyId and rolls the buy
 * list back on failure. A cell counts as the random cell while m_product_id still equals
 * RANDOM_ID. Awake subscribes the handlers and OnDestroy removes them.
 */
using System.Collections.Generic;
using UnityEngine;
using Core;

public class match_item_info : MonoBehaviour
{
    public static int RANDOM_ID = -888;//随机道具ID
    public UnityEngine.GameObject m_GoldImg;
    public UnityEngine.GameObject m_GemImg;
    public UnityEngine.GameObject m_countGO;
    public UILabel m_price;
    public UILabel m_name;
    public UILabel m_count;
    public UISprite m_icon;
    public UISprite m_select_icon;	//选择状态 
    /// <summary>
    /// Cells that never receive show keep this value, so they take the random-item paths in
    /// OnEnable, Start, OnClick and the refresh handlers.
    /// </summary>
    private int m_product_id = RANDOM_ID;//RANDOM_ID代表随机道具
    /// <summary>
    /// Flipped only when a success result for this cell's id arrives in refreshStatus, not at click
    /// time.
    /// </summary>
    private bool m_is_select;	// 选择状态 
    public UISprite m_icon_rand1; //第二个道具，在随机道具信息中

    public UnityEngine.GameObject mysAni;               //开出新道具时的动画
    public UnityEngine.GameObject mysAskImg;    //问好图片

    /// <summary>
    /// The price label is hidden when neither currency icon is on, which is the count mode. The
    /// three flags map directly onto the gold, gem and count objects.
    /// </summary>
    private void ActivePriceTypeIcon(bool gold, bool gem, bool count)
    {
        if(!gold && !gem)
        {
            m_price.gameObject.SetActive(false);
        }else
        {
            m_price.gameObject.SetActive(true);
        }
        m_GoldImg.SetActive(gold);
        m_GemImg.SetActive(gem);
        m_countGO.SetActive(count);
    }

    private void Awake()
    {
        // Paired with the removals in OnDestroy, so the subscriptions stay active while the cell
        // is disabled.
        EventSystem.RefreshQuickStartEvent += refreshStatus;
        EventSystem.RefreshQuickStartRondomItemEvent += refreshRondom;
    }

    public void OnClick()
    {
        //如果非联网，弹出提示框，然后返会
        if(Logic_Manager.Instance.isnetWaiting)
            return;
        // This check runs after the pending-request guard. Without a relay connection, the message
        // box passes ReturnToMainMenu to both of its callbacks.
        if (!RushServer.Inst.IsRelayConn())
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("MAIN_MULTI_ERROR_POPUP"), POPUP_MSG_TYPE.OK, 0, ReturnToMainMenu, ReturnToMainMenu);
            return;
        }
        // The random cell raises the random-item event with false and does not touch the buy list.
        if (m_product_id == RANDOM_ID)
        {//随机道具
            EventSystem.RaiseRandomItem(false);
            return;
        }

        //缓存当前的状态
        if (m_is_select)
           ShopItemManager.Instance.RemoveBuyId(m_product_id);
        else
           ShopItemManager.Instance.AddBuyId(m_product_id);
        //发送指定道具的请求到buyitems中
        ShopItemManager.Instance.buyId = m_product_id;
        // The buy list has already been changed before the request goes out. buyId lets
        // refreshStatus tell which cell the answer belongs to, and refreshStatus reverts the
        // change on failure.
        EventSystem.RaiseMatchBuyItem();
        Logic_Manager.Instance.showNetLoading(true);
        return;

    }

    private void OnDestroy()
    {
        EventSystem.RefreshQuickStartEvent -= refreshStatus;
        EventSystem.RefreshQuickStartRondomItemEvent -= refreshRondom;
    }

    private void OnEnable()
    {
        // Each enable starts the cell deselected, with the mystery animation and the question-mark
        // image showing.
        ResetSelectState();
        // Clicks are blocked in SINGLE and RECORD_AI by turning off the collider. In other modes
        // the collider is turned back on, because a cell may have been disabled before.
        if (KartManager.Instance.parameter_.gameType_ == GameType.SINGLE
            || KartManager.Instance.parameter_.gameType_ == GameType.RECORD_AI)// 单机模式下禁用点击道具功能
        {
            GetComponent<Collider>().enabled = false;
        }
        else
        {
            GetComponent<Collider>().enabled = true;
        }
        if (m_product_id == RANDOM_ID && m_icon_rand1 != null)
        {
            if(mysAni != null)
                mysAni.SetActive(true);
            if (mysAskImg != null)
                mysAskImg.SetActive(true);
            //首次打开显示(问好)+默认价格
            m_icon_rand1.gameObject.SetActive(false);
            m_icon.gameObject.SetActive(false);

            ShopItem itemByType = null;
            // Shows the full price of the first LucciTreasure entry before any draw. If there is
            // no such entry, the price label keeps its text.
            if (ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure).Count > 0)
            {
                itemByType = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
            }

            if (itemByType != null)
            {
                m_price.text = itemByType.price.ToString();
            }
            RefreshRondom();
        }
    }

    //订阅随机道具
    private void refreshRondom(int result, int id1, int id2)
    {
        // Acts only for the random cell and only when result is 0. The label shows half the
        // LucciTreasure price using integer division (100 gives 50, 101 also gives 50), and id1
        // and id2 fill the two icons.
        if ((m_product_id == RANDOM_ID && m_icon_rand1 != null) && result == 0)
        {
            ShopItem randomItem = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
            m_price.text = (randomItem.price / 2).ToString();
            Item itemById = ItemManager.Instance.GetItemById(id1);
            if (itemById != null)
            {
                m_icon.gameObject.SetActive(true);
                m_icon.spriteName = itemById.asset;
            }
            // A purchase is reported for each of the two drawn items, each with the full
            // LucciTreasure price and a quantity of 1.
            iOSEvent.BuyItem(itemById.item_name, 1, randomItem.price);
            itemById = ItemManager.Instance.GetItemById(id2);
            if (itemById != null)
            {
                m_icon_rand1.gameObject.SetActive(true);
                m_icon_rand1.spriteName = itemById.asset;
            }
            iOSEvent.BuyItem(itemById.item_name, 1, randomItem.price);

            if (mysAni != null)
                mysAni.SetActive(false);
            if (mysAskImg != null)
                mysAskImg.SetActive(false);
        }
    }
    /// <summary>
    /// Restores the random cell from the room's stored draw. One or two item ids fill the icons and
    /// hide the question mark, and an empty list hides both icons.
    /// </summary>
    private void RefreshRondom()
    {
        if (m_product_id == RANDOM_ID)
        {
            List<int> items = userData.Instance.mWaitRoomData.GetRandomItems();
            if (items.Count > 0)
            {
                // Uses the same halving as refreshRondom, so a reopened cell shows the same price
                // it showed right after the draw.
                ShopItem randomItem = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
                m_price.text = (randomItem.price / 2).ToString();
                Item itemById = ItemManager.Instance.GetItemById(items[0]);
                if (itemById != null)
                {
                    m_icon.gameObject.SetActive(true);
                    m_icon.spriteName = itemById.asset;
                }
                if (items.Count == 2)
                {
                    itemById = ItemManager.Instance.GetItemById(items[1]);
                    if (itemById != null)
                    {
                        m_icon_rand1.gameObject.SetActive(true);
                        m_icon_rand1.spriteName = itemById.asset;
                    }
                }
                else
                {
                    m_icon_rand1.gameObject.SetActive(false);
                }
                mysAskImg.SetActive(false);
            }
            else
            {
                //显示问好
                m_icon.gameObject.SetActive(false);
                m_icon_rand1.gameObject.SetActive(false);
            }
        }
    }
    //订阅操作
    private void refreshStatus(int result)
    {
        // Only the cell whose id matches the last clicked buyId applies the result. A result of 0
        // flips its selected state and icon to match the buy-list change that OnClick already
        // made.
        if (m_product_id == ShopItemManager.Instance.buyId)
        {//同一个id才允许刷新
           
            if (result == 0)
            {
                if (m_is_select)
                    m_select_icon.gameObject.SetActive(false);
                else
                    m_select_icon.gameObject.SetActive(true);
                m_is_select = !m_is_select;
                return;
            }
            // On failure the change from OnClick is undone: a selected cell's id had been removed,
            // so it is added back, and an unselected cell's id is removed. The result code then
            // decides which message box, if any, appears.
            if (m_is_select)
                ShopItemManager.Instance.AddBuyId(m_product_id);
            else
                ShopItemManager.Instance.RemoveBuyId(m_product_id);

            if (result == 2008 || result == 2011)
            {
                Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("QUICK_START_BUY_NOITEM"), POPUP_MSG_TYPE.OK);
            }
            if (result == 5)
            {
                // The yes button opens the MONEY buy UI, with BUY_LACK filled in with UI_LUCCI.
                // Code 1068 below does the same with UI_SILVER and the DIAMOND buy UI.
                EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")), POPUP_MSG_TYPE.YESORNO, 0, () => { EventSystem.RaiseShowMoneyBuyUI(global::CARD_TYPE.MONEY); },null);
            }
            if (result == 1068)
            {
                EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"),AssetSysTextManager.Inst.GetText("UI_SILVER")), POPUP_MSG_TYPE.YESORNO, 0, () => { EventSystem.RaiseShowMoneyBuyUI(global::CARD_TYPE.DIAMOND); }, null);
            }
        }
        else
        {
            // A failure reported for any other cell also deselects this cell and removes its id
            // from the buy list.
            if (m_is_select && result != 0)
            {//其他的道具失败，需要回滚
                
                ShopItemManager.Instance.RemoveBuyId(m_product_id);
                m_is_select = false;
                m_select_icon.gameObject.SetActive(false);
            }
        }
    }

    //重置状态
    private void ResetSelectState()
    {
        // Clears only the visual state; ids cached in ShopItemManager by earlier clicks stay in
        // the buy list.
        this.m_is_select = false;
        this.m_select_icon.gameObject.SetActive(false);
        if (mysAni != null)
            mysAni.SetActive(true);
        if (mysAskImg != null)
            mysAskImg.SetActive(true);
    }

    private void ReturnToMainMenu()
    {
        EventSystem.RaiseReturnMainFromRoom();
    }

    //显示控件
    public void show(int product_id, byte price_icon, int price, string name, string icon, int count)
    {
        // Assigning an id takes the cell off the random-item paths. SILVER shows the gem icon.
        // GOLD shows xN when count is above 0 (count 3 gives x3) and the gold icon otherwise. Any
        // other price type leaves the icons as they were.
        m_product_id = product_id;
        switch (price_icon)
        {
            case (int)PRICE_TYPE.SILVER:
                ShowPriceTypeGem();
                break;
            case (int)PRICE_TYPE.GOLD:
                if (count > 0)
                {
                    ShowCount();
                    m_count.text = "x" + count;
                }
                else
                {
                    this.ShowPriceTypeGold();
                }
                break;
        }
        // The price text is set even in count mode, where ActivePriceTypeIcon has already hidden
        // its label.
        m_price.text = price.ToString();
        m_name.text = name;
        m_icon.spriteName = icon;
    }
    private void ShowCount()
    {
        ActivePriceTypeIcon(false, false, true);
    }

    private void ShowPriceTypeGem()
    {
        ActivePriceTypeIcon(false, true, false);
    }

    private void ShowPriceTypeGold()
    {
        ActivePriceTypeIcon(true, false, false);
    }

    void Start()
    {
        m_select_icon.gameObject.SetActive(false);
        // For the random cell, the full price and the gold or gem icon come from the first
        // LucciTreasure entry's price and priceType.
        if (m_product_id == RANDOM_ID && m_icon_rand1 != null)
        {
            ShopItem itemByType = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
            m_price.text = itemByType.price.ToString();
            if (itemByType.priceType == (int)PRICE_TYPE.GOLD)
                this.ShowPriceTypeGold();
            else if (itemByType.priceType == (int)PRICE_TYPE.SILVER)
                this.ShowPriceTypeGem();
        }

        // Only turns the collider off; turning it on for the other game types is done in OnEnable.
        if (KartManager.Instance.parameter_.gameType_ == GameType.SINGLE
            || KartManager.Instance.parameter_.gameType_ == GameType.RECORD_AI)
        {// 单机模式下禁用点击道具功能
            this.GetComponent<Collider>().enabled = false;

        }
    }

    void Update()
    {

    }
}
