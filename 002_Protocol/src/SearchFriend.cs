/*
 * Drives a popup that pages through user search results, four cells at a time. Enabling it sends a
 * search request with the text in findFriendInput and wires up the buttons, the drag and press
 * handlers and SearchFriendEvent1; OnDisable removes the click and event handlers again. When the
 * event fires, Refresh reloads the sorted results from KartFriendConfig and RefreshPage fills the
 * visible cells. Choosing a cell hands the FriendInfo to the FriendController two transforms up.
 * The page changes through the up and down buttons or a long vertical drag over the cells.
 */
using Core;
using Log;
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SearchFriend : UIMobile
{
    public GameObject parent;
    public GameObject[] friends;
    public GameObject close;
    public GameObject upbtn;
    public GameObject downbtn;
    /// <summary>
    /// Holds the total number of search results; the page count is derived from it by rounding up
    /// over STEP.
    /// </summary>
    private int allpages;
    private int curidx;
    private int curuid;
    /// <summary>
    /// Number of cells per page. Loops index friends from 0 to STEP - 1, so friends needs at least
    /// STEP entries.
    /// </summary>
    private int STEP = 4;
    private bool bOnSearch;
    /// <summary>
    /// Vertical drag total since the last press. The sign of the first nonzero move fixes which
    /// direction can turn the page.
    /// </summary>
    private float deltaDetect;
    private int currentpage = 1;
    private List<FriendInfo> frienddatas;
    public UILabel searchlabel;
    public GameObject searchbtn;
    public UIInput input;
    public GameObject cellBackGround;
    public GameObject findFriendInput;
    private FriendInfo curinfo;
    /// <summary>
    /// Set once a drag has turned a page, so one press turns at most one page.
    /// </summary>
    private bool slided;

    public SearchFriend()
    {
    }

    private void CheckPage()
    {
        // Rounds up: 9 results with STEP 4 give 3 pages.
        int num2 = ((this.allpages % this.STEP) != 0) ? ((this.allpages / this.STEP) + 1) : (this.allpages / this.STEP);
        if (this.currentpage == 1)
        {
            // Only the alpha changes, so the hidden buttons still take clicks; OnPageUp and
            // OnPageDown ignore clicks at the ends.
            this.upbtn.GetComponent<UISprite>().alpha = 0f;
        }
        else
        {
            this.upbtn.GetComponent<UISprite>().alpha = 1f;
        }
        if (this.currentpage == num2)
        {
            this.downbtn.GetComponent<UISprite>().alpha = 0f;
        }
        else
        {
            this.downbtn.GetComponent<UISprite>().alpha = 1f;
        }
    }

    public override DIRECTION GetAnchor()
    {
        return DIRECTION.CENTER;
    }

    /// <summary>
    /// The first move after a press seeds the total with its y. Later moves in the same direction
    /// add to it and opposite moves are ignored. Past -100 the page goes up and past +100 it goes
    /// down. Example: -40, -30 and -35 reach -105 and call OnPageUp once. A first move with y
    /// exactly 0 leaves the total at zero, so the next move seeds again.
    /// </summary>
    private void OnCellDrag(GameObject go, Vector2 delta)
    {
        if (!this.slided)
        {
            if (this.deltaDetect < 0f)
            {
                if (delta.y < 0f)
                {
                    this.deltaDetect += delta.y;
                    if (this.deltaDetect < -100f)
                    {
                        this.slided = true;
                        this.OnPageUp(null);
                    }
                }
            }
            else if (this.deltaDetect > 0f)
            {
                if (delta.y > 0f)
                {
                    this.deltaDetect += delta.y;
                    if (this.deltaDetect > 100f)
                    {
                        this.slided = true;
                        this.OnPageDown(null);
                    }
                }
            }
            else
            {
                this.deltaDetect = delta.y;
            }
        }
    }

    private void OnCellPress(GameObject go, bool state)
    {
        // Only press-down resets the drag state; releasing leaves it as it is.
        if (state)
        {
            this.deltaDetect = 0f;
            this.slided = false;
        }
    }

    public void OnClose(GameObject obj)
    {
        this.input.value = string.Empty;
        // Deactivating the object runs OnDisable, which unhooks the handlers before the controller
        // is told.
        base.gameObject.SetActive(false);
        this.parent.GetComponent<FriendController>().SearchClose();
    }

    /// <summary>
    /// Removes the same delegates OnEnable added, so reopening the panel does not stack duplicates.
    /// onDrag and onPress are left as they are, because OnEnable sets them by plain assignment.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < this.STEP; i++)
        {
            FriendDetail component = this.friends[i].GetComponent<FriendDetail>();
            component.onFriendSelected 
                = (FriendDetail.OnFriendSelected)Delegate.Remove(component.onFriendSelected, new FriendDetail.OnFriendSelected(this.OnFriendSelected));
            this.friends[i].SetActive(false);
        }
        UIEventListener listener = UIEventListener.Get(this.close);
        listener.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener.onClick, new UIEventListener.VoidDelegate(this.OnClose));
        UIEventListener listener2 = UIEventListener.Get(this.upbtn);
        listener2.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener2.onClick, new UIEventListener.VoidDelegate(this.OnPageUp));
        UIEventListener listener3 = UIEventListener.Get(this.downbtn);
        listener3.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener3.onClick, new UIEventListener.VoidDelegate(this.OnPageDown));
        EventSystem.SearchFriendEvent1 -= new EventSystem.DelegateNoParam(this.Onsearch);
        UIEventListener listener4 = UIEventListener.Get(this.searchbtn);
        listener4.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener4.onClick, new UIEventListener.VoidDelegate(this.OnSearch));
    }

    private void OnEnable()
    {
        // The request is sent first; its results come back later through SearchFriendEvent1, which
        // reaches Onsearch.
        KartPacketRequest.RushSearchUser(this.findFriendInput.GetComponent<UIInput>().value);
        for (int i = 0; i < this.STEP; i++)
        {
            FriendDetail component = this.friends[i].GetComponent<FriendDetail>();
            component.onFriendSelected 
                = (FriendDetail.OnFriendSelected)Delegate.Combine(component.onFriendSelected, new FriendDetail.OnFriendSelected(this.OnFriendSelected));
            this.friends[i].SetActive(false);
        }
        for (int j = 0; j < this.friends.Length; j++)
        {
            // Plain assignment replaces any drag or press handler already on each cell, unlike the
            // Combine calls used for clicks.
            UIEventListener.Get(this.friends[j]).onDrag = new UIEventListener.VectorDelegate(this.OnCellDrag);
            UIEventListener.Get(this.friends[j]).onPress = new UIEventListener.BoolDelegate(this.OnCellPress);
        }
        UIEventListener.Get(this.cellBackGround).onDrag = new UIEventListener.VectorDelegate(this.OnCellDrag);
        UIEventListener.Get(this.cellBackGround).onPress = new UIEventListener.BoolDelegate(this.OnCellPress);
        this.currentpage = 1;
        this.bOnSearch = false;
        UIEventListener listener = UIEventListener.Get(this.close);
        listener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener.onClick, new UIEventListener.VoidDelegate(this.OnClose));
        UIEventListener listener2 = UIEventListener.Get(this.upbtn);
        listener2.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener2.onClick, new UIEventListener.VoidDelegate(this.OnPageUp));
        UIEventListener listener3 = UIEventListener.Get(this.downbtn);
        listener3.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener3.onClick, new UIEventListener.VoidDelegate(this.OnPageDown));
        EventSystem.SearchFriendEvent1 += new EventSystem.DelegateNoParam(this.Onsearch);
        UIEventListener listener4 = UIEventListener.Get(this.searchbtn);
        listener4.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener4.onClick, new UIEventListener.VoidDelegate(this.OnSearch));
    }

    /// <summary>
    /// Clears the highlight on every visible cell, then highlights the cell whose midx matches the
    /// chosen key. It copies that key into both curuid and curidx on the FriendController two
    /// transforms up, stores the info and shows its details.
    /// </summary>
    private void OnFriendSelected(FriendInfo finfo, int idx)
    {
        for (int i = 0; i < this.STEP; i++)
        {
            FriendDetail detail = this.friends[i].GetComponent<FriendDetail>();
            detail.bgSelect.enabled = false;
            if (detail.midx == finfo.GetKey())
            {
                this.transform.parent.parent.GetComponent<FriendController>().curuid = finfo.GetKey();
                this.transform.parent.parent.GetComponent<FriendController>().curidx = finfo.GetKey();
                this.transform.parent.parent.GetComponent<FriendController>().curinfo = finfo;
                this.transform.parent.parent.GetComponent<FriendController>().TreateStrangerBtn();
                detail.bgSelect.enabled = true;
                this.transform.parent.parent.GetComponent<FriendController>().ShowFriendDetail(finfo, idx);
                this.transform.parent.parent.GetComponent<FriendController>().setFriendInfoActive(true);
            }
        }
    }

    private void OnPageDown(GameObject obj)
    {
        // Uses the same rounded-up page count as CheckPage; on the last page it returns before any
        // animation runs.
        int num = ((this.allpages % this.STEP) != 0) ? ((this.allpages / this.STEP) + 1) : (this.allpages / this.STEP);
        if (this.currentpage < num)
        {
            this.currentpage++;
        }
        else
        {
            return;
        }
        UITools.SlideAnimation(this.friends[0].transform.parent, true);
        this.RefreshPage();
    }

    private void OnPageUp(GameObject obj)
    {
        // On page 1 it returns without animating or refreshing.
        if (this.currentpage > 1)
        {
            this.currentpage--;
        }
        else
        {
            return;
        }
        UITools.SlideAnimation(this.friends[0].transform.parent, false);
        this.RefreshPage();
    }

    /// <summary>
    /// Handler for SearchFriendEvent1, run when results arrive; OnSearch below handles the button
    /// and sends a new request.
    /// </summary>
    private void Onsearch()
    {
        this.Refresh();
    }

    private void OnSearch(GameObject obj)
    {
        // Searches with the text in this panel's own input, not findFriendInput as OnEnable does.
        KartPacketRequest.RushSearchUser(this.input.value);
        this.bOnSearch = true;
    }

    public void Refresh()
    {
        this.RefreshFriendList();
    }

    private void RefreshFriendList()
    {
        // Sorts the stored results before reading them; each reload returns to page 1.
        KartFriendConfig.Instance.SortSearchResultDesc();
        this.frienddatas = KartFriendConfig.Instance.getSearchResult();
        this.allpages = this.frienddatas.Count;
        this.currentpage = 1;
        // With no results a tip is shown, but RefreshPage still runs so that the old cells are
        // hidden.
        if (this.allpages == 0)
        {
            MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("APPLY_FRIEND_NOUSER"), POPUP_MSG_TYPE.Tip, 1f, null, null);
        }
        this.RefreshPage();
    }

    /// <summary>
    /// Shows results from (page - 1) * STEP to page * STEP - 1, clamped to the last result. With
    /// page 2, STEP 4 and 6 results, the range 4..7 becomes 4..5 and two cells show. If the start
    /// is past the end, it steps back a page and tries again, stopping at page 0. Each cell gets
    /// the result's absolute index.
    /// </summary>
    private void RefreshPage()
    {
        this.CheckPage();
        for (int i = 0; i < this.STEP; i++)
        {
            this.friends[i].SetActive(false);
        }
        int num2 = (this.currentpage - 1) * this.STEP;
        int num3 = (this.currentpage * this.STEP) - 1;
        if ((num2 < this.allpages) && (num3 < this.allpages))
        {
            for (int j = num2; j <= num3; j++)
            {
                FriendDetail component = this.friends[j - num2].GetComponent<FriendDetail>();
                FriendInfo info = this.frienddatas[j];
                component.Init(info, j);
                this.friends[j - num2].SetActive(true);
            }
        }
        else if ((num2 < this.allpages) && (num3 >= this.allpages))
        {
            num3 = this.allpages - 1;
            for (int k = num2; k <= num3; k++)
            {
                FriendDetail detail = this.friends[k - num2].GetComponent<FriendDetail>();
                FriendInfo info2 = this.frienddatas[k];
                detail.Init(info2, k);
                this.friends[k - num2].SetActive(true);
            }
        }
        else if (num2 >= this.allpages)
        {
            this.currentpage--;
            if (this.currentpage != 0)
            {
                this.RefreshPage();
            }
        }
        // Asks the grid to lay out again, since cells were just turned on or off.
        this.friends[0].transform.parent.gameObject.GetComponent<UIGrid>().repositionNow = true;
    }
    private void Start()
    {
    }

    private void Update()
    {
    }
}
