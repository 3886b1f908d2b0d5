/*
 * Runs a two-item random draw panel. Awake wires the close, sure and cancel buttons to closeUi,
 * which raises RaiseRandomItem(true), and both again buttons to random_again, which requests a new
 * draw and shows the network loading overlay. OnEnable shows the price of the first LucciTreasure
 * shop item and subscribes refreshRondom, and OnDisable unsubscribes it, so results only reach the
 * panel while it is enabled. On a successful result, refreshRondom fills both slots, stores the
 * two ids in the wait-room data and switches to the half-price redraw buttons. ResetRandom
 * restores the placeholder state when no ids are stored.
 */
using UnityEngine;
using System;

public class Random_item_Ui : MonoBehaviour {

    public UIButton bt_close;
    public UIButton bt_again;
    public UIButton bt_sure;

    public UILabel item_name;
    public UILabel item2_name;

    public UISprite item_icon;
    public UISprite item2_icon;

    public UILabel again_money_num;
    public UILabel again_money_num2;

    [SerializeField]
    private UISprite goldIcon;
    [SerializeField]
    private UISprite gemIcon;
    public UISprite againGoldIcon;
    public UISprite againGemIcon;

    public UILabel item_info;
    public UILabel item2_info;

    public UILabel random_text_label;

    public UIButton bt_again_cancel;
    public UIButton bt_again_again;

    public GameObject aniPrefab;
    public GameObject aniPrefab2;

    /// <summary>
    /// Sprite name given to both icons by ResetRandom while no drawn item is shown.
    /// </summary>
    private string m_DefaultImgName = "q";

    /// <summary>
    /// Handlers are registered once per component lifetime, and each null check lets a prefab leave
    /// out any of the five buttons.
    /// </summary>
    void Awake() {
        if (bt_close != null)
        {
            EventDelegate.Add(bt_close.onClick, closeUi);
        }

        if (bt_again != null)
        {
            EventDelegate.Add(bt_again.onClick, random_again);
        }

        if (bt_sure != null) {
            EventDelegate.Add(bt_sure.onClick, closeUi);
        }

        if (bt_again_cancel != null) {
            EventDelegate.Add(bt_again_cancel.onClick, closeUi);
        }

        if (bt_again_again != null) {
            EventDelegate.Add(bt_again_again.onClick, random_again);
        }
    }

    void closeUi()
    {
        Core.EventSystem.RaiseRandomItem(true);
    }

    void OnDisable() {

        Core.EventSystem.RefreshQuickStartRondomItemEvent -= refreshRondom;
    }

    void OnEnable()
    {
        // A priceType of 3 shows the gold icons and 2 shows the gem icons. Any other value leaves
        // both icon pairs as they were.
        if (ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure).Count >= 1)
        {
            ShopItem shop_item = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
            again_money_num.text = shop_item.price.ToString();

            if (shop_item.priceType == 3)
            {
                ShowGoldIcon();
            }
            else if (shop_item.priceType == 2)
            {
                ShowGemIcon();
            }
        }
        // Because OnDisable removes this handler, repeated enable and disable cycles never
        // register refreshRondom twice.
        Core.EventSystem.RefreshQuickStartRondomItemEvent += refreshRondom;
        // When earlier draw ids are still stored, the panel keeps the results it already shows
        // instead of going back to placeholders.
        if (userData.Instance.mWaitRoomData.GetRandomItems().Count < 1) {
            ResetRandom();
        }
    }

    void random_again()
    {
        Core.EventSystem.RaiseRandomMatchItem();
        // Nothing in this class turns the loading overlay off.
        Logic_Manager.Instance.showNetLoading(true);
    }

    /// <summary>
    /// Only result 0 updates the panel. Any other result leaves every label, icon and stored id
    /// unchanged.
    /// </summary>
    void refreshRondom(int result, int id1, int id2)
    {
        if (result == 0)
        {
            Item item1 = ItemManager.Instance.GetItemById(id1);
            item_name.text = item1.item_name;
            item_info.text = item1.item_desc;
            item_icon.spriteName = item1.asset;

            Item item2 = ItemManager.Instance.GetItemById(id2);
            item2_name.text = item2.item_name;
            item2_info.text = item2.item_desc;
            item2_icon.spriteName = item2.asset;

            // This expects at least one LucciTreasure entry. A redraw costs half the base price,
            // so a price of 100 shows 50 on both price labels.
            ShopItem shop_item = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
            again_money_num.text = (shop_item.price / 2).ToString();
            random_text_label.text = AssetSysTextManager.Inst.GetText("RANDOM_AGAIN");

            // The stored list is reset before both ids are added, so a later OnEnable finds the
            // list non-empty and skips ResetRandom.
            userData.Instance.mWaitRoomData.ResetRandomItems();
            userData.Instance.mWaitRoomData.AddRandomItem(id1);
            userData.Instance.mWaitRoomData.AddRandomItem(id2);

            again_money_num2.text = (shop_item.price / 2).ToString();

            // This swaps the single again button for the redraw and cancel pair, and hides the
            // draw animations so the real icons show.
            bt_again.gameObject.SetActive(false);
            bt_again_again.gameObject.SetActive(true);
            bt_again_cancel.gameObject.SetActive(true);
            aniPrefab.gameObject.SetActive(false);
            aniPrefab2.gameObject.SetActive(false);
            item_icon.gameObject.SetActive(true);
            item2_icon.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// This shows the animation objects, hides the icons, and sets the full price with the
    /// RANDOM_ONCE text. It does not change which of the again buttons are visible.
    /// </summary>
    void ResetRandom()
    {
        aniPrefab.gameObject.SetActive(true);
        aniPrefab2.gameObject.SetActive(true);
        item_icon.gameObject.SetActive(false);
        item2_icon.gameObject.SetActive(false);

        item_name.text = AssetSysTextManager.Inst.GetText("RANDOM_ITEM");
        item_info.text = string.Empty;
        item_icon.spriteName = m_DefaultImgName;

        item2_name.text = AssetSysTextManager.Inst.GetText("RANDOM_ITEM");
        item2_info.text = string.Empty;
        item2_icon.spriteName = m_DefaultImgName;

        if (ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure).Count > 0)
        {
            ShopItem shop_item = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
            again_money_num.text = shop_item.price.ToString();
            random_text_label.text = AssetSysTextManager.Inst.GetText("RANDOM_ONCE");
        }
    }

    /// <summary>
    /// The main and redraw price icons are switched as a pair, so both show the same currency.
    /// </summary>
    private void ShowGemIcon()
    {
        gemIcon.enabled = true;
        againGemIcon.enabled = true;
        goldIcon.enabled = false;
        againGoldIcon.enabled = false;
    }

    private void ShowGoldIcon()
    {
        goldIcon.enabled = true;
        againGoldIcon.enabled = true;
        gemIcon.enabled = false;
        againGemIcon.enabled = false;
    }

	void Start () {
	
	}
}
