/*
 * Lists up to three VIP login rewards. DayAwardMain.ShowVip calls SetAward, which reads the
 * rewards from SevenDayLoginConfig and fills the icon and count slots. Each icon is resolved
 * through this class's own GetItemAtlas. Enabling plays a scale-in tween and hooks the ok button.
 * Closing passes on to the day-card popup when there is silver to show; otherwise it clears
 * KartIsFirstDay, raises the tutorial step and refreshes the parent grid.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class DayVipPopup : MonoBehaviour {
    public UISprite[] micon;
    public UILabel[] mname;
    public UILabel title;
    public GameObject ok;
    public TweenScale ts;
    [HideInInspector]
    public UIAtlas mAtlas;
    [HideInInspector]
    public DayAwardMain mparent;

    public UISprite carAtlas;
    public UISprite partAtlas;
    public UISprite itemAtlas;
    public UISprite moneyAtlas;
    public UISprite headAtlas;
    public UISprite quanAtlas;


    void changeTweenModel(float froma, float toa)
    {
        ts.Reset();

        ts.PlayForward();

        ts.from.x = froma;
        ts.from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }

    /// <summary>
    /// Differs from DayAwardMain.GetItemAtlas in several ways: it also maps type 2, uses quanAtlas
    /// for type 8, and reports no ticket or rank. It also has no moneyAtlas fallback, so unknown
    /// types and missing items return null. An item of an unlisted item type still sets iconName
    /// but leaves the atlas null.
    /// </summary>
    public UIAtlas GetItemAtlas(int type, int itemId, ref string iconName)
    {
        UIAtlas matlas = null;
        if (type == 1 || type == 3 || type == 2)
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
            else if (type == 2)
            {
                iconName = "xin";
            }
        }
        else
        {
            if (type == 4)
            {
                Item item = ItemManager.Instance.GetItemById(itemId);
                if (item == null)
                {
                    return matlas;
                }
                switch (item.item_type)
                {
                    case 3:
                    case 4: matlas = headAtlas.atlas; break;
                    case 1: matlas = carAtlas.atlas; break;
                }
                iconName = item.asset;
            }
            else if (type == 6)
            {
                Item item = ItemManager.Instance.GetItemById(itemId);
                if (item == null)
                {
                    return matlas;
                }
                switch (item.item_type)
                {
                    case 6: matlas = itemAtlas.atlas; break;
                    case 18: matlas = carAtlas.atlas; break;
                    case 22: matlas = partAtlas.atlas; break;
                    case 23: matlas = itemAtlas.atlas; break;
                }
                iconName = item.asset;
            }
            else if (type == 8)
            {
                matlas = quanAtlas.atlas;
                iconName = "new quan";
            }
        }
        return matlas;
    }

    void OnClose(GameObject obj)
    {
        this.gameObject.SetActive(false);
        // Tests the silver amount directly instead of the showPopupNum flag, which is the same
        // condition ShowDayCard checks.
        if (SevenDayLoginConfig.Instance.daycardSilverNum > 0)
        {
            mparent.ShowDayCard();
        }
        else
        {
            KartOptions.Instance.KartIsFirstDay = false;
            Core.EventSystem.newerTutorShow((int)Core.EventSystem.TutorialIndex.GET_DAY_AWARD);
            mparent.Refresh();
        }
    }

    void OnDisable()
    {
        UIEventListener.Get(ok).onClick -= OnClose;
    }

    void OnEnable()
    {
        changeTweenModel(0, 1);
        UIEventListener.Get(ok).onClick += OnClose;
    }

    public void SetAward(DayAwardMain parent)
    {
        mparent = parent;
        // The title shows the player's VIP level, for example "VIP3".
        title.text = "VIP" + KartOptions.Instance.VipLevel;
        List<LottoAwardInfo> awards = SevenDayLoginConfig.Instance.getVipLoginReward();
        // At most three rewards are shown, and any extras are ignored. Slots past the reward count
        // keep their previous contents. mname and micon need at least as many entries as rewards
        // shown.
        for (int i = 0; i < awards.Count && i < 3; ++i)
        {
            LottoAwardInfo item = awards[i];
            string icon = string.Empty;
            UIAtlas atlas = GetItemAtlas(item.GetItemType(), item.GetItemIdx(), ref icon);
            // A reward of 50 reads "x50".
            mname[i].text = "x" + awards[i].GetItemNum();
            micon[i].atlas = atlas;
            micon[i].spriteName = icon;
        }
        
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
