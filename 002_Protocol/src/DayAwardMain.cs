/*
 * Runs the daily login-award panel. OnEnable subscribes to ShowDayAwardBox, copies KartIsFirstDay
 * into needShowAni and calls Refresh. On the first login of a day, Refresh only requests the award
 * from the server; otherwise it fills the awarditems grid from SevenDayLoginConfig. The server
 * reply reaches showAwardlist, which opens the reward popup; that popup chains to the VIP and
 * day-card popups through ShowVip and ShowDayCard, and the chain's end clears KartIsFirstDay and
 * calls Refresh again to draw the grid. Update closes the panel once the grid and all popups are
 * hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Protocol;


public class DayAwardMain : UIMobile {
    public GameObject[] awarditems;
    public UILabel daycount;
    public GameObject close;
    public GameObject awardpopup;
    public GameObject vippopup;
    public GameObject dayCardpopup;
    public GameObject awardlist;


    public UISprite carAtlas;
    public UISprite partAtlas;
    public UISprite itemAtlas;
    public UISprite moneyAtlas;
    public UISprite headAtlas;
    public TweenScale ts;
    [HideInInspector]
    public bool needShowAni;

    /// <summary>
    /// Plays the scale tween from 1 to 0 and deactivates the panel halfway through the tween's
    /// duration.
    /// </summary>
    IEnumerator showCloseAni()
    {
        changeTweenModel(1, 0);
        yield return new WaitForSeconds(ts.duration * 0.5f);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets and replays the tween, then writes the from and to scales for x and y only; z is left
    /// as it is.
    /// </summary>
    void changeTweenModel(float froma, float toa)
    {
        ts.Reset();

        ts.PlayForward();

        ts.from.x = froma;
        ts.from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }

    void  Close()
    {
        OnClose(null);
    }

    public override DIRECTION GetAnchor()
    {
        return DIRECTION.CENTER;
    }

    /// <summary>
    /// Returns the atlas for a reward and writes its sprite name through iconName. needTicket is
    /// reset to false and set only for item type 18 under reward type 6. backname gets the rank
    /// letter C, B, A or S for ranked cars and is otherwise left as passed. Types 1, 3 and 8 map to
    /// fixed money sprites, while types 4 and 6 look the item up. Unknown types or item types fall
    /// back to moneyAtlas.
    /// </summary>
    public UIAtlas GetItemAtlas(int type, int itemId, ref string iconName, ref bool needTicket,ref string backname)
    {
        UIAtlas matlas = null;
        needTicket = false;
        if (type == 1 || type == 3)
        {
            matlas = moneyAtlas.atlas;
            if (type == 1)
            {
                iconName = "qian";
            }
            else if (type == 3)
            {
                iconName = "zhuans";
            }
        }
        else if (type == 6)
        {
            Item item = ItemManager.Instance.GetItemById(itemId);
            // An unknown item id returns null before the moneyAtlas fallback below, so callers
            // must check for null.
            if (item == null)
            {
                return matlas;
            }
            switch (item.item_type)
            {
                case 6: matlas = itemAtlas.atlas; break;
                case 18: needTicket = true; matlas = carAtlas.atlas;
                    switch (item.m_Rank)
                    {
                        case 1: backname = "C"; break;
                        case 2: backname = "B"; break;
                        case 3: backname = "A"; break;
                        case 4: backname = "S"; break;
                    }
                    break;
                case 22: matlas = partAtlas.atlas; break;
                case 23: matlas = itemAtlas.atlas; break;
            }
            iconName = item.asset;
        }
        else if(type == 4)
        {
            Item item = ItemManager.Instance.GetItemById(itemId);
            if (item == null)
            {
                return matlas;
            }
            switch (item.item_type)
            {
                case 1: matlas = carAtlas.atlas;
                    switch (item.m_Rank)
                    {
                        case 1: backname = "C"; break;
                        case 2: backname = "B"; break;
                        case 3: backname = "A"; break;
                        case 4: backname = "S"; break;
                    }
                    break;
                case 3:
                case 4:   matlas = headAtlas.atlas; break;
            }
            iconName = item.asset;
        }
        else if (type == 8)
        {
            matlas = moneyAtlas.atlas;
            iconName = "new quan";
        }

        if (matlas == null)
        {
            matlas = moneyAtlas.atlas;
        }
        return matlas;
    }

    /// <summary>
    /// Close routes here with a null sender. The panel itself is only deactivated when the close
    /// coroutine ends.
    /// </summary>
    public void OnClose(GameObject obj)
    {
		StartCoroutine (showCloseAni ());
     	Core.EventSystem.RaiseShowMask(false);
        Core.EventSystem.newerTutorShow((int)Core.EventSystem.TutorialIndex.GET_GIFT);
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Removes exactly the handlers that OnEnable adds, so repeated enable cycles do not stack
    /// them.
    /// </summary>
    void OnDisable()
    {
        Core.EventSystem.ShowDayAwardBox -= showAwardlist;
        UIEventListener.Get(close).onClick -= OnClose;
        Core.EventSystem.PhpConnectFailure -= Close;
    }

    void OnEnable()
    {
        Core.EventSystem.RaiseNetLoadingHandle(true);
        Core.EventSystem.ShowDayAwardBox += showAwardlist;
        // Captured before Refresh, which clears it after starting today's animation.
        needShowAni = KartOptions.Instance.KartIsFirstDay;
        Refresh();
		changeTweenModel (0,1);
		UIEventListener.Get(close).onClick += OnClose;
        Core.EventSystem.PhpConnectFailure += Close;
    }

    public void Refresh()
    {
        Logic_Manager.Instance.showNetLoading(false);
        awardlist.SetActive(false);
        // On the first login of a day the grid stays hidden until the server reply raises
        // ShowDayAwardBox.
        if (KartOptions.Instance.KartIsFirstDay)
        {
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.DayAwardReq();
        }
        else
        {
            var dic = SevenDayLoginConfig.Instance.config;
            foreach (int key in dic.Keys)
            {
                // Config keys are day numbers starting at 1, so day n fills awarditems[n-1]. A key
                // above the array length would throw.
                DayAward aw = awarditems[key - 1].GetComponent<DayAward>();
                string icon = string.Empty;
                string backname = "A";
                bool needTicket = false;
                UIAtlas atlas = GetItemAtlas(dic[key].item_type, dic[key].item_id, ref icon, ref needTicket, ref backname);
				// A null atlas aborts the whole refresh and leaves the grid hidden. Update then
				// closes the panel unless a popup or the loading screen is showing.
				if (atlas == null)
				{
					return;
				}
                // A sprite name that the atlas lacks falls back to the generic gift icon.
                if (atlas.GetSprite(icon) == null)
                {
                    icon = "icon_gift";
                }

                aw.SetAward(this, key, atlas, dic[key].desc, icon, needTicket, dic[key].doubleviplevel);
            }
            awardlist.SetActive(true);
            awardpopup.SetActive(false);
            // Animates only login days 1 to 28, the same range daycount shows. needShowAni is then
            // cleared so later refreshes do not replay the animation.
            if (needShowAni && KartOptions.Instance.KartLoginDay <= 28 && KartOptions.Instance.KartLoginDay >= 1)
            {
                StartCoroutine(awarditems[KartOptions.Instance.KartLoginDay - 1].GetComponent<DayAward>().ShowAni());
                needShowAni = false;
            }
        }
        // Login days outside 1 to 28 display as 28; for example, both day 35 and day 0 show 28.
        daycount.text = (KartOptions.Instance.KartLoginDay <= 28 && KartOptions.Instance.KartLoginDay >= 1 ? KartOptions.Instance.KartLoginDay : 28).ToString();
    }

    /// <summary>
    /// Handles the server's day-award reply. On a first login it opens the first popup whose
    /// showPopupNum flag is set, in the order reward, VIP, day card, then clears KartIsFirstDay.
    /// Otherwise it hides the mask and every popup.
    /// </summary>
    void showAwardlist()
    {
        Core.EventSystem.RaiseNetLoadingHandle(false);//隐藏网络指示器
        DayAwardPopup pop = awardpopup.GetComponent<DayAwardPopup>();

        if (KartOptions.Instance.KartIsFirstDay)
        {
            if (SevenDayLoginConfig.Instance.showPopupNum[0])
            {
                // If today has no reward, the reward flag is cleared and only the VIP popup is
                // tried; this path never tries the day-card popup.
                SevenDayLoginReward rw = SevenDayLoginConfig.Instance.getSevenDayLoginReward(KartOptions.Instance.KartLoginDay);
                if (rw != null)
                {
                    string icon = string.Empty;
                    bool needTicket = false;
                    string back = "A";
                    LottoAwardInfo award = SevenDayLoginConfig.Instance.getTodayLoginReward();
                    UIAtlas atlas = GetItemAtlas(award.GetItemType(), award.GetItemIdx(), ref icon, ref needTicket, ref back);
					if (atlas == null)
					{
						return ;
					}
                    if (atlas.GetSprite(icon) == null)
                    {
                        icon = "icon_gift";
                    }
                    // The VIP-double badge shows only when the reward names a positive VIP level
                    // that the player's level reaches. For example, reward level 2 with player
                    // level 3 shows it, and reward level 0 never does.
                    pop.SetAward(this, atlas, rw.desc, icon,needTicket, (rw.doubleviplevel <= KartOptions.Instance.VipLevel && rw.doubleviplevel > 0)?true:false, back);

                    awardpopup.SetActive(true);
                }
                else
                {
                    SevenDayLoginConfig.Instance.showPopupNum[0] = false;
                    if (SevenDayLoginConfig.Instance.showPopupNum[1])
                    {
                        ShowVip();
                    }
                }
            }
            else if (SevenDayLoginConfig.Instance.showPopupNum[1])
            {
                ShowVip();
            }
            else if (SevenDayLoginConfig.Instance.showPopupNum[2])
            {
                ShowDayCard();
            }
            // Cleared here so that the Refresh calls made when popups close draw the grid instead
            // of sending another request.
            KartOptions.Instance.KartIsFirstDay = false;
        }
        else
        {
            Core.EventSystem.RaiseShowMask(false);
            awardpopup.SetActive(false);
            vippopup.SetActive(false);
            dayCardpopup.SetActive(false);
        }
    }
    /// <summary>
    /// Opens the day-card popup only when there is a positive silver amount; otherwise nothing
    /// opens.
    /// </summary>
    public void ShowDayCard()
    {
        if (SevenDayLoginConfig.Instance.daycardSilverNum > 0)
        {
            dayCardpopup.GetComponent<DayMouthCardPopup>().SetAward(this);
            dayCardpopup.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the VIP popup only for a player whose VIP level is above 0.
    /// </summary>
    public void ShowVip()
    {
        if (KartOptions.Instance.VipLevel > 0)
        {
            vippopup.GetComponent<DayVipPopup>().SetAward(this);
            vippopup.SetActive(true);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Closes the panel when the grid and every popup are hidden, but waits while the loading
        // screen is shown.
        if (!awardlist.activeSelf && !dayCardpopup.activeSelf && !vippopup.activeSelf && !awardpopup.activeSelf)
        {
            if (!LoadingManager.Instance.loading.gameObject.activeSelf)
            {
                Close();
            }
        }
    }
}
