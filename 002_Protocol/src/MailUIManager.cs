/*
 * Runs the mailbox window with a friend tab and a system tab. Enabling it plays the open tween,
 * subscribes to events and asks the server for the current tab's list through switchTypeBtn. When
 * a MailListPacket arrives, OnMailListRecv clears the grid and updates the unread badges and the
 * total count event. It then builds one MailItemController row per mail and hands each row
 * switchTypeBtn as its refresh callback. Accept-all collects the non-friend mails of the current
 * tab into one item request; its result re-requests the list. Closing plays the tween backward and
 * deactivates the window when the tween finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Core;
public class MailUIManager : MonoBehaviour
{
    public UIButton closeBtn;
    public UIButton accept_all_item_btn;
    public UIButton bt_friend_maillist;
    public UIButton bt_sys_maillist;

    public UISprite new_friend;
    public UISprite new_system;

    public GameObject m_MailItemSrc;
    public UIGrid grid;
    public TweenScale tp;

    /// <summary>
    /// Current tab; it decides which list switchTypeBtn requests and which list OnMailListRecv
    /// shows.
    /// </summary>
    private MAIL_TYPE type = MAIL_TYPE.FRIEND;
    /// <summary>
    /// Set on open and on each tab change; the next received list resets the scroll position and
    /// clears it, so later refreshes keep the scroll.
    /// </summary>
    private bool m_bChangeMailType = true;

    // Use this for initialization
    void Start()
    {
        accept_all_item_btn.gameObject.SetActive(false);
        EventDelegate.Add(closeBtn.onClick, close);
        EventDelegate.Add(accept_all_item_btn.onClick, OnAcceptAll);
        EventDelegate.Add(bt_friend_maillist.onClick, OnShowFriendMails);
        EventDelegate.Add(bt_sys_maillist.onClick, OnShowSystemMails);
    }

   

    public void close()
    {
        // The finish handler added here deactivates the window; OnEnable clears onFinished, so
        // these handlers do not pile up over repeated open and close cycles.
        tp.PlayReverse();
        EventDelegate.Add(tp.onFinished, onTweenFinish);        
    }

    void onTweenFinish() {       
        gameObject.SetActive(false);     
    }

    void OnAcceptAll()
    {
        List<long> mailids = new List<long>();
        // Each grid child is expected to carry a MailItemController.
        foreach (Transform item in grid.transform)
        {
            MailItemController itemControl = item.GetComponent<MailItemController>();
            // Friend requests carry no items and are skipped, as are rows whose mailType differs
            // from the current tab.
            if (itemControl.info.itemType != MailListPacket.ITEM_TYPE.FRIEND && itemControl.info.mailType == type)
            {
                mailids.Add(itemControl.info.mailId);
            }
        }

        // With no eligible mail, no packet is sent.
        if (mailids.Count != 0)
        {
            GetMailItemsPacket packet = new GetMailItemsPacket(mailids, true);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    void switchTypeBtn()
    {
        // The active tab's button gets "btn_bar" and is disabled, the other turns grey and stays
        // clickable; then the list for the active tab is requested.
        if(type == MAIL_TYPE.FRIEND)
        {
            bt_friend_maillist.transform.FindChild("button").GetComponent<UISprite>().spriteName = "btn_bar";
            bt_sys_maillist.transform.FindChild("button").GetComponent<UISprite>().spriteName = "btn_bar_grey";
            bt_friend_maillist.enabled = false;
            bt_sys_maillist.enabled = true;


            MailListPacket packet = new MailListPacket();
            packet.msgType = MailListPacket.MSG_TYPE.GET_FRIENDLIST;

            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
        else if (type == MAIL_TYPE.SYSTEM)
        {
            bt_friend_maillist.transform.FindChild("button").GetComponent<UISprite>().spriteName = "btn_bar_grey";
            bt_sys_maillist.transform.FindChild("button").GetComponent<UISprite>().spriteName = "btn_bar";
            bt_friend_maillist.enabled = true;
            bt_sys_maillist.enabled = false;


            MailListPacket packet = new MailListPacket();
            packet.msgType = MailListPacket.MSG_TYPE.GET_SYSTEMLIST;

            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private void OnMailListRecv(MailListPacket packet)
    {      
        
        foreach (Transform goChild in grid.transform)
        { 
            // Unity destroys these objects at the end of the frame, so the old rows are still
            // children while the new ones are added.
            Destroy(goChild.gameObject);
        }

        List<MailListPacket.MailInfo> mails = new List<MailListPacket.MailInfo>();
        if (type == MAIL_TYPE.FRIEND)
        {
            mails = packet.friendMailLst;
            // Counts are capped at 20, so 35 mails store 20; they are static, so the other tab's
            // last count is kept for the badges and the total.
            MailListPacket.friendMailCount = (short)(mails.Count <= 20 ? mails.Count : 20);
        }
        if (type == MAIL_TYPE.SYSTEM)
        {
            mails = packet.systemMailLst;
            MailListPacket.systemMailCount = (short)(mails.Count <= 20 ? mails.Count : 20);
        }

        refreshNewCount();
        // Raises the sum of both stored counts, for example 20 friend plus 3 system gives 23.
        EventSystem.RaiseOnMailCountPacketRecv(MailListPacket.systemMailCount + MailListPacket.friendMailCount);




        if (grid != null && m_bChangeMailType) 
        {
            // The scroll view is the grid's parent, and the same view is given to each row's drag
            // component below.
            grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            m_bChangeMailType = false;
        }
        for (int i = 0; i < mails.Count; i++)
        {
            MailListPacket.MailInfo info = mails[i];
            GameObject item = (GameObject)UnityEngine.Object.Instantiate(m_MailItemSrc);
            // Rows are named mailbox0, mailbox1 and so on in list order.
            item.name = "mailbox" + i;
            item.transform.parent = grid.transform;
            item.transform.localScale = Vector3.one;
            item.GetComponent<UIDragScrollView>().scrollView = grid.transform.parent.GetComponent<UIScrollView>();
            // Passing switchTypeBtn means any accept on a row re-requests the current tab's list.
            item.GetComponent<MailItemController>().SetMialItemInfo(info, switchTypeBtn);            

        }
        // Makes the grid lay out the newly added rows.
        grid.repositionNow = true;        
    }
    private void refreshNewCount()
    {
        if (MailListPacket.friendMailCount > 0)
        {
            new_friend.gameObject.SetActive(true);
            int num = MailListPacket.friendMailCount;
            new_friend.transform.FindChild("num").GetComponent<UILabel>().text = (num <= 20 ? num : 20).ToString();
        }
        else
        {
            new_friend.gameObject.SetActive(false);
        }
        if (MailListPacket.systemMailCount > 0)
        {
            new_system.gameObject.SetActive(true);

            int num = MailListPacket.systemMailCount;
            new_system.transform.FindChild("num").GetComponent<UILabel>().text = (num <= 20 ? num : 20).ToString();
        }
        else
        {
            new_system.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// After an accept-all result, reloads the current tab and resets the scroll when the new list
    /// arrives.
    /// </summary>
    private void OnGetAllMails(List<GetMailItemsResultData> results)
    {
        switchTypeBtn();
        m_bChangeMailType = true;
    }

    private void OnShowFriendMails()
    {
        
        type = MAIL_TYPE.FRIEND;
        switchTypeBtn();
        m_bChangeMailType = true;
    }

    private void OnShowSystemMails()
    {
        
        type = MAIL_TYPE.SYSTEM;
        switchTypeBtn();

        m_bChangeMailType = true;
    }
    
    void OnEnable() {
        
        // Clearing onFinished stops the close handler from the last close from deactivating the
        // window when this opening tween ends.
        tp.onFinished.Clear();
        tp.PlayForward();
        // Handlers are subscribed before the list request is sent, so the reply is received.
        RegisterEvents();
        switchTypeBtn();

        // Badges stay hidden until the first list packet sets them.
        new_friend.gameObject.SetActive(false);
        new_system.gameObject.SetActive(false);

        m_bChangeMailType = true;
    }

    void OnDisable()
    {
        UnRegisterEvents();
    }

    void RegisterEvents()
    {
        EventSystem.OnMailListPacketRecv += new EventSystem.EventWithOneParam<MailListPacket>(OnMailListRecv);
        EventSystem.getAllMailItemsResult += OnGetAllMails;
        EventSystem.CloseMailBoxEvent += close;
    }

    void UnRegisterEvents()
    {
        EventSystem.OnMailListPacketRecv -= OnMailListRecv;
        EventSystem.getAllMailItemsResult -= OnGetAllMails;
        EventSystem.CloseMailBoxEvent -= close;
    }
}
