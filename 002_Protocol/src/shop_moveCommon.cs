/*
 * Pages a row of shop pages sideways by tweening their parent 750 units, driven by arrow clicks or
 * by a drag of more than 50 units. DispachPage resets to the first page, lays out and turns on as
 * many pages as the current block needs, and sets the arrows. Subclasses fill pages through
 * RefreshPage and respond to moves through PageMove. The lowercase start method must be called to
 * hook up the tween and input. curMoveFlg blocks new moves until the tween calls pageMoveFinish.
 */
using UnityEngine;

public class shop_moveCommon : MonoBehaviour
{
	public int currentpage = 1;
    /// <summary>
    /// STEP is the number of items per page and BIGSTEP the number of items per block of pages.
    /// DispachPage rounds with a literal 6, while the arrow logic divides by STEP.
    /// </summary>
    public int STEP = 6;
    public int BIGSTEP = 18;//每点开一次，就自动显示超过本页行数的数量
    public GameObject[] pages;//背景页，对应当前选择行数
    public GameObject pageParent;//全部页面
    public UISprite leftArrow;
    public UISprite rightArrow;
    public int allpages;//整个可显示数量
    private TweenPosition tweenpge;
    private bool slided = false;
    private float deltaDetect = 0f;
    private bool curMoveFlg = false;//如果是移动中就不再进行刷新
    public int currentBigPage = 1;
	public shop_moveCommon(){}
    public void DispachPage()
    {
        currentpage = 1;
        currentBigPage = 1;
        if (pageParent != null)
        {
            pageParent.transform.localPosition = Vector3.zero;
            //计算这页的指定行数
            int rows = allpages - (currentBigPage - 1) * BIGSTEP < BIGSTEP ? allpages - (currentBigPage - 1) * BIGSTEP : BIGSTEP;
            if(rows % 6 != 0)
            {
                rows = rows / 6 + 1;
            }else
            {
                rows = rows / 6;
            }
            for (int i = 0; i < pages.Length; i++)
            {
                if(i < rows)
                {
                    // Active pages are placed 750 units apart starting at 0, the same step
                    // movePage tweens by. OnPageMoveRight counts the active pages to find the
                    // right edge, so the extra pages are hidden.
                    pages[i].transform.localPosition = new Vector3(i * 750f, 0f, 0f);
                    pages[i].SetActive(true);
                }else
                {
                    pages[i].SetActive(false);
                }
            }

            RefreshPage(rows);
            // Ceiling of allpages / STEP over all items: 13 items give 3 pages. Here currentpage
            // is 1, so the left arrow is always hidden. 0 items give 0 pages, and both arrows are
            // hidden because 1 >= 0.
            int totalpages = allpages % STEP != 0 ? allpages / STEP + 1 : allpages / STEP;
            if (totalpages == 1)
            {
                rightArrow.gameObject.SetActive(false);
                leftArrow.gameObject.SetActive(false);
            }
            else
            {
                if (currentpage >= totalpages)
                {
                    rightArrow.gameObject.SetActive(false);
                }
                else
                {
                    rightArrow.gameObject.SetActive(true);
                }
                if (currentpage <= 1)
                {
                    leftArrow.gameObject.SetActive(false);
                }
                else
                {
                    leftArrow.gameObject.SetActive(true);
                }
            }
        }
    }

    private void movePage(float moveNum)
    {
        // Set before the tween starts and cleared only by pageMoveFinish, the tween's finish
        // callback. Callers change currentpage first, so PageMove sees the new value.
        curMoveFlg = true;
        PageMove();
        tweenpge.from = this.pageParent.transform.localPosition;
        tweenpge.to = new Vector3(this.pageParent.transform.localPosition.x + moveNum, 0f, 0f);
        tweenpge.duration = 0.5f;
        tweenpge.style = UITweener.Style.Once;
        tweenpge.enabled = true;
        tweenpge.eventReceiver =this.gameObject;
        tweenpge.callWhenFinished = "pageMoveFinish";
        // from is the current position, so each move continues from where the last one ended.
        tweenpge.Reset();
        int totalpages = allpages % STEP != 0 ? allpages / STEP + 1 : allpages / STEP;
        if (totalpages == 1)
        {
            rightArrow.gameObject.SetActive(false);
            leftArrow.gameObject.SetActive(false);
        }
        else
        {
            if (currentpage >= totalpages)
            {
                rightArrow.gameObject.SetActive(false);
            }
            else
            {
                rightArrow.gameObject.SetActive(true);
            }
            if (currentpage <= 1)
            {
                leftArrow.gameObject.SetActive(false);
            }
            else
            {
                leftArrow.gameObject.SetActive(true);
            }
        }
    }

