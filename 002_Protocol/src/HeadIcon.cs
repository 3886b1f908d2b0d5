/*
 * Runs a paged head-icon picker with 12 slots per page. OnEnable wires the button handlers, resets
 * to page 1 and preselects the face stored in KartOptions. RefreshPage fills the slots from the
 * configured faces, leaving out the face currently in use. OnSelectHead maps the clicked sprite's
 * name back to a face index. OnOK stores that index, raises the head and top refresh events and
 * sends the change request before hiding the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class HeadIcon:MonoBehaviour {

    private  int currentpage = 1; 
    /// <summary>
    /// Count of faces minus one, which matches the list RefreshPage builds without the face in use;
    /// set in OnEnable.
    /// </summary>
    private int allpages ;
    /// <summary>
    /// Slots per page; RefreshPage indexes heads up to STEP, so heads needs at least 12 entries.
    /// </summary>
    private int STEP = 12;
    public UISprite[] heads;

    public UIButton close;
    public UIButton upbtn;
    public UIButton downbtn;
    public UIButton ok;

    private int curidx;

    private int curuid;

    /// <summary>
    /// -1 means no choice, and OnOK then changes nothing.
    /// </summary>
    private int curHeadIdx=-1;
    public UILabel pageNum;

    void OnClose(GameObject obj)
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Removes exactly the handlers OnEnable adds, so reopening the panel does not attach them
    /// twice.
    /// </summary>
    void OnDisable()
    {
        UIEventListener.Get(ok.gameObject).onClick -= OnOK;
        UIEventListener.Get(close.gameObject).onClick -= OnClose;
        UIEventListener.Get(upbtn.gameObject).onClick -= OnPageUp;
        UIEventListener.Get(downbtn.gameObject).onClick -= OnPageDown;
        for (int i = 0; i < heads.Length; i++)
        {
            // Clicks land on each slot's CharAtlas child icon, while the slot's own sprite is the
            // frame that shows the selection.
            UIEventListener.Get(heads[i].transform.FindChild("CharAtlas").GetComponent<UISprite>().gameObject).onClick -= OnSelectHead;
        }
    }
    void OnEnable()
    {
        UIEventListener.Get(ok.gameObject).onClick +=OnOK;
        UIEventListener.Get(close.gameObject).onClick += OnClose;
        UIEventListener.Get(upbtn.gameObject).onClick += OnPageUp;
        UIEventListener.Get(downbtn.gameObject).onClick += OnPageDown;
        for (int i = 0; i < heads.Length; i++)
        {
            UIEventListener.Get(heads[i].transform.FindChild("CharAtlas").GetComponent<UISprite>().gameObject).onClick += OnSelectHead;
        }
        currentpage = 1;
        allpages = KartHeadIconConfig.Instance.GetFaces().Count-1;
        curHeadIdx = KartOptions.Instance.KartFace;
        Refresh();
    }
    void OnOK(GameObject obj)
    {
        if(curHeadIdx!=-1)
        {
            KartOptions.Instance.KartFace = curHeadIdx;
            Core.EventSystem.RaisefreshHead();
            Core.EventSystem.RaiseRefreshTop();
            KartPacketRequest.RushChangeFace(curHeadIdx);
        }
        this.gameObject.SetActive(false);
    }
    void OnPageDown(GameObject obj)
    {
        int allpages2;
        // Rounds up: 24 selectable faces give 2 pages, and 25 give 3.
        if (allpages % STEP != 0)
        {
            allpages2 = allpages / STEP + 1;
        }
        else
        {
            allpages2 = allpages / STEP;
        }
        if (currentpage < allpages2)
        {
            currentpage += 1;
        }
        else
        {
            return;
        }
        RefreshPage();
    }
    void OnPageUp(GameObject obj)
    {
        if (currentpage > 1)
        {
            currentpage -= 1;
        }
        else
        {
            return;
        }
        RefreshPage();
    }
    void OnSelectHead(GameObject obj)
    {
        for (int i = 0; i < heads.Length; i++)
        {
            // Clears every frame before the clicked one is marked.
            heads[i].spriteName = "B"; //头饰框
        }
        UISprite sp = obj.gameObject.GetComponent<UISprite>();
        string name = sp.spriteName;
        Dictionary<int, t_conf_face> dict = KartHeadIconConfig.Instance.GetFaces();
        // Finds the face whose icon name equals the clicked sprite's name; the first match wins.
        foreach (int key in dict.Keys)
        {
            if (dict[key].GetIcon() == name)
            {
                curHeadIdx = dict[key].GetIdx();
                sp.transform.parent.gameObject.GetComponent<UISprite>().spriteName = "carport_xzk";//换掉头像边框
                break;
            }
        }
        
    }
    private void Refresh()
    {
        RefreshPage();
    }
    void RefreshPage()
    {
        // Hides all slots first, so unused slots on a short last page stay hidden.
        for (int i = 0; i < STEP; i++)
        {
            heads[i].gameObject.SetActive(false);
        }
        if (currentpage != 0)
        {
            // Page 2 covers list positions 12 through 23.
            int start = (currentpage - 1) * STEP;
            int end = currentpage * STEP - 1;
            Dictionary<int, t_conf_face> dict = KartHeadIconConfig.Instance.GetFaces();
            List<t_conf_face> list = new List<t_conf_face>();
            foreach (int key in dict.Keys)
            {
                // Skips the face in use, so list positions follow dictionary order without it.
                if (key!=KartOptions.Instance.KartFace)
                list.Add(dict[key]);
            }
            if (start < allpages && end < allpages)
            {
                for (int i = start; i <= end; i++)
                {
                    heads[i - start].transform.FindChild("CharAtlas").GetComponent<UISprite>().spriteName = list[i].GetIcon();
                    heads[i - start].gameObject.SetActive(true);
                }
            }
            else if (start < allpages && end >= allpages)
            {
                
                // Clamps the last page: with allpages 20, page 2 shows positions 12 to 19 in 8
                // slots.
                end = allpages - 1;
                
                for (int i = start; i <= end; i++)
                {
                    heads[i - start].transform.FindChild("CharAtlas").GetComponent<UISprite>().spriteName = list[i].GetIcon();
                    heads[i - start].gameObject.SetActive(true);
                }

            }

            int allpages2;
            if (allpages % STEP != 0)
            {
                allpages2 = allpages / STEP + 1;
            }
            else
            {
                allpages2 = allpages / STEP;
            }
            // With no other faces the label reads 1/0.
            if (allpages == 0)
            {
                allpages2 = 0;
            }
            pageNum.text = currentpage.ToString() + "/" + allpages2.ToString();
            RefreshSelected();
        }

    }
    void RefreshSelected()
    {
        for (int i = 0; i < heads.Length; i++)
        {
            heads[i].spriteName = "B";
        }
        // curHeadIdx is used as a key into the faces dictionary, and the matching frame is found
        // by icon name among the slots.
        if (curHeadIdx != -1)
        {
            Dictionary<int, t_conf_face> dict = KartHeadIconConfig.Instance.GetFaces();
            for (int i = 0; i < heads.Length; i++)
            {
                UISprite sp= heads[i].transform.FindChild("CharAtlas").GetComponent<UISprite>();
                if (dict[curHeadIdx].GetIcon() == sp.spriteName)
                {
                    heads[i].spriteName = "carport_xzk";
                    break;
                }
            }

        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
