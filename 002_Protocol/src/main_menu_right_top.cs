/*
 * Drives the main menu's top-right bar: mail and settings buttons, a buy button, and the gold,
 * diamond and oil displays. While enabled it listens for menu refreshes and mail-count replies and
 * asks the game server for the mail count. It also rotates the three displays through their
 * starting positions every five seconds with y-axis tweens. OnDisable undoes the subscriptions and
 * the repeating call, so each OnEnable starts from the original layout.
 */
using UnityEngine;

public class main_menu_right_top : UIMobile
{
    public UIImageButton mail_btn;
    public UIImageButton set_btn;
    public GameObject mail_icon_new;
    public UIButton buy_btn;
    public UILabel gold;
    public UILabel diamond;
    public GameObject oil;
    public UILabel oil_count;
    public UISprite[] oil_list;
    public GameObject mail_set_obj;

    /// <summary>
    /// Rotation phase, cycling through 1, 2 and 0 on successive switchBuyUi calls.
    /// </summary>
    private int m_iBuyType = 0;

    /// <summary>
    /// The three starting local positions act as fixed slots that the displays rotate through.
    /// </summary>
    private Vector3 m_goldPos;
    private Vector3 m_diamondPos;
    private Vector3 m_oilPos;

    private TweenPosition m_moveGold = null;
    private TweenPosition m_moveDiamond = null;
    private TweenPosition m_moveOil = null;

    /// <summary>
    /// Set on the first and second rotation ticks, so each tween is enabled when it is first used
    /// after an enable.
    /// </summary>
    private bool m_bStartedFirst = false;
    private bool m_bStartedSecond = false;

    /// <summary>
    /// Each display needs a TweenPosition. The tweens stay disabled until switchBuyUi first starts
    /// them.
    /// </summary>
    void Awake()
    {
        m_goldPos = gold.transform.localPosition;
        m_diamondPos = diamond.transform.localPosition;
        m_oilPos = oil.transform.localPosition;

        m_moveGold = gold.gameObject.GetComponent<TweenPosition>();
        m_moveDiamond = diamond.gameObject.GetComponent<TweenPosition>();
        m_moveOil = oil.GetComponent<TweenPosition>();
        m_moveGold.enabled = false;
        m_moveDiamond.enabled = false;
        m_moveOil.enabled = false;
    }