    private void OnCellDrag(GameObject go, Vector2 delta)
    {
        // deltaDetect adds up horizontal drag in one direction: the first nonzero delta sets the
        // sign, and later deltas in the other direction are ignored. Going past -50 moves forward
        // and past +50 moves back, and slided blocks a second move until the next press. For
        // example, deltas -20, -20 and -15 reach -55 and call OnPageMoveRight.
        if (!slided)
        {
            if (deltaDetect < 0f)
            {
                if (delta.x < 0f)
                {
                    deltaDetect += delta.x;
                    if (deltaDetect < -50f)
                    {
                        slided = true;
                        OnPageMoveRight();
                    }
                }
            }
            else
            {
                if (deltaDetect > 0f)
                {
                    if (delta.x > 0f)
                    {
                        deltaDetect += delta.x;
                        if (deltaDetect > 50f)
                        {
                            slided = true;
                            OnPageMoveLeft();
                        }
                    }
                }
                else
                {
                    deltaDetect = delta.x;
                }
            }
        }
    }

    private void OnCellPress(GameObject go, bool state)
    {
        if (state)
        {
            // A new press resets the drag total and allows one more page move.
            deltaDetect = 0f;
            slided = false;
        }
    }

    private void OnLeftOnClick(GameObject obj)
    {
        this.OnPageMoveLeft();
    }

    private void OnPageMoveLeft()
    {
        if (!curMoveFlg)
        {
            // Moves back only while the row sits left of its origin, so never from the first page.
            if (pageParent.transform.localPosition.x < 0f)
            {
                currentpage--;
                movePage(750);
            }
        }
    }

    private void OnPageMoveRight()
    {
        if (!curMoveFlg)
        {
            // The left limit is 750 minus 750 for each active page. With 3 active pages it is
            // -1500, so a move is allowed from 0 and from -750 but not from -1500.
            float pagecount = 750f;
            foreach (var page in pages)
            {
                if(page.activeSelf)
                    pagecount -= 750f;
            }
            if (this.pageParent.transform.localPosition.x > pagecount)
            {
                currentpage++;
                this.movePage(-750f);
            }
        }
    }

    private void OnRightOnClick(GameObject obj)
    {
        this.OnPageMoveRight();
    }
    /// <summary>
    /// Hook for subclasses, called at the start of each move after currentpage has changed.
    /// </summary>
    public virtual void PageMove()
    {
    }
    public void pageMoveFinish()
    {
        curMoveFlg = false;
    }
    /// <summary>
    /// Hook for subclasses that receives the number of active pages computed by DispachPage.
    /// </summary>
    public virtual void RefreshPage(int num)
    {
    }

    /// <summary>
    /// Unity does not call this method because of its lowercase name, so a caller must run it
    /// before paging works. Without a pageParent no handlers are registered. An existing
    /// TweenPosition is reused; a new one starts disabled so it does not play before movePage.
    /// </summary>
    public void start()
	{
	    if(pageParent != null)
	    {
            tweenpge = pageParent.GetComponent<TweenPosition>();
            if (tweenpge == null)
            {
                tweenpge = pageParent.AddComponent<TweenPosition>();
                tweenpge.enabled = false;
            }
	        foreach (GameObject cell in pages)
	        {
	            UIEventListener.Get(cell).onDrag = OnCellDrag;
                UIEventListener.Get(cell).onPress = OnCellPress;
	        }
            UIEventListener.Get(leftArrow.gameObject).onClick = OnLeftOnClick;
            UIEventListener.Get(rightArrow.gameObject).onClick = OnRightOnClick;
        }
	}
	
	// Update is called once per frame
	void Update () {
	   
	}
}
