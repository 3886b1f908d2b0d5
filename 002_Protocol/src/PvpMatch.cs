/*
 * Runs the match-type menu. Each button checks the rank of the current kart before opening its
 * mode: self and team matches need rank 2, speed needs rank 3, and friend matches have no check.
 * If the rank is too low, a tip names the required rank. A scale tween pops the window in on
 * enable and shrinks it out before the window is hidden.
 */
using UnityEngine;
using System.Collections;
using Core;

public class PvpMatch : MonoBehaviour
{

    public GameObject closeBtn;
    public GameObject selfBtn;
    public GameObject teamBtn;
    public GameObject friendBtn;
    public GameObject speedBtn;


	// Use this for initialization
	void Start () {
        UIEventListener.Get(closeBtn).onClick = OnClose;
        UIEventListener.Get(selfBtn).onClick = item_match;
        UIEventListener.Get(teamBtn).onClick = team_match;
        UIEventListener.Get(friendBtn).onClick = friend_match;
        UIEventListener.Get(speedBtn).onClick = speed_match;
	}

    [SerializeField]
    private TweenScale ts;
    /// <summary>
    /// Restarts the tween and sets the same value on x and y of both ends, so the window scales
    /// uniformly.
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


    void OnClose(GameObject go)
    {

       StartCoroutine(showCloseAni());
    }
    void OnEnable()
    {

        // Pops the window in from zero size each time it is enabled.
        changeTweenModel(0, 1);
        
    }

    IEnumerator showCloseAni()
    {
        changeTweenModel(1, 0);
        // Hides the window after half the tween's duration, while the shrink from 1 to 0 is still
        // running.
        yield return new WaitForSeconds(ts.duration * 0.5f);
        EventSystem.RaiseWindowVisible(UISTATE.PVP_MATCH, false);
       
    }

    // Update is called once per frame
    void Update () {
	
	}

    void item_match(GameObject obj)
    {
        RushItemInfo currentKart = GarageManager.Instance.GetCurrentKart();
        Item item = ItemManager.Instance.GetItemById(currentKart.iItemId);
        // Karts below rank 2 get a tip naming the required rank and the self match does not open.
        if (item.m_Rank < 2)
        {
            EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("NOT_QUALIFIED_FOR_PVP"),Item.RankToString(2)), POPUP_MSG_TYPE.Tip, 1.0f, null, null);
        }
        else
        {
            EventSystem.RaiseOpenPvpSelf();
        }
    }
    void team_match(GameObject obj)
    {
        RushItemInfo currentKart = GarageManager.Instance.GetCurrentKart();
        if (ItemManager.Instance.GetItemById(currentKart.iItemId).m_Rank < 2)
        {
            EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("NOT_QUALIFIED_FOR_PVP"),Item.RankToString(2)), POPUP_MSG_TYPE.Tip, 1.0f, null, null);
        }
        else
        {
            EventSystem.RaiseOpenPvpTeam();
        }
    }
    void friend_match(GameObject obj)
    {
        RushItemInfo currentKart = GarageManager.Instance.GetCurrentKart();
        Item item = ItemManager.Instance.GetItemById(currentKart.iItemId);
        EventSystem.RaiseOpenPvpFriend();
    }
    void speed_match(GameObject obj)
    {
        RushItemInfo currentKart = GarageManager.Instance.GetCurrentKart();
        // Speed matches need rank 3, one rank higher than the self and team matches.
        if (ItemManager.Instance.GetItemById(currentKart.iItemId).m_Rank < 3)
        {
            EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("NOT_QUALIFIED_FOR_PVP"), Item.RankToString(3)), POPUP_MSG_TYPE.Tip, 1.0f, null, null);
        }
        else
        {
            EventSystem.RaiseOpenPvpSpeed();
        }
    }
}
