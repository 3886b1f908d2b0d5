/*
 * Shows the player a paged list of candidate partners and lets them pick one. Each time the panel
 * is enabled, it clears the cells, subscribes to the partner-list event and sends the request. The
 * reply puts recommended users first and listed partners after them, then works out how many pages
 * of cells.Length rows are needed and draws page 0. Vertical swipes or the prev/next buttons move
 * between pages, and clicking a row selects it and shows the Yes button. Yes writes the chosen id
 * to PveManager and raises the selection event, while both Yes and Close hide the panel and call
 * the info_panel two parents up.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Core;
using Protocol;

public class ChoosePartner : MonoBehaviour
{

	[SerializeField]
	private GameObject btnClose;

	[SerializeField]
	private GameObject btnYes;
	[SerializeField]
	private GameObject btnPagePrev;
	[SerializeField]
	private GameObject btnPageNext;
	[SerializeField]
	private UILabel btnPageLabel;

	[SerializeField]
	private ChoosePartnerCell[] cells;
	[SerializeField]
	private GameObject cellBackGround;

	/// <summary>
	/// Number of pages, rounded up from infos.Count / cells.Length. It is 0 until the first reply
	/// arrives.
	/// </summary>
	int pageTotal = 0;
	int pageCurrent = 0;
    /// <summary>
    /// A value of -1 means nothing is selected. OnEnable resets it, and Yes commits only when it is
    /// 0 or above.
    /// </summary>
    int selectId = -1;
	ReadOnlyCollection<FriendInfo> infos;

	/// <summary>
	/// Total vertical drag since the last press. The first non-zero drag sets its sign, and slided
	/// allows only one page turn per press.
	/// </summary>
	float deltaDetect = 0;
	bool slided = false;

    private FriendInfo selectInfo;

    private bool isStarted = false;
	void Awake( )
	{

        // Both Yes and Close depend on this object sitting two levels below an info_panel. Close
        // skips the commit step.
        UIEventListener.VoidDelegate closeYes = delegate {
            if (selectId >= 0)
            {
                PveManager.Instance.PartnerId = selectId;
                EventSystem.RaisePveSelectPartners(selectInfo);
            }

            gameObject.SetActive(false);
            transform.parent.parent.GetComponent<info_panel>().NewerTutorshowOpen();
        };

        UIEventListener.Get(btnClose).onClick = delegate {
            gameObject.SetActive(false);
            transform.parent.parent.GetComponent<info_panel>().NewerTutorshowOpen();
        };

		UIEventListener.Get( btnYes ).onClick = closeYes;
		UIEventListener.Get( btnPagePrev ).onClick = delegate {
			ChangeCurrentPage( -1 );
		};
		UIEventListener.Get( btnPageNext ).onClick = delegate {
			ChangeCurrentPage( 1 );
		};

		InitCells( );
	}

	void ChangeCurrentPage( int delta )
	{
		// With an empty list pageTotal is 0, so Mathf.Clamp(0, 0, -1) gives -1. ResetCurrentPage
		// then draws nothing because its pageCurrent >= 0 test fails.
		pageCurrent = Mathf.Clamp( pageCurrent + delta, 0, pageTotal -1 );
		ResetCurrentPage( );
	}

	public void EventSystem_PveGetPartners( GetPartnerListRep resp )
	{
        btnPageNext.SetActive(true);
        btnPagePrev.SetActive(true);
		// Entries are indexed in the order they are added: recommended users come before partners.
		List<FriendInfo> infoList = new List<FriendInfo>( resp.GetRecommendUser( ).Count + resp.GetPartnerList( ).Count );
		infoList.AddRange( resp.GetRecommendUser( ) );
		infoList.AddRange( resp.GetPartnerList( ) );
		infos = infoList.AsReadOnly();

        // Example: 7 entries with 3 cells leaves a remainder of 1, so pageTotal is 2 + 1 = 3. With
        // 6 entries it is exactly 2.
        int temp = infos.Count % cells.Length;
        pageTotal = temp == 0 ? infos.Count / cells.Length : (infos.Count / cells.Length) + 1;
		pageCurrent = 0;
		// A delta of 0 only clamps the page and redraws it.
		ChangeCurrentPage( 0 );  
	}

	/// <summary>
	/// Uses cells[0] as a template, cloning it into any empty slot under the same parent. Clones
	/// are stacked 82 units apart going down. Every cell and the background get the drag and press
	/// handlers, so a swipe works anywhere on the list.
	/// </summary>
	void InitCells( )
	{
		int cellCount = cells.Length;
		if( cellCount > 0 )
		{
			ChoosePartnerCell firstCell = cells[0];
			if( firstCell != null )
			{
				for( int i = 1; i < cellCount; i++ )
				{
					if( cells[i] == null )
					{
						cells[i] = (Instantiate( firstCell.gameObject ) as GameObject).GetComponent<ChoosePartnerCell>( );
						cells[i].transform.parent = firstCell.transform.parent;
					}
					// Example: cell 2 is placed at y = -164.
					cells[i].transform.localPosition = new Vector3( 0, -i * 82, 0 );
					cells[i].transform.localScale = Vector3.one;

					UIEventListener.Get( cells[i].gameObject ).onDrag = OnCellDrag;
					UIEventListener.Get( cells[i].gameObject ).onPress = OnCellPress;


				}

				UIEventListener.Get( firstCell.gameObject ).onDrag = OnCellDrag;
				UIEventListener.Get( firstCell.gameObject ).onPress = OnCellPress;

				UIEventListener.Get( cellBackGround ).onDrag = OnCellDrag;
				UIEventListener.Get( cellBackGround ).onPress = OnCellPress;
			}
		}
	}

    private void NewerTutorShow()
    {
        EventSystem.RaiseShowNewerTutor("1027", cells[0].gameObject);
    }

    private void newTutorlaterShowbtnY()
    {
        EventSystem.RaiseShowNewerTutor("1028", btnYes);
    }



	//*************************************************上下滑动翻页开始

	void OnCellDrag( GameObject go, Vector2 delta )
	{
		// Drag events with the opposite sign are ignored. Example: drags of -30, -40 and -35 add
		// up to -105, which passes -100 and calls OnPageUp. An upward total above 100 calls
		// OnPageDown instead.
		if( !slided )
		{
			if( deltaDetect < 0 )
			{
				if( delta.y < 0 )
				{
					deltaDetect += delta.y;
					if( deltaDetect < -100f ) //上下滑动距离
                    {
                        slided = true;
                        OnPageUp(null); 
                    }
				}
			}
			else if( deltaDetect > 0 )
			{
				if( delta.y > 0 )
				{
					deltaDetect += delta.y;
					if( deltaDetect > 100 )//上下滑动距离
                    {
                        slided = true;
                        OnPageDown(null);
                    }
				}
			}
			else
				deltaDetect = delta.y;
		}
	}

	void OnCellPress( GameObject go, bool state )
	{
		if( state )
		{
			// Each new touch clears the total, so one press can turn at most one page.
			deltaDetect = 0;
			slided = false;
		}
	}
	//*************************************************上下滑动翻页结束

	void OnDesdroy( )
	{
		OnDisable( );

		UIEventListener.Get( btnClose ).onClick = null;
		UIEventListener.Get( btnYes ).onClick = null;
		UIEventListener.Get( btnPagePrev ).onClick = null;
		UIEventListener.Get( btnPageNext ).onClick = null;
	}

	void OnDisable( )
	{
		// Matches the subscription made in OnEnable, so replies are not handled while the panel is
		// hidden.
		EventSystem.PveGetPartners -= EventSystem_PveGetPartners;
	}

	void OnEnable( )
	{
		// Hides all rows and controls until the reply redraws them. The subscription is made
		// before the request is sent so the reply is not missed.
		pageCurrent = 0;

		int cellNum = cells.Length;
		for( int i = 0; i < cellNum; i++ ) //清空cell显示
		{
			cells[i].gameObject.SetActive( false );
			UIEventListener.Get( cells[i].gameObject ).onClick = null;
		}
        btnPageLabel.gameObject.SetActive(false);
        btnPageNext.SetActive(false);
        btnPagePrev.SetActive(false);
		btnYes.SetActive( false );

		EventSystem.PveGetPartners += EventSystem_PveGetPartners;
		KartPacketRequest.RushPveGetPartnersRequest( );

        // Clears any earlier choice so that Yes cannot commit a partner chosen the last time the
        // panel was open.
        selectId = -1;
        selectInfo = null;
	}

	void OnPageDown( GameObject obj )
	{
        // OnPageDown checks the page bounds itself so the slide animation does not play at the
        // last page.
        if (pageCurrent < pageTotal - 1)
        {
            UITools.SlideAnimation(cells[0].transform.parent, true);
            ChangeCurrentPage(1);
        }
	}

	void OnPageUp( GameObject obj )
	{
        if (pageCurrent > 0)
        {
            UITools.SlideAnimation(cells[0].transform.parent, false);
            ChangeCurrentPage(-1);
        }
	}

	#region ResetCurrentPage
	void ResetCurrentPage( )
	{
		if( pageCurrent <= pageTotal && pageCurrent >= 0 )
		{
			for( int i = 0; i < cells.Length; i++ )
			{
				// Example: with 5 cells on page 2, cell 0 shows entry 10. Cells past the end of
				// the list are hidden and their click handler is removed.
				int idx = i + pageCurrent*cells.Length;

                if (idx >= infos.Count)
                {
                    cells[i].gameObject.SetActive(false);
                    UIEventListener.Get(cells[i].gameObject).onClick = null;
                    continue;
                }
                else
                {
                    FriendInfo curInfo = infos[idx];
                    cells[i].gameObject.SetActive( true );
                    cells[i].Reset( curInfo );

                    // Click handlers are bound again on every redraw. select finds the clicked
                    // cell by comparing GameObjects.
                    UIEventListener.Get(cells[i].gameObject).onClick = delegate(GameObject  x) {

                        select(x);
                    };
                }				
			}
            btnPageLabel.gameObject.SetActive(true);
            // The label counts pages from 1, so page index 0 of 3 shows "1/3".
            btnPageLabel.text = (1 + this.pageCurrent) + "/" + this.pageTotal;

            NewerTutorShow();


            btnPagePrev.SetActive(true);
            btnPageNext.SetActive(true);

            // When there is only one page, both checks apply and both arrows are hidden.
            if (pageCurrent == 0)
            {
                btnPagePrev.SetActive(false);
            }

            if (pageCurrent == pageTotal - 1)
            {
                btnPageNext.SetActive(false);
            }
		}
	}

    /// <summary>
    /// 选中记录
    /// </summary>
	void select(GameObject selected )
	{   
        // Highlights only the clicked cell and stores its UserId and info. Reset clears the
        // highlight when the page changes, but selectId and selectInfo keep their values.
        for( int i = 0; i < cells.Length; i++ )
		{
            if (cells[i].gameObject == selected)
            {//选中
                cells[i].select(true);
                btnClose.SetActive(true);
                btnYes.SetActive(true);
                selectId = cells[i].UserId;
                selectInfo = cells[i].info;
            }
            else
            {//取消选中
                cells[i].select(false);
            }

		}

        // The tutorial step is delayed 0.3 s and is called through Invoke by the method's name, so
        // the name string must match the method.
        if (btnYes.activeSelf)
        {
            Invoke("newTutorlaterShowbtnY", 0.3f);
        }	
	}
	#endregion
	void Start()
    {
        isStarted = true;
	}
}
