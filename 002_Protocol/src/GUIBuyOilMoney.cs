/*
 * Keeps a purchase panel in step with the shared purchase mode and with the player's oil, gold and
 * silver counts. Awake fills the item rows, wires the three tab buttons and draws the counters. It
 * then subscribes to the main-menu refresh event and the shop refresh event, and OnEnable redraws
 * everything again. Picking a tab writes the mode into BuyOilLucciSilveManager.Instance.type_buy
 * and re-runs on_buy_item, and each buyitem row reads that mode when it initialises. The on_charge
 * handlers store a chosen index in KartOptions and then send a message through the message center.
 */
using UnityEngine;

public class GUIBuyOilMoney : MonoBehaviour {
  

    public int idx;


    public UIButton btn_diamond;
    public UIButton btn_gold;
    public UIButton btn_oil;

    public UIButtonMessage button;
    public UILabel labelmoney,labelSilver,labelitemnum,iconsprite;
    /// <summary>
    /// Each row is initialised with its array position, which buyitem turns into a 1-based order
    /// number for the current mode.
    /// </summary>
    public buyitem[] items;
    /// <summary>
    /// One sprite per oil slot; rushOil marks as many leading slots full as there is oil.
    /// </summary>
    public UISprite[] oils;
    // Use this for initialization

    void Awake()
    {
        // Rows are filled before the tab handlers are wired, so the panel shows the current mode
        // straight away.
        on_buy_item();
        EventDelegate.Add(btn_oil.onClick,switch_oilui);
        EventDelegate.Add(btn_gold.onClick, switch_goldlui);
        EventDelegate.Add(btn_diamond.onClick, switch_diamondui);
        // CurrnetOil is cast to int, so any fractional part is dropped before drawing.
        rushOil((int)KartOptions.Instance.CurrnetOil);
        rushGold();
        rushSilver();
        

        // These subscriptions are removed only in OnDestroy, so refreshes keep reaching this panel
        // while it is inactive.
        Core.EventSystem.EventMainMenu += refreshMoneyOilSilver;
        Core.EventSystem.RefreshMoneyshopEvent += on_buy_item;
    }


