/*
 * Shows today's single login reward. DayAwardMain.showAwardlist fills it through SetAward and then
 * activates it. Enabling plays a scale-in tween and hooks the ok button. Closing hands on to the
 * VIP popup or the day-card popup according to the showPopupNum flags. If neither flag is set, it
 * ends the sequence by clearing KartIsFirstDay and refreshing the parent grid.
 */
using UnityEngine;

public class DayAwardPopup : MonoBehaviour {
    public UISprite micon;
    public UISprite iconback;
    public UILabel mname;
    public UISprite ticket;
    public GameObject ok;
    public TweenScale ts;
    public GameObject vipdubleObj;

    [HideInInspector]
    public UIAtlas mAtlas;
    [HideInInspector]
    public DayAwardMain mparent;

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
    /// Only the first set flag is followed; the next popup continues the chain when it closes.
    /// </summary>
    void OnClose(GameObject obj)
    {
        this.gameObject.SetActive(false);
        if (SevenDayLoginConfig.Instance.showPopupNum[1])
        {
            mparent.ShowVip();
        }
        else if (SevenDayLoginConfig.Instance.showPopupNum[2])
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
        changeTweenModel(0,1);
        UIEventListener.Get(ok).onClick += OnClose;
    }

    public void SetAward(DayAwardMain parent, UIAtlas atlas, string name, string icon, bool isTicket, bool showvip, string backspriname)
    {
        if (isTicket)
        {
            ticket.gameObject.SetActive(true);
        }
        else
        {
            ticket.gameObject.SetActive(false);
        }
        vipdubleObj.SetActive(showvip);
        mparent = parent;
        micon.spriteName = icon;
        micon.atlas = atlas;
        mname.text = name;
        mAtlas = atlas;
        // Takes the rank letter produced by GetItemAtlas, or the caller's default "A" for unranked
        // items, as a sprite name in iconback's own atlas.
        iconback.spriteName = backspriname;
    }
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
