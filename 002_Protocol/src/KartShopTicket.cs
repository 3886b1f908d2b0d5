/*
 * Shows a paged grid of ticket-exchange entries together with the player's ticket count. Refresh
 * resets to the first page and rebuilds malls from the ticket-mall config, keeping only entries
 * whose package passes the garage check. It then sets allpages to the kept count and hands off to
 * the base DispachPage. RefreshPage fills the reused tickettems slots, with entry j going to slot
 * j % BIGSTEP. The ticket label is refreshed on enable, on Refresh and whenever
 * Core.EventSystem.RefreshShop fires while the panel is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class KartShopTicket : shop_moveCommon 
{
    

    private int curidx;
    private int curuid;

    public UILabel ticket;

    /// <summary>
    /// Fixed pool of slot views reused for every page, indexed by entry position modulo BIGSTEP.
    /// </summary>
    public KartShopTicketDetail[] tickettems;      //兑换商店预制体

    /// <summary>
    /// Filtered ticket-mall entries; the list is created once and then cleared and refilled on each
    /// Refresh.
    /// </summary>
    private List<t_conf_mall> malls;

    private bool needRecountPage = false;

    public kartShop mParent;

    private void DispachPageRes()
    {

    }

    private void OnDisable()
    {
        Core.EventSystem.RefreshShop -= OnRefreshTicket;
    }

	private void  OnEnable() 
	{
        // Removed again in OnDisable, so each enable adds exactly one handler.
        Core.EventSystem.RefreshShop += OnRefreshTicket;

        if (currentpage == 1)
        {
            leftArrow.gameObject.SetActive(false);
        }

        ticket.text = KartOptions.Instance.ExChangeTicket.ToString();
        Refresh();
        int templatePages = allpages % STEP != 0 ? allpages / STEP + 1 : allpages / STEP;

        // The empty case is checked too, because 0 entries give 0 pages, which the == 1 test alone
        // would not catch.
        if (templatePages == 1 || allpages == 0)
        {
            rightArrow.gameObject.SetActive(false);
            leftArrow.gameObject.SetActive(false);
        }
	}
	
    void OnRefreshTicket()
    {
        ticket.text = KartOptions.Instance.ExChangeTicket.ToString();
    }

    private void onScrollFinish()
    {
        
    }

    private void onTicketDragFinish()
    {
       
    }




    public void Refresh()
    {
        // Every Refresh starts over from the first page.
        currentpage = 1;
        currentBigPage = 1;

        ticket.text = KartOptions.Instance.ExChangeTicket.ToString();
        for (int i = 0; i < tickettems.Length; ++i)
        {
            tickettems[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < pages.Length; ++i)
        {
            if (i == 0)
                pages[i].SetActive(true);
            else
                pages[i].SetActive(false);
            
        }

       
        List<t_conf_mall> resmalls = KartMallConfig.Instance.GetMallsByType(KartMallConfig.MALL_TYPE.EMT_TICKET);
        if (malls == null)
            malls = new List<t_conf_mall>();

        malls.Clear();

        for (int i = 0; i < resmalls.Count; i++)
        {
            // Each entry's package is looked up, and entries whose package is empty are dropped.
            List<t_conf_mall_package> packages = KartMallConfig.Instance.GetMallPackage(resmalls[i].GetPackage_idx());
            if (packages.Count > 0)
            {
                // Only the package's first item decides. Its idx is resolved through
                // FindRealItemIdx, and the entry is kept when CheckRushItemLimit passes for that
                // id as a body item.
                int iNewKartId = KartDefinitionManager.Instance.FindRealItemIdx(packages[0].GetItem_idx());
			    if (GarageManager.Instance.CheckRushItemLimit(iNewKartId, ITEM_TYPE.BODY))
                {
                    malls.Add(resmalls[i]);
                }
            }
        }


        // Set from the filtered count, so paging spans only the entries that survived the check.
        allpages = malls.Count;
        DispachPage();
	}


    /// <summary>
    /// Page p covers entries (p - 1) * STEP to p * STEP - 1. A page that overruns the end is
    /// clipped to allpages - 1, a page starting past the end fills nothing, and entry j goes to
    /// slot j % BIGSTEP.
    /// </summary>
    public override void RefreshPage(int pages)
    {
        if (currentpage != 0)
        {
            for (int i = 0; i < tickettems.Length; ++i)
            {
                tickettems[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < pages; ++i)
            {
                int start = (currentpage + i - 1) * STEP;
                int end = (currentpage + i) * STEP - 1;

                if (start < allpages && end < allpages)
                {
                    for (int j = start; j <= end; ++j)
                    {
                        KartShopTicketDetail item = null;

                        if (j >= BIGSTEP)
                            item = tickettems[j % BIGSTEP];
                        else
                            item = tickettems[j];

                        item.Init(mParent,malls[j].GetIdx(), KartMallConfig.MALL_TYPE.EMT_TICKET, j % BIGSTEP);
                        tickettems[(j % BIGSTEP)].gameObject.SetActive(true);
                    }
                }
                else if (start < allpages && end >= allpages)
                {
                    end = allpages - 1;

                    for (int j = start; j <= end; ++j)
                    {
                        KartShopTicketDetail item = null;

                        if (j >= BIGSTEP)
                            item = tickettems[j % BIGSTEP];
                        else
                            item = tickettems[j];

                        item.Init(mParent,malls[j].GetIdx(), KartMallConfig.MALL_TYPE.EMT_TICKET, j % BIGSTEP);
                        tickettems[(j % BIGSTEP)].gameObject.SetActive(true);
                    }
                }
            }
            int totalPage = allpages % STEP != 0 ? allpages / STEP + 1 : allpages / STEP;

            if (allpages == 0)
                totalPage = 0;
        }
    }

    /// <summary>
    /// Counts pages backwards from currentpage without resetting it: with currentpage 3, STEP 4 and
    /// i 1, start is (3 - 1 - 1) * 4 = 4 and end is (3 - 1) * 4 - 1 = 7.
    /// </summary>
    private void RefreshPageReverse(int pages)
    {
        if (currentpage != 0)
        {
            for (int i = 0; i < tickettems.Length; ++i)
            {
                tickettems[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < pages; ++i)
            {
                int start = (currentpage - i - 1) * STEP;
                int end = (currentpage - i) * STEP - 1;
                

                if (start < allpages && end < allpages)
                {
                    for (int j = start; j <= end; ++j)
                    {
                        KartShopTicketDetail item = null;

                        if (j >= BIGSTEP)
                            item = tickettems[j % BIGSTEP];
                        else
                            item = tickettems[j];

                        item.Init(mParent, malls[j].GetIdx(), KartMallConfig.MALL_TYPE.EMT_TICKET, j % BIGSTEP);
                        tickettems[(j % BIGSTEP)].gameObject.SetActive(true);
                    }
                }
                else if (start < allpages && end >= allpages)
                {
                    end = allpages - 1;

                    for (int j = start; j <= end; ++j)
                    {
                        KartShopTicketDetail item = null;

                        if (j >= BIGSTEP)
                            item = tickettems[j % BIGSTEP];
                        else
                            item = tickettems[j];

                        item.Init(mParent, malls[j].GetIdx(), KartMallConfig.MALL_TYPE.EMT_TICKET, j % BIGSTEP);
                        tickettems[(j % BIGSTEP)].gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    public void Reset()
    {
    }

	void  Start() 
    {
        // The pool size becomes BIGSTEP before the base start() runs, keeping j % BIGSTEP within
        // tickettems.
        BIGSTEP = tickettems.Length;
        start();
	}

	void  Update() 
    {
	}

    
	

    private static float lastPosition = 0;
}
