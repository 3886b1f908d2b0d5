/*
 * Fills one day's cell in the login-award grid. DayAwardMain.Refresh calls SetAward with the
 * reward's atlas, icon, text, ticket flag and VIP level. It can also start ShowAni as a coroutine,
 * which reveals the highlight effect half a second later. Enabling or disabling the cell hides
 * that effect again.
 */
using UnityEngine;
using System.Collections;
using Protocol;


public class DayAward : MonoBehaviour {
    public UILabel awardName;
    public UISprite awardIcon;
    public UISprite isdaily;
    public UISprite ticket;
    public GameObject isvipObj;
    public UILabel viplabel;

    public GameObject dailyEffect;

    [HideInInspector]
    public DayAwardMain mparent;

    public void CloseAni()
    {
        dailyEffect.SetActive(false);
    }

	void OnDisable ()
    {
        CloseAni();
	}
	
	void OnEnable ()
    {
        CloseAni();
	}

	public void SetAward(DayAwardMain parent, int day, UIAtlas atlas, string name, string icon, bool isTicket, int showviplevel)
    {
        mparent = parent;

        if (isTicket)
        {
            ticket.gameObject.SetActive(true);
        }
        else
        {
            ticket.gameObject.SetActive(false);
        }

        awardName.text = name;
        awardIcon.atlas = atlas;
        awardIcon.spriteName = icon;
        // Days up to the login day are marked as claimed. When the parent will animate today's
        // cell, today stays unmarked. For example, on login day 3 with animation, days 1 and 2 are
        // marked and day 3 is left for ShowAni.
        if (day <= KartOptions.Instance.KartLoginDay && !parent.needShowAni)
        {
            isdaily.gameObject.SetActive(true);
        }
        else if (day < KartOptions.Instance.KartLoginDay && parent.needShowAni)
        {
            isdaily.gameObject.SetActive(true);
        }
        else
        {
            isdaily.gameObject.SetActive(false);
        }
        // A positive level shows the VIP double badge; for example, 2 gives "V2" followed by the
        // DOUBLE text.
        if (showviplevel > 0)
        {
            isvipObj.SetActive(true);
            viplabel.text = "V" + showviplevel + AssetSysTextManager.Inst.GetText("DOUBLE");
        }
        else
        {
            isvipObj.SetActive(false);
        }
    }

    public IEnumerator ShowAni()
    {
        yield return new WaitForSeconds(0.5f);
        dailyEffect.SetActive(true);
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
