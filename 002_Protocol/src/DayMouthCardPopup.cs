/*
 * Shows the day-card silver award and how long the card lasts; DayAwardMain.ShowDayCard fills it
 * through SetAward. It is the last popup in the chain. Closing it therefore clears KartIsFirstDay,
 * raises the GET_DAY_AWARD tutorial step and refreshes the parent grid.
 */
using UnityEngine;

public class DayMouthCardPopup : MonoBehaviour {
    public UILabel daylabel;
    public UILabel awardlabel;
    public UILabel alllifelabel;
    public GameObject alllifecardicon;
    public GameObject closebtn;

    [HideInInspector]
    public DayAwardMain mparent;

    void OnClose(GameObject obj)
    {
        this.gameObject.SetActive(false);
        KartOptions.Instance.KartIsFirstDay = false;
        Core.EventSystem.newerTutorShow((int)Core.EventSystem.TutorialIndex.GET_DAY_AWARD);
        mparent.Refresh();
    }

    public void SetAward(DayAwardMain parent)
    {
       alllifelabel.gameObject.SetActive(false);
        mparent = parent;
        // With no days left, the day count is hidden and only the all-life label can show. With
        // days left, the count shows and the all-life icon is toggled instead.
        if (SevenDayLoginConfig.Instance.cardhavedays == 0)
        {
            daylabel.gameObject.SetActive(false);
            if (SevenDayLoginConfig.Instance.cardhaveAllLife)
            {
                alllifelabel.gameObject.SetActive(true);
                
            }
        }
        else
        {
            daylabel.gameObject.SetActive(true);
            daylabel.text = SevenDayLoginConfig.Instance.cardhavedays.ToString();
            if (SevenDayLoginConfig.Instance.cardhaveAllLife)
            {
                alllifecardicon.SetActive(true);
            }
            else
            {
                alllifecardicon.SetActive(false);
            }
        }
        awardlabel.text = "+" + SevenDayLoginConfig.Instance.daycardSilverNum.ToString();
    }
	// Use this for initialization
	void Start () {
        // Assigned with = in Start, so it replaces any other click handler and is set once for the
        // object's lifetime.
        UIEventListener.Get(closebtn).onClick = OnClose;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
