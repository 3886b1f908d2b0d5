/*
 * Runs a popup panel that shows the player's VIP level, progress toward the next level, and one
 * page per VIP level with that level's description and daily award icons. OnEnable hooks the
 * close, page and buy buttons, resets to page 1, and counts the levels from KartVipConfig. It then
 * calls Refresh, which runs RefreshVipList and then RefreshPage, and plays the scale-in tween. The
 * paging handlers move currentpage and redraw only the page part. Closing plays the tween in
 * reverse and hides the window halfway through; buying hides the window and asks for the gem shop.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Protocol;

public class VipDetail : UIMobile
{
    public UILabel vipcontext;                  //vip面板描述
    public GameObject close;
    public UIButton upbtn;
    public UIButton downbtn;
    /// <summary>
    /// Number of VIP level entries in the config, read on every enable; with STEP 1 this is also
    /// the page count.
    /// </summary>
    private int allpages;
    private int curidx;
    private int curuid;

    public GameObject vipchild; //在满级时有隐藏
    public UISprite spVipLevel;
    public UISlider vipProcess;
    public UILabel vipCost;
    public UILabel vipLevel;
    public UILabel vipProcessLabel;
    public UILabel pageNum;
    public UILabel curVipLevel;

    public UISprite[] viplevelsprites;       //0是当前页  1是上一页  2是下一页

    public GameObject bugbtn;
    public GameObject[] vipDayAwards;
    public UISprite carAtlas;
    public UISprite partAtlas;
    public UISprite itemAtlas;
    public UISprite moneyAtlas;
    public UISprite headAtlas;
    public UISprite quanAtlas;
    [SerializeField]
    private TweenScale ts;

    /// <summary>
    /// One-based page index, also used directly as the VIP level whose config is shown.
    /// </summary>
    int currentpage = 1;
    /// <summary>
    /// Levels per page; with 1 each page shows a single level, so the page math reduces to
    /// allpages.
    /// </summary>
    int STEP = 1;

    /// <summary>
    /// Guards OnBuy against repeated clicks until setCanClick clears it 0.5 seconds later.
    /// </summary>
    bool onBugClickflg = false;

    /// <summary>
    /// Resets and plays the tween first, then overwrites its x and y endpoints so scaling stays
    /// uniform; z is left as configured.
    /// </summary>
    private void changeTweenModel(float froma, float toa)
    {
        ts.Reset();
        ts.PlayForward();
        ts.from.x = froma;
        ts.from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }

    public override DIRECTION GetAnchor()
    {
        return DIRECTION.CENTER;
    }

    /// <summary>
    /// Picks the atlas and icon name for an award by its type code, writing the name through
    /// iconName. Types 1, 2 and 3 use fixed names in the money atlas, and type 8 uses the quan
    /// atlas. Types 4 and 6 look the item up and return null, leaving iconName untouched, when it
    /// is not found. For any unhandled code the result is null and iconName keeps the caller's
    /// value.
    /// </summary>
    public UIAtlas GetItemAtlas(int type, int itemId, ref string iconName)
    {
        UIAtlas ret = null;
        if (type == 1 || type== 3 || type== 2)
        {
            ret = moneyAtlas.atlas;
            if (type == 1)
            {
                iconName = "qian";
            }
            else if (type == 3)
            {
                iconName = "zhuans";
            }
            else if(type==2)
            {
                iconName = "xin";
            }
        }
        else if (type == 4)
        {
            Item item_tmp1 = ItemManager.Instance.GetItemById(itemId);
            if (item_tmp1 == null)
            {
                return ret;
            }
            // Item types 3 and 4 map to the head atlas and type 1 to the car atlas; any other type
            // leaves the atlas null but still sets iconName to the item's asset.
            switch (item_tmp1.item_type)
            {
                case 3:
                case 4:
                    ret = headAtlas.atlas;
                    break;
                default:
                    if (item_tmp1.item_type == 1)
                    {
                        ret = carAtlas.atlas;
                    }
                    break;
            }
            iconName = item_tmp1.asset;

        }
        else if(type== 6)
        {
           
            Item item_tmp = ItemManager.Instance.GetItemById(itemId);
            if (item_tmp == null)
            {
                return ret;
            }
            switch (item_tmp.item_type)
            {
                case 6:
                    ret = itemAtlas.atlas;
                    break;
                case 18:
                    ret = carAtlas.atlas;
                    break;
                case 22:
                    ret = partAtlas.atlas;
                    break;
                case 23:
                    ret = itemAtlas.atlas;
                    break;
            }
            iconName = item_tmp.asset;
        }
        else if (type == 8)
        {
            ret = quanAtlas.atlas;
            iconName = "new quan";
        }
        return ret;
    }

    /// <summary>
    /// Sets the shop type before requesting the shop, so the response opens on the gem tab.
    /// </summary>
    private void OnBuy(GameObject obj)
    {
        if (!onBugClickflg)
        {
            onBugClickflg = true;
            Logic_Manager.Instance.showNetLoading(true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.VIPDETAIL, false);
            Core.EventSystem.RaiseShowMask(false);
            RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
            KartPacketRequest.RushGetShop();

            // The method name is passed as a string, so renaming setCanClick would silently leave
            // the button locked.
            Invoke("setCanClick",0.5f);
        }
    }

    private void OnClose(GameObject obj)
    {
        StartCoroutine(showCloseAni());
    }

    /// <summary>
    /// Removes exactly the handlers OnEnable combined, so re-enabling the panel does not stack
    /// duplicate listeners.
    /// </summary>
    private void OnDisable()
    {
        UIEventListener temp = UIEventListener.Get(close);
        temp.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(temp.onClick, new UIEventListener.VoidDelegate(OnClose));
        UIEventListener temp3 = UIEventListener.Get(upbtn.gameObject);
        temp3.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(temp3.onClick, new UIEventListener.VoidDelegate(OnPageUp));
        UIEventListener temp4 = UIEventListener.Get(downbtn.gameObject);
        temp4.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(temp4.onClick, new UIEventListener.VoidDelegate(OnPageDown));
    }

    private void OnEnable()
    {
        onBugClickflg = false;
        UIEventListener temp = UIEventListener.Get(close);
        temp.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(temp.onClick, new UIEventListener.VoidDelegate(OnClose));
        UIEventListener temp3 = UIEventListener.Get(upbtn.gameObject);
        temp3.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(temp3.onClick, new UIEventListener.VoidDelegate(OnPageUp));
        UIEventListener temp4 = UIEventListener.Get(downbtn.gameObject);
        temp4.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(temp4.onClick, new UIEventListener.VoidDelegate(OnPageDown));
        UIEventListener temp2 = UIEventListener.Get(bugbtn);
        temp2.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(temp2.onClick, new UIEventListener.VoidDelegate(OnBuy));


        currentpage = 1;
        // Page count is refreshed here because Refresh reads allpages when drawing the page
        // counter and the down button.
        allpages = KartVipConfig.Instance.getVips().Count;
        Refresh();        
        
        changeTweenModel(0f, 1f);
    }

    private void OnPageDown(GameObject obj)
    {
        int Num;
        // Ceiling division: for example, 7 levels with STEP 2 gives 7/2+1 = 4 pages, and 6 levels
        // with STEP 1 gives 6.
        Num = allpages % STEP == 0 ? Num = allpages / STEP : Num = allpages / STEP + 1;
        if (currentpage < Num)
        {
            currentpage++;
        }
        else
        {
            return;
        }
        RefreshPage();
    }


    private void OnPageUp(GameObject obj)
    {
        if (currentpage > 1)
        {
            currentpage--;
        }
        else
        {
            return;
        }
        RefreshPage();
    }

    private void Refresh()
    {
        
        RefreshVipList();
    }

    /// <summary>
    /// Draws the page for VIP level currentpage: description, page counter, level sprites, paging
    /// buttons and award slots from the level's mall package.
    /// </summary>
    private void RefreshPage()
    {
        if (currentpage != 0)
        {
            t_conf_vip vip = KartVipConfig.Instance.GetLevelDetail(currentpage);

            List<t_conf_mall_package> t_packageItems = KartMallConfig.Instance.GetMallPackage(vip.GetPackage_idx());

            if (vip != null)
            {
                this.vipcontext.text = vip.GetVip_desc();
            }

            // Same ceiling as OnPageDown; an empty config forces 0 so the counter reads "1/0".
            int fullpage = allpages%STEP==0 ? fullpage = allpages/STEP : fullpage = allpages/STEP + 1;
            if (allpages == 0)
            {
                fullpage = 0;
            }
            pageNum.text = currentpage + "/" + fullpage;

            // Slot 0 is the current level, slot 1 the previous and slot 2 the next. On page 1 this
            // gives "VIP_1", "VIP_0" and "VIP_2".
            viplevelsprites[0].spriteName = "VIP_"+currentpage;
            viplevelsprites[1].spriteName = "VIP_"+(currentpage-1);
            viplevelsprites[2].spriteName = "VIP_"+(currentpage+1);            

            upbtn.gameObject.SetActive(true);
            downbtn.gameObject.SetActive(true);

            // With a single page both checks hit, so both buttons end up hidden.
            if (currentpage == 1)
            {
                upbtn.gameObject.SetActive(false);
            }
            if (currentpage == fullpage)
            {
                downbtn.gameObject.SetActive(false);
            }

            // Packages beyond the number of award slots are skipped. Within a slot, every child
            // sprite whose name contains "Sprite" gets the same atlas and icon, and the slot's
            // first label shows the item count.
            for (int i = 0; i < t_packageItems.Count; i++)
            {
                t_conf_mall_package package = t_packageItems[i];
                if (i < vipDayAwards.Length)
                {
                    string iconName = string.Empty;
                    UISprite[] sprtieArray = vipDayAwards[i].GetComponentsInChildren<UISprite>();
                    foreach(var tmpSprite in sprtieArray)
                    {
                        if(tmpSprite.name.Contains("Sprite"))
                        {
                            tmpSprite.atlas = GetItemAtlas(package.GetItem_type(), package.GetItem_idx(),ref iconName);
                            tmpSprite.spriteName = iconName;
                        }
                    }
                    vipDayAwards[i].GetComponentInChildren<UILabel>().text = package.GetItem_num().ToString();
                }

            }
        }
    }

    /// <summary>
    /// Fills the header from the player's current level. If a next level exists, progress is
    /// silverTotalNum over that level's requirement. For example, 300 of 1000 gives 0.3 on the bar,
    /// "700" left and "300/1000". Otherwise the bar is shown full with "MAX". After that it redraws
    /// the current page.
    /// </summary>
    private void RefreshVipList()
    {
        this.spVipLevel.spriteName = "VIP_" + KartOptions.Instance.VipLevel;
        t_conf_vip nextVipConfig = KartVipConfig.Instance.GetNextLevel(KartOptions.Instance.VipLevel);
        if (nextVipConfig != null)
        {
            this.vipLevel.text = "VIP" + nextVipConfig.GetVip_level();
            vipchild.SetActive(true);
            //设置进度条
            float tmpvalue = (KartOptions.Instance.silverTotalNum / (float)nextVipConfig.GetCond_silver_num());
            this.vipProcess.value = tmpvalue;

            //设置前景显示与否
            if (tmpvalue == 0)
            {
                this.vipProcess.foregroundWidget.enabled = false;
            }
            else
            {
                this.vipProcess.foregroundWidget.enabled = true;
            }

            this.vipCost.text = (nextVipConfig.GetCond_silver_num() - KartOptions.Instance.silverTotalNum).ToString();
            this.vipProcessLabel.text = KartOptions.Instance.silverTotalNum + "/" + nextVipConfig.GetCond_silver_num();
        }
        else
        {
            this.vipLevel.text = "VIP_" + KartOptions.Instance.VipLevel;
            this.vipProcessLabel.text = "MAX";
            this.vipProcess.foregroundWidget.enabled = true;
            this.vipProcess.value = 1;
            vipchild.SetActive(false);
        }

        // Level 5 is treated as maximum even when the config returns a next level, overriding
        // whatever the branch above set.
        if (KartOptions.Instance.VipLevel == 5)
        {
            this.vipLevel.text = "VIP_" + KartOptions.Instance.VipLevel;
            this.vipProcessLabel.text = "MAX";
            this.vipProcess.foregroundWidget.enabled = true;
            this.vipProcess.value = 1;
            vipchild.SetActive(false);
        }
        
        RefreshPage();
    }

    void setCanClick()
    {
        onBugClickflg = false;
    }

    IEnumerator showCloseAni()
    {
        changeTweenModel(1f, 0f);
        // Hides the window halfway through the shrink tween rather than waiting for it to finish.
        yield return new WaitForSeconds(ts.duration * 0.5f);
        Core.EventSystem.RaiseWindowVisible(UISTATE.VIPDETAIL, false);
    }

    // Use this for initialization
    void Start()
    {
        // A max line count of 0 lets the description label wrap onto as many lines as it needs.
        vipcontext.maxLineCount = 0;
        vipcontext.multiLine = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
