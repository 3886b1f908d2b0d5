/*
 * Runs a popup that lists online friends four per page so the player can invite them, with either
 * single or multiple selection. OnEnable hooks drag and press on the cells and their background,
 * clears the selection and rebuilds the list. Start hooks the invite, page, close and row clicks.
 * RefreshFriendList fetches and filters the friends, and RefreshPage fills the visible slots from
 * currentpage. In multiple mode the chosen friends are kept as keys in currentSelection, so
 * choices survive a page change. In single mode the one chosen row is kept in lastSelect, which
 * each page refresh clears.
 */
using System;
using Common;
using Core;
using Log;
using Protocol;
using UnityEngine;
using System.Collections.Generic;

public class InviteFriend : MonoBehaviour
{
    public InviteFriendDetail[] friends;
    public GameObject close;
    public GameObject invite;
    public GameObject upbtn;
    public GameObject downbtn;
    public GameObject cellBackGround;
    public UILabel page;
    public UILabel noFriendInfo;

    [HideInInspector]
    public string[] inRoomFriend = new string[] { string.Empty,string.Empty,string.Empty,string.Empty};

    public bool multiple;
    /// <summary>
    /// A value of 0 means the list is empty, and RefreshPage then fills no slot.
    /// </summary>
    private int currentpage = 1;
    private int STEP = 4;
    /// <summary>
    /// Holds the number of friends, not the number of pages. Page counts are derived from it by
    /// rounding up the division by STEP.
    /// </summary>
    private int allpages;
    private int curidx;
    private int curuid;

    /// <summary>
    /// Running vertical drag total for one press. Its sign, set by the first non-zero delta, fixes
    /// the direction of the swipe.
    /// </summary>
    private float deltaDetect;
    /// <summary>
    /// Set after one page turn so that a single press can turn at most one page.
    /// </summary>
    private bool slided;
    private InviteFriendDetail lastSelect;
    private List<int> currentSelection = new List<int>();
    private List<FriendInfo> frienddatas;
    /// <summary>
    /// Only deltas in the same direction as the first one are added, and deltas in the other
    /// direction are ignored. For example, deltas of -30, -40 and -50 give totals of -30, -70 and
    /// -120, and the last one passes -100 and turns a page up. A positive total past 100 turns a
    /// page down.
    /// </summary>
    private void OnCellDrag(GameObject go, Vector2 delta)
    {
        if (slided==false)
        {
            if (deltaDetect < 0)
            {
                if (delta.y < 0)
                {
                    deltaDetect += delta.y;
                    if (deltaDetect < -100)
                    {
                        slided = true;
                        OnPageUp(null);
                    }
                }
            }
            else if (deltaDetect > 0)
            {
                if (delta.y > 0)
                {
                    deltaDetect += delta.y;
                    if (deltaDetect > 100)
                    {
                        slided = true;
                        OnPageDown(null);
                    }
                }
            }
            else
            {
                // Reached while the total is still 0. A zero delta leaves it at 0, so a later
                // delta can still set the direction.
                deltaDetect = delta.y;
            }
        }
    }

    private void OnCellPress(GameObject go, bool state)
    {
        if (state)
        {
            // Each new press resets the swipe state.
            deltaDetect = 0f;
            slided = false;
        }
    }

    private void OnClose(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
    }

    void OnDisable()
    {
      
    }

    private void OnEnable()
    {
        Log.Logger.Info("InviteFriend OnEnable...");
        // Assigned with "=" rather than "+=", so enabling the popup again does not stack drag or
        // press handlers.
        UIEventListener.Get(cellBackGround).onDrag = OnCellDrag;
        UIEventListener.Get(cellBackGround).onPress =	OnCellPress;
        for (int i = 0; i < friends.Length; i++)
        {
            UIEventListener.Get(friends[i].gameObject).onDrag = OnCellDrag;
            UIEventListener.Get(friends[i].gameObject).onPress = OnCellPress;
        }
        // The selection is cleared on each opening before the list is rebuilt.
        currentSelection.Clear();
        RefreshFriendList(true);
        invite.SetActive(false);
        lastSelect = null;
    }

