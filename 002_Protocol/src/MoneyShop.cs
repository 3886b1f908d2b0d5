/*
 * Runs a three-page shop for oil, gold and gems on top of shop_moveCommon paging. Awake loads
 * every config entry from UserBuyManager, sorts it by view_order and splits the on-sale entries
 * into three lists by item_type. OnEnable pushes those lists into the MoneyShopItem slots and
 * plays the opening scale tween. While the shop is enabled, the RushResShop event rebuilds the
 * lists and slots. selectType jumps to a page from a position value, and PageMove keeps the title
 * and arrow buttons matched to the current page. Closing plays the tween backwards, then
 * deactivates the object, and OnDisable then requests activity info once the main menu is loaded.
 */
using Core;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class MoneyShop : shop_moveCommon
{

    public GameObject closeBtn;
    public GameObject vipDetailBtn;
    public GameObject vipDetailObj;
    public UILabel title;



    public MoneyShopItem[] gemItems;
    public MoneyShopItem[] goldItems;
    public MoneyShopItem[] oilItems;

    public GameObject leftBtn;
    public GameObject rightBtn;



    /// <summary>
    /// Holds the list returned by GetItemsAll, which is sorted in place.
    /// </summary>
    List<ConfigPacket.rdb_conf_oil_money> itemList;
    List<ConfigPacket.rdb_conf_oil_money> oilList = new List<ConfigPacket.rdb_conf_oil_money>();
    List<ConfigPacket.rdb_conf_oil_money> goldList = new List<ConfigPacket.rdb_conf_oil_money>();
    List<ConfigPacket.rdb_conf_oil_money> gemList = new List<ConfigPacket.rdb_conf_oil_money>();

    [SerializeField]
    TweenScale ts;
    void Awake()
    {
        start();
        // Three pages, one for each list; these are set after the base start() call.
        allpages = 3;
        STEP = 1;

        Core.EventSystem.selectMoneyShopType += selectType;
        UIEventListener.Get(vipDetailBtn).onClick = showVIpDetailOnClick;

        itemList = UserBuyManager.Instance.GetItemsAll();

        // Splitting keeps the sorted order, so each list comes out in view_order.
        itemList.Sort((item1, item2) => item1.view_order.CompareTo(item2.view_order));
        foreach (ConfigPacket.rdb_conf_oil_money _item in itemList)
        {
            // item_type 2 goes to gold, 3 to oil, and 4 to gems except idx 501 and 502. Entries of
            // other types and entries not on sale are dropped.
            if (_item.on_sale == true)
            {
                if (_item.item_type == 2)
                {
                    goldList.Add(_item);
                }
                else if (_item.item_type == 3)
                {
                    oilList.Add(_item);
                }
                else if (_item.item_type == 4 && _item.idx !=501 && _item.idx !=502)
                {
                    gemList.Add(_item);
                }

            }
        }

    }

    /// <summary>
    /// Scales x and y together: (0, 1) grows the panel open and (1, 0) shrinks it shut.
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

    void close(GameObject obj)
    {
        StartCoroutine(showCloseAni());
    }

    void OnDestroy()
    {
        Core.EventSystem.selectMoneyShopType -= selectType;
    }

    /// <summary>
    /// Rush is unsubscribed here, so list rebuilds happen only while the shop is visible.
    /// </summary>
    void OnDisable()
    {

        Core.EventSystem.RushResShop -= Rush;

        if (RushMainMenu.mainLoaded)
        {
            toRushCurSportInfo();
        }

    }

    void OnDragBegin()
    {
    }

    void OnEnable()
    {
        Core.EventSystem.RushResShop += Rush;

        // goldItems and oilItems need at least as many slots as their lists, because only the gem
        // loop checks the array length.
        for (int i = 0; i < goldList.Count; i++)
        {
            goldItems[i].init(goldList[i]);
        }

        for (int i = 0; i < oilList.Count; i++)
        {
            oilItems[i].init(oilList[i]);

        }

        for (int i = 0; i < gemList.Count; i++)
        {
            if (gemItems.Length > i)
            {
                gemItems[i].init(gemList[i]);
            }
        }


        changeTweenModel(0, 1f);
    }

    public override void PageMove()
    {
        setTitle();
    }

    /// <summary>
    /// Repeats the Awake split, but clears the lists first so that entries are not added twice. It
    /// then re-initialises the slots and refreshes the kartShopVip child.
    /// </summary>
    void Rush()
    {
        itemList = UserBuyManager.Instance.GetItemsAll();

        itemList.Sort((item1, item2) => item1.view_order.CompareTo(item2.view_order));
        goldList.Clear();
        oilList.Clear();
        gemList.Clear();
        foreach (ConfigPacket.rdb_conf_oil_money _item in itemList)
        {
            if (_item.on_sale == true)
            {
                if (_item.item_type == 2)
                {
                    goldList.Add(_item);
                }
                else if (_item.item_type == 3)
                {
                    oilList.Add(_item);
                }
                else if (_item.item_type == 4 && _item.idx !=501 && _item.idx !=502)
                {
                    gemList.Add(_item);
                }

            }
        }

        for (int i = 0; i < goldList.Count; i++)
        {
            goldItems[i].init(goldList[i]);
        }
        for (int i = 0; i < oilList.Count; i++)
        {
            oilItems[i].init(oilList[i]);

        }
        for (int i = 0; i < gemList.Count; i++)
        {
            if (gemItems.Length > i)
            {
                gemItems[i].init(gemList[i]);
            }
        }

        // A kartShopVip component must exist among the children, otherwise this call throws.
        GetComponentInChildren<kartShopVip>().Refresh();
    }

    /// <summary>
    /// The type's integer value is used as the page parent's x position, and integer division turns
    /// it into a page: 0 gives page 1, -750 gives page 2, -1500 gives page 3.
    /// </summary>
    void selectType(MONEY_SHOP_TYPE type)
    {

        pageParent.transform.localPosition = new Vector3((int)type, 0, 0);
        currentpage = Mathf.Abs((int)((int)type / -750))+1;
        PageMove();

    }

    /// <summary>
    /// 0 is the first page (left arrow hidden), 2 is the last (right arrow hidden), and 1 shows
    /// both arrows.
    /// </summary>
    void setbtn(int num)
    {
        switch (num)
        {
            case 0:
                leftBtn.SetActive(false);
                rightBtn.SetActive(true);
                break;
            case 1:
                leftBtn.SetActive(true);
                rightBtn.SetActive(true);
                break;
            case 2:
                leftBtn.SetActive(true);
                rightBtn.SetActive(false);
                break;

        }
    }

    /// <summary>
    /// Page 1 maps to oil, 2 to gold and 3 to gems, matching the setbtn numbers; any other page
    /// changes nothing.
    /// </summary>
    void setTitle()
    {
        if (currentpage == 3)
        {
            title.text = AssetSysTextManager.Inst.GetText("SHOP_TYPE_GEM");
            setbtn(2);
        }
        else if (currentpage == 2)
        {
            setbtn(1);
            title.text = AssetSysTextManager.Inst.GetText("SHOP_TYPE_GOLD");
        }
        else if (currentpage == 1)
        {
            setbtn(0);
            title.text = AssetSysTextManager.Inst.GetText("SHOP_TYPE_OIL");
        }

    }

    /// <summary>
    /// Applies the same title and arrow mapping, keyed by shop type instead of page number.
    /// </summary>
    void setTitle(MONEY_SHOP_TYPE type)
    {
        if (type == MONEY_SHOP_TYPE.TYPE_GEM)
        {
            title.text = AssetSysTextManager.Inst.GetText("SHOP_TYPE_GEM");
            setbtn(2);
        }
        else if (type == MONEY_SHOP_TYPE.TYPE_GOLD)
        {
            title.text = AssetSysTextManager.Inst.GetText("SHOP_TYPE_GOLD");
            setbtn(1);
        }
        else if (type == MONEY_SHOP_TYPE.TYPE_OIL)
        {
            title.text = AssetSysTextManager.Inst.GetText("SHOP_TYPE_OIL");
            setbtn(0);
        }
    }

    /// <summary>
    /// Waits half the tween duration before deactivating, which triggers OnDisable, then raises the
    /// tutorial event with 1.
    /// </summary>
    IEnumerator showCloseAni()
    {
        changeTweenModel(1f,0f);
        yield return new WaitForSeconds(ts.duration * 0.5f);
        gameObject.SetActive(false);
        Core.EventSystem.newerTutorShow(1);
    }

    void showVIpDetailOnClick(GameObject obj)
    {
        Core.EventSystem.RaiseWindowVisible(UISTATE.VIPDETAIL, true);
    }

    void Start()
    {

        UIEventListener.Get(closeBtn).onClick = close;
    }


    /// <summary>
    /// Sends the stored character id and session key with the activity info request.
    /// </summary>
    void toRushCurSportInfo()
    {
        KartPacketRequest.RushActivityInfoRequest(KartOptions.Instance.CharID, KartOptions.Instance.sessionKey);
    }
}