    /// <summary>
    /// Sets the header for the current mode, then re-initialises every row. A mode matching none of
    /// the three constants leaves the header text as it was, but the rows are still re-initialised.
    /// </summary>
    void on_buy_item()
    {
        if (iconsprite != null)
        {
            if (BuyOilLucciSilveManager.Instance.type_buy == BuyOilLucciSilveManager.TYPE_BUY_OIL)
            {
                iconsprite.text = "购买汽油";
            }
            else if (BuyOilLucciSilveManager.Instance.type_buy == BuyOilLucciSilveManager.TYPE_BUY_LUCCI)
            {
                iconsprite.text = "购买金币";
            }
            else if (BuyOilLucciSilveManager.Instance.type_buy == BuyOilLucciSilveManager.TYPE_BUY_SILVER)
            {
                iconsprite.text = "购买钻石";
            }
        }

        if (items != null)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                items[i].init(i);
            }
        }
    }

    /// <summary>
    /// The chosen index travels through shared KartOptions rather than inside the message, which
    /// carries only the fixed pair 0 and 87.
    /// </summary>
    void on_charge(int idx_)
    {
        KartOptions.Instance.BuyOilMoneyIdx = idx_;
        MonoBehaviourMessage2Param<int, int> onlinemsg = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHCLIENT_MESSAGE);
        onlinemsg.Initialize(0, 87);
        MonoBehaviourExCenter.Instance.SendMessage(0, 1024, onlinemsg);
    }

    /// <summary>
    /// Each numbered handler forwards one fixed index to on_charge.
    /// </summary>
    void on_charge_01()
    {
        on_charge(1100);
    }
    void on_charge_02()
    {
        on_charge(1101);
    }
    void on_charge_03()
    {
        on_charge(1102);
    }
    void on_charge_04()
    {
        on_charge(1003);
    }
    void on_charge_05()
    {
        on_charge(1004);
    }
    void on_charge_06()
    {
        on_charge(1005);
    }
    void on_charge_07()
    {
        on_charge(1100);
    }
    void on_charge_08()
    {
        on_charge(1101);
    }
    void on_charge_09()
    {
        on_charge(1102);
    }
    void on_charge_10()
    {
        on_charge(1103);
    }
    void on_charge_11()
    {
        on_charge(1104);
    }
    void on_charge_12()
    {
        on_charge(1105);
    }
    void on_charge_13()
    {
        on_charge(1200);
    }
    void on_charge_14()
    {
        on_charge(1201);
    }
    void on_charge_15()
    {
        on_charge(1202);
    }
    void on_charge_16()
    {
        on_charge(1203);
    }
    void on_charge_17()
    {
        on_charge(1204);
    }
    void on_charge_18()
    {
        on_charge(1205);
    }

    void on_dimond()
    {
    }

    void on_gold()
    {
    }

    void on_oil()
    {
    }

    void OnDestroy()
    {
        Core.EventSystem.EventMainMenu -= refreshMoneyOilSilver;
        Core.EventSystem.RefreshMoneyshopEvent -= on_buy_item;
    }

    /// <summary>
    /// Repeats the Awake redraw, because counts and mode may have changed while the panel was
    /// hidden.
    /// </summary>
    void OnEnable()
    {
        on_buy_item();

        rushOil((int)KartOptions.Instance.CurrnetOil);
        rushGold();
        rushSilver();
    }

    /// <summary>
    /// Only the counter named by sta is redrawn; any other refresh value is ignored.
    /// </summary>
    void refreshMoneyOilSilver(MenuScene.REFRESH_CONTENT sta)
    {
        if (sta == MenuScene.REFRESH_CONTENT.TOP_OIL)
        {
            rushOil((int)KartOptions.Instance.CurrnetOil);
        }
        else if (sta == MenuScene.REFRESH_CONTENT.TOP_SILVER)
        {
            rushSilver();
        }
        else if (sta == MenuScene.REFRESH_CONTENT.TOP_MOMEY)
        {
            rushGold();
        }
    }

    void rushGold()
    {
        if (labelmoney != null)
        {
             labelmoney.text = KartOptions.Instance.Lucci + "";
        }
    }
    /// <summary>
    /// With five sprites and oil 3, the label is hidden, slots 0–2 get "top_max01" and slots 3–4
    /// get "top_max02". At exactly 5 the label is shown but its text is not rewritten. At 8 the
    /// label reads "+8" and every slot is full. oils must be assigned, because the loop has no null
    /// check.
    /// </summary>
    void rushOil(int oil)
    {
        int nowoil = oil;
        if (nowoil < 5)
        {
            if (labelitemnum != null)
            {
                labelitemnum.gameObject.SetActive(false);
            }
        }
        else if (nowoil == 5)
        {
            if (labelitemnum != null)
            {
                labelitemnum.gameObject.SetActive(true);
            }
        }
        else if (nowoil > 5)
        {
            if (labelitemnum != null)
            {
                labelitemnum.gameObject.SetActive(true);
                labelitemnum.text = "+" + nowoil;
                
            }

        }
        for (int i = 0; i < oils.Length; i++)
        {
            if (nowoil > 0)
            {
                oils[i].spriteName = "top_max01";
            }
            else
            {
                oils[i].spriteName = "top_max02";
            }

            // Counting down once per slot is what turns the oil total into full slots followed by
            // empty ones.
            nowoil--;

        }
    }

    void rushSilver()
    {
        if ( labelSilver != null)
        {
            labelSilver.text = KartOptions.Instance.Silver + "";
        }
    }

    /// <summary>
    /// The diamond tab does not change the mode; it only shows a wait message box.
    /// </summary>
    void switch_diamondui()
    {
        Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("WAIT_A_MOMENT"), POPUP_MSG_TYPE.OK, 0, null, null);
    }

    void switch_goldlui()
    {
        // The mode is changed and the rows rebuilt only when the tab actually differs from the
        // current mode.
        if (BuyOilLucciSilveManager.Instance.type_buy != BuyOilLucciSilveManager.TYPE_BUY_LUCCI)
        {
            BuyOilLucciSilveManager.Instance.type_buy = BuyOilLucciSilveManager.TYPE_BUY_LUCCI;
            on_buy_item();
        }
            
    }

    void switch_oilui()
    {
        if (BuyOilLucciSilveManager.Instance.type_buy != BuyOilLucciSilveManager.TYPE_BUY_OIL)
        {
            BuyOilLucciSilveManager.Instance.type_buy = BuyOilLucciSilveManager.TYPE_BUY_OIL;
            on_buy_item();
        }
    }
}