    private void OnInvite(GameObject obj)
    {
        if (multiple)
        {
            Log.Logger.Error("1");
            if (currentSelection.Count > 0)
            {
                // Nothing is sent when the selection is empty, but the popup still closes.
                KartPacketRequest.RushInviteListNotifyRequest(currentSelection);
                EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("INVITE_SUCCEED"),POPUP_MSG_TYPE.Tip,1f);
            }
            gameObject.SetActive(false);
        }
        else
        {
            if (lastSelect!=null)
            {
                Log.Logger.Error("2");
                // lastSelect.midx is the absolute list index that RefreshPage passed to Set, so it
                // points into frienddatas.
                KartPacketRequest.RushInviteNotifyRequest(frienddatas[lastSelect.midx].GetKey());
                EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("INVITE_SUCCEED"), POPUP_MSG_TYPE.Tip, 1f);
                gameObject.SetActive(false);
            }
        }
    }

    private void OnPageDown(GameObject obj)
    {
        // Rounds up, so 9 friends give 3 pages. At the last page the method returns before any
        // animation runs.
        int lpages = allpages % STEP == 0 ? allpages / STEP : allpages / STEP + 1;
        if (currentpage<lpages)
        {
            currentpage ++;
        }
        else
        {
            return;
        }
        // friends[0] must exist, because its parent is the panel that slides.
        UITools.SlideAnimation(friends[0].transform.parent,true);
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
        UITools.SlideAnimation(friends[0].transform.parent, false);
        RefreshPage();
    }

    private void OnSelectFriend(GameObject obj)
    {
        InviteFriendDetail ltmpdetail = obj.GetComponent<InviteFriendDetail>();
        if (multiple)
        {
            if (currentSelection.Contains(ltmpdetail.info.GetKey()))
            {
                currentSelection.Remove(ltmpdetail.info.GetKey());
                ltmpdetail.Select(false);
            }
            else
            {
                currentSelection.Add(ltmpdetail.info.GetKey());
                ltmpdetail.Select(true);
            }

            if (currentSelection.Count > 0)
            {
                invite.SetActive(true);
            }
        }
        else
        {
            // Clicking the row that is already chosen keeps it chosen and shows the invite button
            // again.
            if (ltmpdetail != lastSelect)
            {
                if (lastSelect!=null)
                {
                    lastSelect.Select(false);
                }
                ltmpdetail.Select(true);
                lastSelect = ltmpdetail;
            }
            invite.SetActive(true);
        }
    }

    private void RefreshFriendList(bool needresort)
    {
        KartFriendConfig.Instance.SortFriendDesc(needresort);
        frienddatas = KartFriendConfig.Instance.getOnlineFriends();
        if (multiple)
        {
            for (int i = 0; i < 4; i++)
            {
                // Each in-room uid removes at most one friend. The break leaves the foreach right
                // after Remove, which keeps the changed list from being enumerated further.
                foreach (FriendInfo info in frienddatas)
                {
                    if(info.GetUid() == inRoomFriend[i])
                    {
                        frienddatas.Remove(info);
                        break;
                    }
                }
            }
        }

        allpages = frienddatas.Count;
        if (allpages == 0)
        {
            upbtn.SetActive(false);
            downbtn.SetActive(false);
            currentpage = 0;
            noFriendInfo.enabled = true;
            page.enabled = false;
        }
        else
        {
            upbtn.SetActive(true);
            downbtn.SetActive(true);
            // Always resets to the first page.
            currentpage = 1;
            noFriendInfo.enabled = false;
            page.enabled = true;
        }
        RefreshPage();
    }

    private void RefreshPage()
    {
        // Changing pages drops a single-mode choice, so the invite button stays only for a
        // multiple-mode selection.
        lastSelect = null;
        invite.SetActive(multiple && currentSelection.Count > 0);
        // Assumes friends holds at least STEP slots. Every slot is cleared and hidden before the
        // current page is filled.
        for (int i= 0; i < STEP ; i++)
        {
            friends[i].Select(false);
            friends[i].gameObject.SetActive(false);
        }
        if (currentpage != 0)
        {
            int start = (currentpage - 1)*STEP ;
            int end = currentpage * STEP - 1;
            // A full page, where every slot has a friend.
            if (start < allpages && end < allpages)
            {
                for (int i = start; i <= end; i++)
                {

                    InviteFriendDetail ldetail = friends[i - start];
                    FriendInfo info = frienddatas[i];
                    ldetail.Set(info, i);
                    if (currentSelection.Contains(info.GetKey()))
                    {
                        ldetail.Select(true);
                    }
                    friends[i - start].gameObject.SetActive(true);
                }
            }
            else if (start < allpages && end >= allpages)
            {
                // A partial last page. With 9 friends, page 3 gives start 8 and end 11, and end is
                // cut to 8, so only slot 0 is shown.
                end = allpages - 1;
                for (int i = start; i <= end; i++)
                {
                    InviteFriendDetail ldetail = friends[i - start];
                    FriendInfo info = frienddatas[i];
                    ldetail.Set(info, i);
                    if (currentSelection.Contains(info.GetKey()))
                    {
                        ldetail.Select(true);
                    }
                    friends[i - start].gameObject.SetActive(true);
                }
            }
        }

        // Rounds up as in OnPageDown. With no friends the label reads "0/0".
        int pages = allpages % STEP == 0 ? allpages / STEP : allpages / STEP + 1;
        page.text = currentpage.ToString() + "/" + pages.ToString();
        upbtn.SetActive(true);
        downbtn.SetActive(true);
        if (currentpage == 1)
        {
            upbtn.SetActive(false);
        }
        if (currentpage == pages)
        {
            downbtn.SetActive(false);
        }
        if (allpages == 0)
        {
            upbtn.SetActive(false);
            downbtn.SetActive(false);
        }
    }

    void Start()
    {
        UIEventListener.Get(invite).onClick += OnInvite;
        UIEventListener.Get(upbtn).onClick += OnPageUp;
        UIEventListener.Get(downbtn).onClick += OnPageDown;
        UIEventListener.Get(close).onClick += OnClose;

        foreach (var ldetail in friends)
        {
            UIEventListener.Get(ldetail.gameObject).onClick += OnSelectFriend;
        }

        noFriendInfo.text = AssetSysTextManager.Inst.GetText("FRIEND_NO_FRIENDS_ONLINE");
    }

    void Update()
    {
    }
}
