/*
 * Runs a paged mail window with a friend tab and a system tab: four rows per page, plus a detail
 * panel for the selected mail. OnEnable wires the row callbacks, drag paging, the buttons and the
 * global mail events, then calls Refresh. Refresh counts unread mail per tab, sorts the shared
 * store, loads the open tab's list into maildatas and fills the current page. Selecting a row
 * records curuid and curidx, shows the mail's rewards and asks the server to mark it read. Accept,
 * delete and read go out as packets, and the DeleteMail, RefreshMail and MailAccepted events
 * rebuild the list when replies arrive.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class MailController : UIMobile
{
	/// <summary>
	/// The first STEP entries get MailDetail callbacks in OnEnable and are indexed directly, so the
	/// array needs at least four rows; every entry, including any extras, gets the drag and press
	/// listeners.
	/// </summary>
	public GameObject[] mails;
	public GameObject close;
	public GameObject upbtn;
	public GameObject downbtn;

	public GameObject accept;
	public GameObject allaccept;
	public GameObject delete;

    public GameObject powtab;
    public GameObject systab;


    public UILabel title;
	public UILabel context;

	public UISprite coin;
    public UILabel coinnum;
    public UISprite diamond;
    public UILabel diamondnum;

    public UILabel page;

	public GameObject item1;
	public UISprite item1icon;
	public UILabel item1num;

    public GameObject item2;
    public UISprite item2icon;
    public UILabel item2num;

    public GameObject item3;
    public UISprite item3icon;
    public UILabel item3num;

    public UISprite kart_atlas_1;
    public UISprite kart_parts_icon_atlas;

    public UISprite carAtlas;
    public UISprite itemAtlas;
    public UISprite patsAtlas;
    public UISprite hartAtlas;
    public UISprite charAtlas;

	//count on new mail
    public GameObject mail1sp;
    /// <summary>
    /// Shows "!" on the friend tab; its parent mail1sp is made visible only when that tab holds at
    /// least one unread mail.
    /// </summary>
    public UILabel mail1;

    public GameObject mail2sp;
    public UILabel mail2;

	public UIToggle tab1;
	public UIToggle tab2;

	public GameObject maildetailObj;

	public GameObject cellBackGround;

	/// <summary>
	/// The values match literals used elsewhere: 1 and 2 are sent to RushAcceptMail for the friend
	/// and system tabs, and a row whose mType is 3 sends OnAccept down the fight path.
	/// </summary>
	public enum MailType
	{
		MT_FRIEND = 1,
        MT_FRIENDFIGHT = 3,
		MT_SYSTEM = 2
	}
	/// <summary>
	/// The open tab; it picks which list getMails returns and which type number accept requests
	/// carry.
	/// </summary>
	MailType curMailType = MailType.MT_FRIEND;
	
	int currentpage = 1;//at the begining stay at first page
	int STEP = 4;//one page hold 4 mails
	/// <summary>
	/// This is maildatas.Count, not a page count; RefreshPage and OnPageDown derive pages as the
	/// ceiling of allpages / STEP.
	/// </summary>
	int allpages;//total mail's number

	int testNum = 1;

	List<Protocol.MailInfo> maildatas;
	/// <summary>
	/// Position of the selected mail in maildatas (the i passed to MailDetail.Init); it is paired
	/// with curuid so that only one row highlights.
	/// </summary>
	int curidx;
	/// <summary>
	/// Key of the selected mail; 0 means nothing selected, and OnDelete and OnAccept do nothing in
	/// that case.
	/// </summary>
	int curuid;
	int lastread;		//record the readed mail to reduce the mail about the read information
	int curfriendidx;	
	/// <summary>
	/// The selected row's own mType, separate from curMailType (the tab); a value of 3 routes
	/// accept to RushAcceptFightMail.
	/// </summary>
	int curmailType;	

    /// <summary>
    /// Vertical drag summed since the last press; its sign, set by the first non-zero delta, fixes
    /// the direction, and slided limits each press to one page flip.
    /// </summary>
    float deltaDetect;
    bool slided;

	/// <summary>
	/// Counts unread mail in both tabs, sets each badge and reports the total. When needchange is
	/// set and a tab is empty, it switches to the other tab. The system check runs second, so if
	/// both tabs are empty the friend tab is chosen. Example: friend 0, system 2 → system tab.
	/// </summary>
	void CountNewMail(bool needchange)
	{
		mail1sp.SetActive(false);
		mail2sp.SetActive(false);
		List<MailInfo> p1 = KartMailConfig.Instance.getMails(MailType.MT_FRIEND);
		int cnt1 = 0;
		for(int i=0;i<p1.Count;i++)
		{
			if(!p1[i].GetIsRead())
			{
				cnt1++;
			}
		}
		// The badges were hidden above, so an empty tab or a fully read tab keeps its badge
		// hidden.
		if(p1.Count != 0)
		{
			mail1.text = "!";
			if(cnt1 != 0)
				mail1sp.SetActive(true);
		}
		if(p1.Count == 0 && needchange)
		{
			curMailType = MailType.MT_SYSTEM;
			tab1.startsActive = false;
			tab2.startsActive = true;
		}

			
		int cnt2 = 0;
		List<MailInfo> p2 = KartMailConfig.Instance.getMails(MailType.MT_SYSTEM);
		for(int i=0;i<p2.Count;i++)
		{
			if(!p2[i].GetIsRead())
			{
                    cnt2++;
			}
		}
		if(p2.Count != 0)
		{
			mail2.text = "!";
			if(cnt2 != 0)
				mail2sp.SetActive(true);
		}

		if(p2.Count == 0 && needchange)
		{
			curMailType = MailType.MT_FRIEND;
			tab1.startsActive = true;
			tab2.startsActive = false;
		}
		
		// Unread total across both tabs, e.g. 1 friend + 3 system raises 4.
		Core.EventSystem.RaiseRefreshMailCount(cnt1 + cnt2);
	}
	
	/// <summary>
	/// Rebuilds the list, then highlights the row whose key and index still match the remembered
	/// selection.
	/// </summary>
	void Refresh(bool needchangeTab)
	{
		RefreshMailList(needchangeTab);
		bool selected = false;
		for(int i=0;i<STEP;i++)
		{
			MailDetail detail = mails[i].GetComponent<MailDetail>();
			if(detail.mailidx == curuid && detail.midx == curidx)
			{
				detail.bgSelect.gameObject.SetActive(true);
				break;
			}
			else
			{
				detail.bgSelect.gameObject.SetActive(false);
			}
		}
		if(!selected)
			SelectFirst();
	}

	/// <summary>
	/// Resets to page 1 whenever the tab has mail, so any rebuild (after delete, read or accept)
	/// returns to the first page. An empty tab sets page 0 and hides the paging and accept buttons.
	/// </summary>
	void RefreshMailList(bool needchangeTab)
	{
		CountNewMail(needchangeTab);
		// Sorting runs before the fetch, so the rows follow the store's descending order.
		KartMailConfig.Instance.SortMailDesc();
		maildatas = KartMailConfig.Instance.getMails(curMailType);

		allpages = maildatas.Count;
		if(allpages == 0)
		{
			upbtn.SetActive(false);
			downbtn.SetActive(false);
			currentpage = 0;
			accept.SetActive(false);
			allaccept.SetActive(false);

		}
		else 
		{
			currentpage = 1;
			// Accept-all appears only when haveCanAcceptMail finds a reward somewhere in this tab.
			if(haveCanAcceptMail())
			{
				allaccept.SetActive(true);
			}
			else
			{
				allaccept.SetActive (false);	
			}
			accept.SetActive(true);
		}
			

		RefreshPage();
	}

	/// <summary>
	/// Hides all four rows, then shows the slice for currentpage. Example: 10 mails on page 3 give
	/// start 8 and end 11; end is clamped to 9, so two rows show and the label reads "3/3".
	/// </summary>
	void RefreshPage()
	{
		for(int i=0;i<STEP;i++)
		{
            MailDetail detail = mails[i].GetComponent<MailDetail>();
			mails[i].SetActive(false);
        }

		// Page 0 marks an empty tab; no rows are filled.
		if(currentpage != 0)
		{
			int start = (currentpage - 1) * STEP;
			int end = currentpage * STEP - 1;
			//first or second page, there are 4 mails on the page
			if(start < allpages && end < allpages)
			{
				for(int i=start;i<=end;++i)
				{
					mails[i - start].GetComponent<MailDetail>().Init(this, curMailType, maildatas[i].GetKey(), i);
					mails[i - start].SetActive(true);
				}
			}
			else if(start < allpages && end >= allpages)
			{
	            //the last page, there may be only one mail
				end = allpages - 1;
				for(int i=start;i<=end;++i)
				{
					mails[i - start].GetComponent<MailDetail>().Init(this, curMailType, maildatas[i].GetKey(), i);
					mails[i - start].SetActive(true);
				}
			}
			else if(start >= allpages)
			{
				// currentpage points past the data, for example after the list shrank. The method
				// steps back one page and recurses, and stops once the page reaches 0.
				if(--currentpage != 0)
				{
					start = (currentpage - 1) * STEP;
					end = currentpage * STEP - 1;
					RefreshPage();
				}
			}
		}

		RefreshSelected();
        // Ceiling division: 8 mails → 2 pages, 9 → 3.
        int allp = 0;
        if (allpages % STEP == 0)
            allp = allpages / STEP;
        else
            allp = allpages / STEP + 1;
		if(allpages == 0) allp = 0;
        page.text = currentpage.ToString() + "/" + allp.ToString();
		
        // Down is shown by default and hidden on the last page. An empty tab has 0 pages and page
        // 0, which also counts as the last page.
        upbtn.SetActive(false);
        downbtn.SetActive(true);

		if(currentpage > 1)
		{
			upbtn.SetActive(true);
		}
		
		if(currentpage == allp)
		{
            downbtn.SetActive(false);
            
        }
    }

	/// <summary>
	/// True as soon as any mail in the open tab has user items, power, lucci or silver. Item-count
	/// entries and exchange tickets are not checked here.
	/// </summary>
	bool haveCanAcceptMail()
	{
		for(int i = 0 ;i < maildatas.Count; i++)
		{
			MailInfo info = maildatas[i];
			if(info.GetUserItemDic().Count > 0)
			{
				return true;
			}
			if(info.GetPower() != 0)
			{
				return true;
			}
			if(info.GetLucci() != 0)
			{
				return true;
			}
			if(info.GetSilver() != 0)
			{
				return true;
			}
		}

		return false;
	}
	
	void SelectFirst()
	{
	}

	/// <summary>
	/// Clears every highlight first, then lights the row whose mailidx and midx both equal the
	/// stored selection.
	/// </summary>
	void RefreshSelected()
	{
		for(int i=0;i<STEP;i++)
		{
			MailDetail detail = mails[i].GetComponent<MailDetail>();
			detail.bgSelect.gameObject.SetActive(false);
            if (detail.mailidx == curuid && detail.midx == curidx)
            {
                detail.bgSelect.gameObject.SetActive(true);
            }
        }
	}

	/// <summary>
	/// Handler for Core.EventSystem.DeleteMail. It removes the mail from the store and rebuilds
	/// with needchange false, so the user stays on this tab even if it is now empty.
	/// </summary>
	void delete_mail(int uid)
	{
		KartMailConfig.Instance.DeleteMail(uid);
		RefreshMailList(false);
		SelectFirst();
	}

	/// <summary>
	/// Handler for Core.EventSystem.RefreshMail. It marks the mail read in the store and rebuilds
	/// so the unread badges update.
	/// </summary>
	void refresh_mail(int uid)
	{
		KartMailConfig.Instance.ReadMail(uid);
		RefreshMailList(false);
		SelectFirst();
	}

	/// <summary>
	/// Handler for Core.EventSystem.MailAccepted. Power, silver and lucci are assigned from the
	/// reply, not added, so the reply's values replace the client's. A granted item with item_type
	/// 1 sets ItemManager.haveNewCar, and lucci and silver from each returned mail are reported as
	/// custom events. Refresh(false) then reloads maildatas from KartMailConfig.
	/// </summary>
	void mail_accepted(AcceptAttachmentRep rep)
	{
		KartOptions.Instance.CurrnetOil = rep.GetPower();
		KartOptions.Instance.Silver = rep.GetSilver();
		KartOptions.Instance.Lucci = rep.GetLucci();
		Core.EventSystem.RaiseRefreshTop();
		foreach(KeyValuePair<long,UserItem> pair in rep.GetUserItemDic())
		{
			UserItem userItem = pair.Value;
			Item item = ItemManager.Instance.GetItemById(userItem.GetItemIdx());
			if(item.item_type == 1)
			{
				TalkingDataCustomEvent.onGetCar("Mail", item);
				ItemManager.haveNewCar = true;
			}
		}
		Dictionary<int, MailInfo> dicTemp = rep.GetMailDic();
		maildatas.Clear();
		foreach(int uid in dicTemp.Keys)
		{
			MailInfo mailInfo = dicTemp[uid];
			if(mailInfo.GetLucci() != 0)
			{
				TalkingDataCustomEvent.onGetGold("Mail", mailInfo.GetLucci());
			}

			if(mailInfo.GetSilver() != 0)
			{
				TalkingDataCustomEvent.OnReward(mailInfo.GetSilver(), "Mail");		//talkingdata增加邮件奖励获取数据统计
			}
			for(int i = 0 ;i < maildatas.Count; i++)
			{
				if(maildatas[i].GetKey() == uid)
				{
					maildatas.Remove(maildatas[i]);
					maildatas.Add(dicTemp[uid]);
				}
			}
		}
		Refresh(false);
	}

	/// <summary>
	/// A drag only moves the page after it runs 100 units in one direction. Example: deltas of -30,
	/// -40 and -35 sum to -105, which triggers OnPageUp once. Deltas in the opposite direction are
	/// ignored rather than subtracted, and a first delta of 0 leaves the direction unset.
	/// </summary>
	private void OnCellDrag(GameObject go, Vector2 delta)
	{
	    if (slided)
	        return;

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
			deltaDetect = delta.y;
		}
	}

	/// <summary>
	/// Only the press-down event resets the detector; the release is ignored, so the state lasts
	/// until the next press.
	/// </summary>
	private void OnCellPress(GameObject go, bool state)
	{
		if (state)
		{
			deltaDetect = 0;
	        slided = false;
	        
		}
	}
	
	/// <summary>
	/// Sends the delete request; the list changes only when the DeleteMail event arrives. A
	/// selected mail with non-zero power is not deleted, and a message asks the user to receive the
	/// attachment first.
	/// </summary>
	private void OnDelete(GameObject obj)
	{
		//delete
		if(curuid != 0)//data has
		{
			MailInfo mail = null;
			for(int i=0;i<maildatas.Count;++i)
			{
				if(curuid == maildatas[i].GetKey())
				{
					mail = maildatas[i];
					break;
				}
			}
			if(mail != null)
			{
				if(mail.GetPower() != 0)
				{
					MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("PLEASE_RECIEVE_ATTACH"), POPUP_MSG_TYPE.OK);
				}
				else
				{
		            KartPacketRequest.RushDeleteMail(curuid);
		        }
			}
		}
	}

	/// <summary>
	/// Accept button. A fight mail (row type 3) shows the network loading indicator and sends
	/// curfriendidx. Any other mail hides the detail panel and sends curuid with the tab's type
	/// number.
	/// </summary>
	private void OnAccept(GameObject obj)
	{
		if(curuid != 0)
		{
			if(curmailType == 3)
			{
				Logic_Manager.Instance.showNetLoading(true);
                KartPacketRequest.RushAcceptFightMail(curfriendidx);
			}
			else
			{
				maildetailObj.GetComponent<UIMove>().setMyActive(false);
				if(curMailType == MailType.MT_SYSTEM)
				{
					KartPacketRequest.RushAcceptMail(curuid, 2);
				}
				else
				{
					KartPacketRequest.RushAcceptMail(curuid, 1);
				}
			}
			
		}
	}

	/// <summary>
	/// Callback from a row's own accept control; it uses the uid passed in, not the current
	/// selection, and idx is unused.
	/// </summary>
	private void OnAccept(int uid,int idx)
	{
		if(uid != 0)
		{
			maildetailObj.GetComponent<UIMove>().setMyActive(false);
			if(curMailType == MailType.MT_SYSTEM)
			{
				KartPacketRequest.RushAcceptMail(uid, 2);
			}
			else
			{
				KartPacketRequest.RushAcceptMail(uid, 1);
			}
		}
	}


    /// <summary>
    /// Sends uid 0 for the whole tab; the single-mail paths never send 0 because they require uid
    /// != 0.
    /// </summary>
    private void OnAllAccept(GameObject obj)
    {

		maildetailObj.GetComponent<UIMove>().setMyActive(false);
		// This branch uses curMailType, the open tab, not curmailType, the type of the selected
		// row.
		if(curMailType == MailType.MT_SYSTEM)
		{
			KartPacketRequest.RushAcceptMail(0, 2);
		}
		else
		{
			KartPacketRequest.RushAcceptMail(0, 1);
		}
    }

	/// <summary>
	/// The sender is unused, so OnCellDrag passes null. The slide animation starts before the rows
	/// are refilled.
	/// </summary>
	private void OnPageUp(GameObject obj)
	{
		if(currentpage > 1)
		{
			currentpage--;
		}
		else
		{
			return;
		}
		UITools.SlideAnimation(mails[0].transform.parent, false, null);
		RefreshPage();
	}

	/// <summary>
	/// Recomputes the page count the same way RefreshPage does; on the last page it returns without
	/// animating.
	/// </summary>
	private void OnPageDown(GameObject obj)
	{
		int allp = 0;
        if (allpages % STEP == 0)
            allp = allpages / STEP;
        else
            allp = allpages / STEP + 1;

		if(currentpage < allp)
		{
			currentpage++;
		}
		else
		{
			return;
		}
		
        UITools.SlideAnimation(mails[0].transform.parent, true, null);
        RefreshPage();
    }
    
	/// <summary>
	/// Deactivating the window runs OnDisable, which removes the handlers added in OnEnable.
	/// </summary>
	public void OnClose(GameObject obj)
	{
        this.gameObject.SetActive(false);
        Core.EventSystem.RaiseShowMask(false);
    }
	
	/// <summary>
	/// Called by name through the UIButtonMessage added in Start, so renaming it breaks the tab.
	/// The same holds for OnSysTab.
	/// </summary>
	private void OnPowTab(GameObject obj)
	{
        curMailType = MailType.MT_FRIEND;
        Refresh(false);
        SelectFirst();
    }

    private void OnSysTab(GameObject obj)
    {
        curMailType = MailType.MT_SYSTEM;
        Refresh(false);
        SelectFirst();
    }

	/// <summary>
	/// Records the selection from the matching visible row and shows its detail. A read request
	/// goes out only for an unread mail different from lastread, so repeated clicks before the
	/// reply do not resend it.
	/// </summary>
	private void OnMailSelected(int uid,int idx)
	{
		for(int i=0;i<STEP;i++)
		{
			MailDetail detail = mails[i].GetComponent<MailDetail>();
            detail.bgSelect.gameObject.SetActive(false);
			if(detail.mailidx == uid && detail.midx == idx)
			{
				curuid = uid;
				curidx = idx;
				curfriendidx = detail.friendidx;
				curmailType = detail.mType;
				detail.bgSelect.gameObject.SetActive(true);
				ShowMailDetail(uid ,idx);
			}
		}
		for(int i = 0; i < maildatas.Count;++i)
		{
			if(maildatas[i].GetKey() == uid)
			{
				if(maildatas[i].GetIsRead() == false)
				{
					if(lastread != uid)
					{
						KartPacketRequest.RushReadMail(uid);
						lastread = uid;
					}
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Looks the mail up by key (id is unused) after clearing every reward widget. It fills up to
	/// three slots: user items first with a count of "1", then counted items with their counts,
	/// then power in slot 3.
	/// </summary>
	private void ShowMailDetail(long uid,int id)
    {
		MailInfo mail = null;
      
		coin.gameObject.SetActive(false);
        diamond.gameObject.SetActive(false);
        item1.SetActive(false);
        item2.SetActive(false);
        item3.SetActive(false);

        title.text = string.Empty;
        context.text = string.Empty;
        bool needshow = false;

		for(int i=0;i<maildatas.Count;++i)
		{
			if(uid == maildatas[i].GetKey())
			{
				mail = maildatas[i];
				break;
			}
		}
		if(mail != null)
		{
			title.text = mail.GetSubject();
        	context.text = mail.GetBody();
			
			// The next slot number, 1 to 3. Example: one user item leaves cnt at 2, so a counted
			// item takes slot 2, or, if there is none, power takes slot 3.
			int cnt = 1;
			if(mail.GetUserItemDic().Count > 0)
			{
				foreach(long key in mail.GetUserItemDic().Keys)
				{
					if(cnt > 3)
						break;

					UserItem userItem = mail.GetUserItemDic()[key];
					Item item = ItemManager.Instance.GetItemById(userItem.GetItemIdx());
					if(item != null)
					{
						switch(cnt)
						{
						case 1:
							item1.SetActive(true);
			                // The atlas is chosen by item_type. Types not listed keep whatever
			                // atlas the slot had before; type 8 also sets item.asset to the same
			                // sprite name the ticket uses below.
			                if (item.item_type == 6 || item.item_type == 23)
			                    item1icon.atlas = itemAtlas.atlas;
			                else if (item.item_type == 18 || item.item_type == 1)
			                    item1icon.atlas = carAtlas.atlas;
							else if( item.item_type == 22)
								item1icon.atlas = patsAtlas.atlas;
							else if(item.item_type == 3 || item.item_type == 4)
							   	item1icon.atlas = charAtlas.atlas;
							else if(item.item_type == 8)
							{
								item1icon.atlas = itemAtlas.atlas;
								item.asset = "new quan";
							}
							item1icon.spriteName = item.asset;
							item1icon.gameObject.SetActive(true);
							item1num.text = "1";
                            		needshow = true;

							break;
						case 2:
							item2.SetActive(true);
							if (item.item_type == 6 || item.item_type == 23)
			                    item2icon.atlas = itemAtlas.atlas;
			                else if (item.item_type == 18 || item.item_type == 1)
			                    item2icon.atlas = carAtlas.atlas;
							else if( item.item_type == 22)
								item2icon.atlas = patsAtlas.atlas;
							else if(item.item_type == 3 || item.item_type == 4)
							   	item2icon.atlas = charAtlas.atlas;
							else if(item.item_type == 8)
							{
								item2icon.atlas = itemAtlas.atlas;
								item.asset = "new quan";
							}
							item2icon.spriteName = item.asset;
							item2icon.gameObject.SetActive(true);
							item2num.text = "1";
                            		needshow = true;
							break;
						default:
							item3.SetActive(true);
							if (item.item_type == 6 || item.item_type == 23)
			                    item3icon.atlas = itemAtlas.atlas;
			                else if (item.item_type == 18 || item.item_type == 1)
			                    item3icon.atlas = carAtlas.atlas;
							else if( item.item_type == 22)
								item3icon.atlas = patsAtlas.atlas;
							else if(item.item_type == 3 || item.item_type == 4)
							   	item3icon.atlas = charAtlas.atlas;
							else if(item.item_type == 8)
							{
								item3icon.atlas = itemAtlas.atlas;
								item.asset = "new quan";
							}
							item3icon.spriteName = item.asset;
							item3icon.gameObject.SetActive(true);
							item3num.text = "1";
                            		needshow = true;
							break;
						}
					}
					cnt++;
				}
			}

			// This loop runs only while fewer than two slots are used, but inside it a third item
			// can still take slot 3, because it breaks only when cnt exceeds 3.
			if(cnt < 3 && mail.GetUserItemCountDic().Count > 0)
			{
				foreach(int key in mail.GetUserItemCountDic().Keys)
				{
					if(cnt > 3)
						break;
					UserItemCount userItem = mail.GetUserItemCountDic()[key];
					Item item = ItemManager.Instance.GetItemById(userItem.GetKey());
					if(item != null)
					{
						if(cnt == 1)
						{
							item1.SetActive(true);
							if (item.item_type == 6 || item.item_type == 23)
			                    item1icon.atlas = itemAtlas.atlas;
			                else if (item.item_type == 18 || item.item_type == 1)
			                    item1icon.atlas = carAtlas.atlas;
							else if( item.item_type == 22)
								item1icon.atlas = patsAtlas.atlas;
							else if(item.item_type == 3 || item.item_type == 4)
							   	item1icon.atlas = charAtlas.atlas;
							else if(item.item_type == 8)
							{
								item1icon.atlas = itemAtlas.atlas;
								item.asset = "new quan";
							}
							item1icon.spriteName = item.asset;
							item1icon.gameObject.SetActive(true);
							item1num.text = userItem.GetItemCount().ToString();
                            		needshow = true;
						}
						else if(cnt == 2)
						{
							item2.SetActive(true);
							if (item.item_type == 6 || item.item_type == 23)
			                    item2icon.atlas = itemAtlas.atlas;
			                else if (item.item_type == 18 || item.item_type == 1)
			                    item2icon.atlas = carAtlas.atlas;
							else if( item.item_type == 22)
								item2icon.atlas = patsAtlas.atlas;
							else if(item.item_type == 3 || item.item_type == 4)
							   	item2icon.atlas = charAtlas.atlas;
							else if(item.item_type == 8)
							{
								item2icon.atlas = itemAtlas.atlas;
								item.asset = "new quan";
							}
							item2icon.spriteName = item.asset;
							item2icon.gameObject.SetActive(true);
							item2num.text = userItem.GetItemCount().ToString();
                            		needshow = true;
						}
						else
						{
							item3.SetActive(true);
							if (item.item_type == 6 || item.item_type == 23)
			                    item3icon.atlas = itemAtlas.atlas;
			                else if (item.item_type == 18 || item.item_type == 1)
			                    item3icon.atlas = carAtlas.atlas;
							else if( item.item_type == 22)
								item3icon.atlas = patsAtlas.atlas;
							else if(item.item_type == 3 || item.item_type == 4)
							   	item3icon.atlas = charAtlas.atlas;
							else if(item.item_type == 8)
							{
								item3icon.atlas = itemAtlas.atlas;
								item.asset = "new quan";
							}
							item3icon.spriteName = item.asset;
							item3icon.gameObject.SetActive(true);
							item3num.text = userItem.GetItemCount().ToString();
                            		needshow = true;
						}
					}
					cnt++;
				}
			}
	
			// Power is shown only while slot 3 is free, i.e. when at most one slot has been used.
			if(cnt < 3 && mail.GetPower() != 0)
			{
				item3icon.atlas = hartAtlas.atlas;
				item3icon.spriteName = "icon_heart";
				item3num.text = mail.GetPower().ToString();
				item3.SetActive(true);
                    needshow = true;
			}
			if(mail.GetLucci() != 0)
			{
				coin.gameObject.SetActive(true);
				coinnum.text = mail.GetLucci().ToString();
                    needshow = true;
			}
			if(mail.GetSilver() != 0)
			{
				diamond.gameObject.SetActive(true);
				diamondnum.text = mail.GetSilver().ToString();
                    needshow = true;

			}
			
			//兑换卷
			if(mail.GetExchange_ticket() != 0)
			{
				item2.SetActive(true);
				item2icon.atlas = itemAtlas.atlas;
				item2icon.spriteName = "new quan";
				item2icon.gameObject.SetActive(true);
				item2num.text = mail.GetExchange_ticket().ToString();
			}

		}
		// The panel opens even when no mail matched, showing the cleared fields.
		maildetailObj.GetComponent<UIMove>().setMyActive(true);
	}

	void Destroy()
	{
	}

	/// <summary>
	/// onMailSelected is assigned and onAccept is added on the four rows; drag and press are
	/// assigned with = and so never stack. Each enable starts on the friend tab, page 1, and
	/// Refresh(true) may switch to the system tab if the friend tab is empty.
	/// </summary>
	private void OnEnable()
	{
		for(int i=0; i < STEP; i++)
		{
			MailDetail detail = mails[i].GetComponent<MailDetail>();
			detail.onMailSelected = OnMailSelected;
			detail.onAccept += OnAccept;
			mails[i].SetActive(false);
		}
		for(int i=0; i < mails.Length; i++)
		{
			UIEventListener.Get(mails[i]).onDrag = OnCellDrag;
			UIEventListener.Get(mails[i]).onPress = OnCellPress;
		}

		UIEventListener.Get(cellBackGround).onDrag = OnCellDrag;
		UIEventListener.Get(cellBackGround).onPress = OnCellPress;

		curMailType = MailType.MT_FRIEND;
		currentpage = 1;
		Refresh(true);
		SelectFirst();
		Core.EventSystem.DeleteMail += delete_mail;
		Core.EventSystem.RefreshMail += refresh_mail;
		Core.EventSystem.MailAccepted += mail_accepted;
		
		UIEventListener close_listener = UIEventListener.Get(close);
        close_listener.onClick += OnClose;

		UIEventListener listener_up =  UIEventListener.Get(upbtn);
		listener_up.onClick += OnPageUp;

		UIEventListener listener_down =  UIEventListener.Get(downbtn);
		listener_down.onClick += OnPageDown;
	
    	UIEventListener listener_accept = UIEventListener.Get(accept);
    	listener_accept.onClick += OnAccept;

 		UIEventListener listener_allaccept = UIEventListener.Get(allaccept);
    	listener_allaccept.onClick += OnAllAccept;
		UIEventListener.Get(delete).onClick += OnDelete;
        
        Core.EventSystem.setFriendInfotofight += fightWithSomeOne;
    }
    /// <summary>
    /// Undoes the += subscriptions from OnEnable; skipping any of them would call the handler twice
    /// after the next enable.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < STEP; i++)
        {        
            MailDetail detail = mails[i].GetComponent<MailDetail>();
			detail.onMailSelected -= OnMailSelected;
			detail.onAccept -= OnAccept;
        }

        Core.EventSystem.DeleteMail -= delete_mail;
        Core.EventSystem.RefreshMail -= refresh_mail;
        Core.EventSystem.MailAccepted -= mail_accepted;

        UIEventListener close_listener = UIEventListener.Get(close);
        close_listener.onClick -= OnClose;

        UIEventListener listener_up = UIEventListener.Get(upbtn);
        listener_up.onClick -= OnPageUp;

        UIEventListener listener_down = UIEventListener.Get(downbtn);
        listener_down.onClick -= OnPageDown;

        UIEventListener listener_accept = UIEventListener.Get(accept);
        listener_accept.onClick -= OnAccept;

        UIEventListener listener_allaccept = UIEventListener.Get(allaccept);
        listener_allaccept.onClick -= OnAllAccept;
        UIEventListener.Get(delete).onClick -= OnDelete;

        Core.EventSystem.setFriendInfotofight -= fightWithSomeOne;
    }

    /// <summary>
    /// Start runs once per object, so the tab buttons get a single UIButtonMessage each, even
    /// across many enables.
    /// </summary>
    void Start()
    {
        UIButtonMessage kBtnMessage_pow = powtab.AddComponent<UIButtonMessage>();
        kBtnMessage_pow.target = this.gameObject;
        kBtnMessage_pow.functionName = "OnPowTab";

        UIButtonMessage kBtnMessage_sys = systab.AddComponent<UIButtonMessage>();
        kBtnMessage_sys.target = this.gameObject;
        kBtnMessage_sys.functionName = "OnSysTab";
    }

	public override DIRECTION GetAnchor()
	{
		return DIRECTION.CENTER;
	}

	void Update()
	{
	}
    // 切磋
    private void fightWithSomeOne(FriendInfo info)
    {
        Logic_Manager.Instance.showNetLoading(false);
        Core.EventSystem.RaiseShowPVEFriendMatch(info, false, curuid);
        Core.EventSystem.RaiseWindowVisible(UISTATE.MAIL, false);
    }
}
