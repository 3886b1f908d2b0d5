/*
 * Runs the three-slot shop that sells rank gems. Each time the panel is enabled, RefreshShop
 * reloads the RankGem items from UserBuyManager. It then fills the label and icon lists, which run
 * in parallel with itemList by index. BuyGem1–3 route to BuyGem with slots 0–2. BuyGem checks the
 * player's balance in the item's currency. When the balance falls short, it shows a yes/no prompt
 * that opens the currency purchase UI. Otherwise it raises a buy request with the item's idx.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankGemShop : MonoBehaviour
{
    /// <summary>
    /// Stays null until the first OnEnable, and BuyGem does nothing while it is null.
    /// </summary>
    private List<ConfigPacket.rdb_conf_oil_money> itemList;
    [SerializeField]
    private List<UILabel> m_LabelPriceList;
    [SerializeField]
    private List<UILabel> m_LabelCountList;
    [SerializeField]
    private List<UILabel> m_LabelAddCountList;
    [SerializeField]
    private List<UISprite> m_SpriteGoldIconList;
    [SerializeField]
    private List<UISprite> m_SpriteSilverIconList;

    public RankGemShop()
    {
    }

    private void BuyGem(int index)
    {
        if (this.itemList != null)
        {
            PRICE_TYPE money_type = (PRICE_TYPE) this.itemList[index].money_type;
            if (money_type != PRICE_TYPE.SILVER)
            {
                // The comparison uses <=, so an exactly equal balance also counts as short. For
                // example, 100 Lucci against a price of 100 still shows the prompt.
                if ((money_type == PRICE_TYPE.GOLD) && ((int) KartOptions.Instance.Lucci <= this.itemList[index].money_num))
                {
                    // Choosing yes opens the purchase UI with CARD_TYPE.MONEY. For silver, the
                    // branch below uses CARD_TYPE.DIAMOND.
                    MessageCallBack okCallback = () => {
                        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY);
                    };
                    // The BUY_LACK text is formatted with the currency's display name, and the
                    // return skips the buy request.
                    Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")), POPUP_MSG_TYPE.YESORNO, 0f, okCallback, null);
                    return;
                }
            }
            else if ((int) KartOptions.Instance.Silver <= this.itemList[index].money_num)
            {
                MessageCallBack okCallback = () => {
                    Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.DIAMOND);
                };
                Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_SILVER")), POPUP_MSG_TYPE.YESORNO, 0f, okCallback, null);
                return;
            }
            // Price types other than silver or gold skip both balance checks and reach this
            // request directly.
            Core.EventSystem.RaiseBuyItemReq(this.itemList[index].idx);
        }
    }

    private void BuyGem1()
    {
        this.BuyGem(0);
    }

    private void BuyGem2()
    {
        this.BuyGem(1);
    }

    private void BuyGem3()
    {
        this.BuyGem(2);
    }

    private void Close()
    {
        base.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        this.RefreshShop();
    }

    private void RefreshShop()
    {
        this.itemList = UserBuyManager.Instance.GetItemsByType(ConfigPacket.eOilMoneyItemType.RankGem);
        // Every UI list must have at least as many elements as itemList, or indexing throws.
        for (int i = 0; i < this.itemList.Count; i++)
        {
            this.m_LabelPriceList[i].text = this.itemList[i].money_num.ToString();
            this.m_LabelCountList[i].text = AssetSysTextManager.Inst.GetText("GEM_COUNT_PRE") + this.itemList[i].item_num.ToString();
            this.m_LabelAddCountList[i].text = AssetSysTextManager.Inst.GetText("GEM_ADD_PRE") + this.itemList[i].item_add_num.ToString();
            // For a price type other than silver or gold, both icons keep whatever state they had
            // before.
            switch (((PRICE_TYPE) this.itemList[i].money_type))
            {
                case PRICE_TYPE.SILVER:
                    this.m_SpriteGoldIconList[i].enabled = false;
                    this.m_SpriteSilverIconList[i].enabled = true;
                    break;

                case PRICE_TYPE.GOLD:
                    this.m_SpriteGoldIconList[i].enabled = true;
                    this.m_SpriteSilverIconList[i].enabled = false;
                    break;
            }
        }
    }
}