    private void buy_item()
    {
        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.NONE);
    }

    /// <summary>
    /// Only the y values of from and to are replaced; x and z keep whatever the tween already
    /// holds. Reset runs first so that Play starts from the new start point.
    /// </summary>
    private void changeTweenModel(TweenPosition move, Vector3 from, Vector3 to)
    {
        move.Reset();
        move.from.y = from.y;
        move.to.y = to.y;
        move.Play();
    }

    public void getMailCount(int count)
    {
        if (count > 0)
        {
            mail_icon_new.SetActive(true);
        }
        else
        {
            mail_icon_new.SetActive(false);
        }
    }

    void OnDisable()
    {
        // These unsubscriptions pair with OnEnable, so repeated enabling does not stack handlers
        // or repeating calls.
        Core.EventSystem.EventMainMenu -= refresh;
        Core.EventSystem.OnMailCountPacketRecv -= getMailCount;

        CancelInvoke("switchBuyUi");

        m_moveGold.enabled = false;
        m_moveDiamond.enabled = false;
        m_moveOil.enabled = false;
    }

    /// <summary>
    /// Restores the slots, flags and phase, so a disable in mid-rotation leaves no display out of
    /// place.
    /// </summary>
    void OnEnable()
    {
        mail_icon_new.SetActive(false);

        m_moveGold.Reset();
        m_moveDiamond.Reset();
        m_moveOil.Reset();

        m_bStartedFirst = false;
        m_bStartedSecond = false;

        gold.transform.localPosition = m_goldPos;
        diamond.transform.localPosition = m_diamondPos;
        oil.transform.localPosition = m_oilPos;

        gold.text = KartOptions.Instance.Lucci.ToString();
        diamond.text = KartOptions.Instance.Silver.ToString();
        refreshOil((int)KartOptions.Instance.CurrnetOil);
        Core.EventSystem.EventMainMenu += refresh;
        Core.EventSystem.OnMailCountPacketRecv += getMailCount;

        m_iBuyType = 0;

        // The first rotation comes 5 s after enabling, then every 5 s.
        InvokeRepeating("switchBuyUi", 5, 5);

        MailListPacket MailListpacket = new MailListPacket();
        MailListpacket.msgType = MailListPacket.MSG_TYPE.GETCOUNT;
        // The reply comes back through OnMailCountPacketRecv to getMailCount, which shows the
        // new-mail icon when the count is above zero.
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, MailListpacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private void OnTweenFinish()
    {
    }

    private void refresh(MenuScene.REFRESH_CONTENT sta)
    {
        if (sta == MenuScene.REFRESH_CONTENT.TOP_MOMEY)
        {
            gold.text = KartOptions.Instance.Lucci.ToString();
        }
        if (sta == MenuScene.REFRESH_CONTENT.TOP_SILVER)
        {
            diamond.text = KartOptions.Instance.Silver.ToString();
        }
        if (sta == MenuScene.REFRESH_CONTENT.TOP_OIL)
        {
            refreshOil((int)KartOptions.Instance.CurrnetOil);
        }
    }

    /// <summary>
    /// Five icons form the base display, and extra oil shows as a label. With 3, the label is
    /// hidden and icons 0–2 show "oil1". With 5, the label reads "MAX". With 7, it reads "+2". With
    /// a negative count, the label is hidden and every icon shows "oil2".
    /// </summary>
    private void refreshOil(int iOilCount)
    {
        if (iOilCount < 5)
        {
            oil_count.gameObject.SetActive(false);
        }
        else if (iOilCount == 5)
        {
            oil_count.gameObject.SetActive(true);
            oil_count.text = "MAX";
        }
        else if (iOilCount > 5)
        {
            oil_count.gameObject.SetActive(true);
            oil_count.text = "+" + (iOilCount - 5).ToString();
        }

        for (int nIndex = 0; nIndex < oil_list.Length; ++nIndex )
        {
            if (nIndex < iOilCount)
            {
                oil_list[nIndex].spriteName = "oil1";
            }else
            {
                oil_list[nIndex].spriteName = "oil2";
            }
        }
    }

    public void show_seven_day(GameObject obj)
    {
        Core.EventSystem.RaiseWindowVisible(UISTATE.SEVEN_DAY_LOGIN, true);
    }

    public void showMailList(GameObject obj)
    {
        Core.EventSystem.RaiseWindowCreate(UISTATE.MAIN_MENU_MAIL_LIST);
        Core.EventSystem.CloseSetting();
        Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_MAIL_LIST, true);
    }

    void showSetPanel(GameObject obj)
    {
        Core.EventSystem.RaiseWindowCreate(UISTATE.SETTING);
        Core.EventSystem.CloseMailBox();
        Core.EventSystem.RaiseWindowVisible(UISTATE.SETTING, true);
    }

    void Start()
    {
        UIEventListener.Get(mail_btn.gameObject).onClick = showMailList;
        UIEventListener.Get(set_btn.gameObject).onClick = showSetPanel;

        EventDelegate.Add(buy_btn.onClick, buy_item);

        EventDelegate.Add(m_moveGold.onFinished, OnTweenFinish);
        EventDelegate.Add(m_moveDiamond.onFinished, OnTweenFinish);
        EventDelegate.Add(m_moveOil.onFinished, OnTweenFinish);
    }

    /// <summary>
    /// Each tick, the display in the gold slot slides to the oil slot's y, the one in the diamond
    /// slot slides to the gold slot's y, and the one in the oil slot jumps to the diamond slot.
    /// Phase 1, for example, moves gold downward, diamond upward, and places oil at the diamond
    /// slot.
    /// </summary>
    void switchBuyUi()
    {
        if (!m_bStartedFirst)
        {
            m_moveGold.enabled = true;
            m_moveDiamond.enabled = true;
            m_bStartedFirst = true;
        }
        else if (!m_bStartedSecond)
        {
            m_moveOil.enabled = true;
            m_bStartedSecond = true;
        }

        ++m_iBuyType;

        // Wraps the counter after 2 back to 0, so phases repeat every three ticks.
        if (m_iBuyType > 2)
        {
            m_iBuyType = 0;
        }

        if (m_iBuyType == 1)
        {
            changeTweenModel(m_moveGold, m_goldPos, m_oilPos);
            changeTweenModel(m_moveDiamond, m_diamondPos, m_goldPos);
            oil.transform.localPosition = m_diamondPos;
        }
        else if (m_iBuyType == 2)
        {
            changeTweenModel(m_moveDiamond, m_goldPos, m_oilPos);
            changeTweenModel(m_moveOil, m_diamondPos, m_goldPos);
            gold.transform.localPosition = m_diamondPos;
        }
        else if (m_iBuyType == 0)
        {
            changeTweenModel(m_moveOil, m_goldPos, m_oilPos);
            changeTweenModel(m_moveGold, m_diamondPos, m_goldPos);
            diamond.transform.localPosition = m_diamondPos;
        }
    }
}
