/*
 * Shows one MailListPacket.MailInfo as a mailbox row and sends the server requests for its
 * buttons. SetMialItemInfo stores the info and the refresh callback, fills the labels, and shows
 * either the friend-request pair or the gift-accept button with an icon. The friend buttons send
 * an accept or refuse request for the mail id. The gift button asks for the items of this one
 * mail. While the row is enabled it listens for the matching result events and calls the stored
 * callback so the owner can reload the list. SetMialItemInfo therefore has to run before any click
 * or result, because both paths use info and the callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Core;

public class MailItemController : MonoBehaviour
{
    public delegate void OnItemAccept();

    /// <summary>
    /// The four template fields are suffixes that GetTimeDesc appends to the chosen number;
    /// TemplateSecond is shown on its own.
    /// </summary>
    public string TemplateDay;
    public string TemplateHour;
    public string TemplateMinute;
    public string TemplateSecond;

    public UISprite m_TexturePortrait;
    public UILabel m_LblName;
    public UILabel m_LblDesc;
    public UILabel m_LblTime;
    public UILabel m_LblGiftCount;
    public UISprite m_SpriteGiftImg;

    public GameObject friendRequest_obj;
    public UIButton btnAcceptGift;    
    public UIButton btnAcceptFriend;    
    public UIButton btnRefuseFriend;   
        
    public MailListPacket.MailInfo info;

    /// <summary>
    /// Callback stored by SetMialItemInfo and invoked when a friend-request or item result arrives.
    /// </summary>
    OnItemAccept m_OnAcceptFun;
    
    public void Awake()
    {
        // Plain assignment replaces any earlier click handler on these buttons rather than adding
        // another.
        UIEventListener.Get(btnAcceptFriend.gameObject).onClick = acceptFriend;
        UIEventListener.Get(btnRefuseFriend.gameObject).onClick = refuseFriend;
        UIEventListener.Get(btnAcceptGift.gameObject).onClick = acceptItem;
    }

    void acceptFriend(GameObject obj) {
        // Uses info.mailId, which is only set once SetMialItemInfo has run.
        ProcessFriendRequestPacket packet = new ProcessFriendRequestPacket(info.mailId, ProcessFriendRequestPacket.PROCESS_TYPE.ACCEPT);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }
    void refuseFriend(GameObject obj)
    {
        ProcessFriendRequestPacket packet = new ProcessFriendRequestPacket(info.mailId, ProcessFriendRequestPacket.PROCESS_TYPE.REFUSE);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    void acceptItem(GameObject obj) {
        List<long> mailIds = new List<long>();
        mailIds.Add(info.mailId);
        // Wraps the single mail id in a list; the false flag contrasts with the true flag used for
        // the batch accept-all request.
        GetMailItemsPacket packet = new GetMailItemsPacket(mailIds, false);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public void SetMialItemInfo(MailListPacket.MailInfo info, OnItemAccept fun) {
        this.info = info;

        // The row stays inactive while its contents change and is switched on again at the end,
        // which also runs OnEnable.
        gameObject.SetActive(false);
        m_LblName.text = info.name;
        m_LblDesc.text = info.title;
        m_LblTime.text = GetTimeDesc(info.hour, info.min, info.sec);

        if (info.itemType == MailListPacket.ITEM_TYPE.FRIEND) {
            friendRequest_obj.SetActive(true);
            btnAcceptGift.gameObject.SetActive(false);
        }
        else {
            friendRequest_obj.SetActive(false);
            btnAcceptGift.gameObject.SetActive(true);

            // Count label such as "x5" for an item number of 5.
            m_LblGiftCount.text = "x" + Convert.ToString(info.itemNum);
            m_SpriteGiftImg.gameObject.SetActive(true);
            if (info.itemType == MailListPacket.ITEM_TYPE.POWER)
            {
                m_SpriteGiftImg.spriteName = "oil";
            }
            else if (info.itemType == MailListPacket.ITEM_TYPE.GOLD)
            {
                m_SpriteGiftImg.spriteName = "gold";
            }
            else if (info.itemType == MailListPacket.ITEM_TYPE.RMB)
            {
                m_SpriteGiftImg.spriteName = "diamond";
            }
            else if (info.itemType == MailListPacket.ITEM_TYPE.OTHER_ITEM)
            {
                // Items whose item_type is 1 show the car icon; other items of this kind hide the
                // image.
                if (ItemManager.Instance.GetItemById(info.itemId).item_type == 1)
                {
                    m_SpriteGiftImg.spriteName = "icon_car";

                }
                else
                {
                    m_SpriteGiftImg.gameObject.SetActive(false);
                }
            }
            else if (info.itemType == MailListPacket.ITEM_TYPE.ONETIME_ITEM)
            {
                // The sprite for one-time items is chosen by AtlasManager from the item's idx.
                AtlasManager.Instance.SetSprite(ref m_SpriteGiftImg, ItemManager.Instance.GetItemById(info.itemId).idx);
            }
        }

        gameObject.SetActive(true);
        m_OnAcceptFun = fun;
    }

    /// <summary>
    /// Every enabled row subscribes, so a single result event calls the callback once per active
    /// row.
    /// </summary>
    void OnEnable()
    {
        EventSystem.processFriendRequestResult += processFriendRequestResult;
        EventSystem.getMailItemsResult += getMailItemsResult;
    }

    void OnDisable()
    {
        EventSystem.processFriendRequestResult -= processFriendRequestResult;
        EventSystem.getMailItemsResult -= getMailItemsResult;
    }

    void processFriendRequestResult(int result) {
        //刷新邮件列表
        m_OnAcceptFun();
    }

    void getMailItemsResult(List<GetMailItemsResultData> results) {
        // Refreshes only when the result list has exactly one entry.
        if (results.Count == 1) {
            //刷新邮件列表
            m_OnAcceptFun();
        }
    }

    /// <summary>
    /// Picks the largest nonzero unit, so (0, 3, 15) gives "3" plus TemplateHour and (0, 0, 0)
    /// gives TemplateSecond alone.
    /// </summary>
    string GetTimeDesc(int day, int hour, int minute)
    {
        if (day > 0)
        {
            return day + TemplateDay;
        }
        else if (hour > 0)
        {
            return hour + TemplateHour;
        }
        else if (minute > 0)
        {
            return minute + TemplateMinute;
        }

        return TemplateSecond;
    }

    Texture GetUserImg(string img)
    {
        return null;
    }

    string GetItemIcon(MailListPacket.ITEM_TYPE type, int itemid)
    {
        return "icon";
    }
}
