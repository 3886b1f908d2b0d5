/*
 * Shows a paged grid of common-mall entries and the player's VIP progress inside the shop window.
 * OnEnable looks up the atlas sprites, the VIP detail object and the kartShop parent under the
 * "shop" object. Refresh then reloads the entries, sets allpages to their count and hands off to
 * the base DispachPage, and the RefreshPage override fills the reused slot pool for the current
 * page. Entry j goes to slot j % BIGSTEP, and Start sets BIGSTEP to the slot count. VIP labels are
 * rebuilt on enable and again whenever Core.EventSystem.RefreshShop fires, until OnDisable
 * unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;


public class KartShopCommon : shop_moveCommon
{
    public enum CommonType
    {
        ECT_ORNAMENT,
        ECT_GIFT
    }


	public enum COMMON_SHOP_TYPE
	{
        TYPE_1 = 10,
        TYPE_2 = -700,
        TYPE_3 = -1400
	}

    private int curidx;
    private int curuid;

    public UIScrollView ornamentpage;             //饰品商店页面
    /// <summary>
    /// Fixed pool of slot views reused for every page; an entry's slot is its list index modulo
    /// BIGSTEP.
    /// </summary>
    public KartShopDetail[] ornamentItems;

    public UISprite roleAtlas;
    public UISprite carAtlas;
    public UISprite giftAtlas;

    private List<t_conf_mall> malls;

    [HideInInspector]
	public CommonType ctype;

    private bool needRecountPage = false;

    public kartShop mParent;

    public GameObject vipBtn;
    public GameObject vipDetail;

    public UISprite spVipLevel;
    public UISlider vipProcess;
    public UILabel vipCost;
    public UILabel vipLevel;
    public GameObject vipchild;

    

    private void DispachPageRes()
    {

    }

    /// <summary>
    /// Maps a mall entry's icon type to the atlas its sprite lives in: 1 is role, 2 is car and 3 is
    /// gift. Any other value yields null, which Init then assigns as the icon atlas.
    /// </summary>
    UIAtlas GetAtlas(int icontype)
    {       
        if (icontype == 1)
            return roleAtlas.atlas;
        else if (icontype == 2)
            return carAtlas.atlas;
        else if (icontype == 3)
            return giftAtlas.atlas;
        else
            return null;
    }

    private void OnDisable()
    {
        // Pairs with the subscription in OnEnable so that re-enabling the panel does not attach
        // RefreshVip twice.
        Core.EventSystem.RefreshShop -= RefreshVip;
    }

	private void  OnEnable() 
	{        
        GameObject shop = GameObject.Find("shop");
        roleAtlas = shop.transform.Find("Child/TempAtlas/Char").GetComponent<UISprite>();
        carAtlas = shop.transform.Find("Child/TempAtlas/Car").GetComponent<UISprite>();
        giftAtlas = shop.transform.Find("Child/TempAtlas/Item").GetComponent<UISprite>();
        vipDetail = shop.transform.Find("Child/VIPDetail").gameObject;
        mParent = shop.GetComponent<kartShop>();
        if (currentpage == 1)
        {
            leftArrow.gameObject.SetActive(false);
        }
        Refresh();
        Core.EventSystem.RefreshShop += RefreshVip;

        // allpages holds the entry count, so this is a ceiling division into pages. With STEP 4
        // and 10 entries, 10 % 4 is 2, giving 10 / 4 + 1 = 3 pages; with 8 entries it gives
        // exactly 2.
        int templatePages = allpages % STEP != 0 ? allpages / STEP + 1 : allpages / STEP;

        if (templatePages == 1)
        {
            rightArrow.gameObject.SetActive(false);
            leftArrow.gameObject.SetActive(false);
        }
	}
	

	private void onOrnamentDragFinish()
	{
        
	}

	private void onScrollFinish()
	{
        
	}

    
	private void OnVipDetail(GameObject obj)
    {
        Core.EventSystem.RaiseWindowVisible(UISTATE.VIPDETAIL, true);
    }


    

    public void Refresh()
    {
        for (int i = 0; i < ornamentItems.Length; ++i)
        {
            ornamentItems[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < pages.Length; ++i)
        {
            if (i == 0)
                pages[i].SetActive(true);
            else
                pages[i].SetActive(false);           
        }

        malls = KartMallConfig.Instance.GetMallsByType(KartMallConfig.MALL_TYPE.EMT_COMMON);
        allpages = malls.Count;
        DispachPage();

        spVipLevel.spriteName = "VIP_" + KartOptions.Instance.VipLevel;

        t_conf_vip templevel = KartVipConfig.Instance.GetNextLevel(KartOptions.Instance.VipLevel);

        if (templevel != null)
        {
            vipLevel.text = "VIP" + templevel.GetVip_level();
            vipchild.SetActive(true);
            // Progress is the lifetime silver total over the next level's requirement: 300 of 1000
            // puts 0.3 on the slider and 700 in the cost label.
            float v = (float)KartOptions.Instance.silverTotalNum / (float)templevel.GetCond_silver_num();
            vipProcess.value = v;
            vipCost.text = (templevel.GetCond_silver_num() - KartOptions.Instance.silverTotalNum).ToString();
        }
        else
        {
            // With no next level, the remaining-cost block is hidden and the current level is
            // shown instead.
            vipLevel.text = "VIP_" + KartOptions.Instance.VipLevel;
            vipchild.SetActive(false);
        }

        // Level 5 overrides whatever was set above with "MAX" and a full bar.
        if (KartOptions.Instance.VipLevel == 5)
        {
            vipLevel.text = "MAX";
            vipProcess.value = 1.0f;
        }
    }

    /// <summary>
    /// Fills the slots for a run of consecutive pages starting at currentpage, which counts from 1;
    /// a currentpage of 0 leaves everything untouched.
    /// </summary>
    public override void RefreshPage(int pages)
    {
        if (currentpage != 0)
        {
            for (int i = 0; i < ornamentItems.Length; ++i)
            {
                ornamentItems[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < pages; ++i)
            {
                // Page p covers entries (p - 1) * STEP to p * STEP - 1: with currentpage 2, i 0
                // and STEP 4, that is entries 4 to 7.
                int start = (currentpage + i - 1) * STEP;
                int end = (currentpage + i) * STEP - 1;

                // A page lying wholly inside the list is filled as it is. A page that starts
                // inside but runs past the end is clipped below, and a page starting beyond the
                // end fills nothing.
                if (start < allpages && end < allpages)
                {
                    for (int j = start; j <= end; ++j)
                    {
                        KartShopDetail item = null;

                        // Entries past the pool wrap back to its start: with BIGSTEP 8, entry 9
                        // uses slot 1. For j below BIGSTEP the modulo equals j anyway.
                        if (j >= BIGSTEP)
                            item = ornamentItems[j % BIGSTEP];
                        else
                            item = ornamentItems[j];

                        t_conf_mall mall = malls[j];
                        item.Init(mParent, mall.GetIdx(), KartMallConfig.MALL_TYPE.EMT_COMMON, j % BIGSTEP, GetAtlas(mall.GetIcon_type()));
                        item.gameObject.SetActive(true);

                    }
                }
                else if (start < allpages && end >= allpages)
                {
                    // Clips the last partial page: with 6 entries and a page spanning 4 to 7, only
                    // entries 4 and 5 are shown.
                    end = allpages - 1;

                    for (int j = start; j <= end; ++j)
                    {
                        KartShopDetail item = null;

                        if (j >= BIGSTEP)
                            item = ornamentItems[j % BIGSTEP];
                        else
                            item = ornamentItems[j];

                        t_conf_mall mall = malls[j];
                        item.Init(mParent, mall.GetIdx(), KartMallConfig.MALL_TYPE.EMT_COMMON, j % BIGSTEP, GetAtlas(mall.GetIcon_type()));
                        item.gameObject.SetActive(true);
                    }
                }
            }
            int totalPage = allpages % STEP != 0 ? allpages / STEP + 1 : allpages / STEP;

            if (allpages == 0)
                totalPage = 0;
        }
    }

    private void RefreshPageReverse(int pages)
    {
        // Both page counters are forced back to 1 first, so page i is counted backwards from the
        // first page; i 0 covers entries 0 to STEP - 1.
        currentpage = 1;
        currentBigPage = 1;

        if (currentpage != 0)
        {
            for (int i = 0; i < ornamentItems.Length; ++i)
            {
            }

            for (int i = 0; i < pages; ++i)
            {
                int start = (currentpage - i - 1) * STEP;
                int end = (currentpage - i) * STEP - 1;



                if (start < allpages && end < allpages)
                {
                    for (int j = start; j <= end; ++j)
                    {
                        KartShopDetail item = null;

                        if (j >= BIGSTEP)
                            item = ornamentItems[j % BIGSTEP];
                        else
                            item = ornamentItems[j];

                        t_conf_mall mall = malls[j];
                        item.Init(mParent, mall.GetIdx(), KartMallConfig.MALL_TYPE.EMT_COMMON, j % BIGSTEP, GetAtlas(mall.GetIcon_type()));
                        ornamentItems[(j % BIGSTEP)].gameObject.SetActive(true);
                    }
                }
                else if (start < allpages && end >= allpages)
                {
                    end = allpages - 1;

                    for (int j = start; j <= end; ++j)
                    {
                        KartShopDetail item = null;

                        if (j >= BIGSTEP)
                            item = ornamentItems[j % BIGSTEP];
                        else
                            item = ornamentItems[j];

                        t_conf_mall mall = malls[j];
                        item.Init(mParent, mall.GetIdx(), KartMallConfig.MALL_TYPE.EMT_COMMON, j % BIGSTEP, GetAtlas(mall.GetIcon_type()));
                        ornamentItems[(j % BIGSTEP)].gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    private void RefreshVip()
    {
        // Same VIP display logic as the tail of Refresh, run alone when RefreshShop fires so that
        // the entry list is not rebuilt.
        spVipLevel.spriteName = "VIP_" + KartOptions.Instance.VipLevel;

        t_conf_vip templevel = KartVipConfig.Instance.GetNextLevel(KartOptions.Instance.VipLevel);

        if (templevel != null)
        {
            vipLevel.text = "VIP" + templevel.GetVip_level();
            vipchild.SetActive(true);
            float v = (float)KartOptions.Instance.silverTotalNum / (float)templevel.GetCond_silver_num();
            vipProcess.value = v;
            vipCost.text = (templevel.GetCond_silver_num() - KartOptions.Instance.silverTotalNum).ToString();
        }
        else
        {
            vipLevel.text = "VIP_" + KartOptions.Instance.VipLevel;
            vipchild.SetActive(false);
        }
        
        if (KartOptions.Instance.VipLevel == 5)
        {
            vipLevel.text = "MAX";
            vipProcess.value = 1.0f;
        }
    }

    public void Reset()
    {
        currentpage = 1;
        currentBigPage = 1;
        Refresh();
    }

	void  Start() 
    {
        UIEventListener.Get(vipBtn).onClick = OnVipDetail;
        // BIGSTEP is set from the pool size before the base start() runs, so the slot index j %
        // BIGSTEP stays inside ornamentItems.
        BIGSTEP = ornamentItems.Length;

        start();
	}
	
	void  Update() 
    {
	
	}



    private static float lastPosition = 0;
}
