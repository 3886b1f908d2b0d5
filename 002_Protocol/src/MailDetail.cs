/*
 * Shows one mail as a list row and reports clicks on it. Init finds the mail whose key matches
 * mailIdx in KartMailConfig's list for the given type. It then fills the sender name, subject,
 * category icon, unread badge, VIP badge, head sprite and elapsed-time text. Start hooks the row's
 * click to OnSelected and the gift object's click to OnAccept. Each of those passes (mailidx,
 * midx) to its delegate when one is set.
 */
using UnityEngine;

using Core;
using System.Collections.Generic;


public class MailDetail : MonoBehaviour{
       
    /// <summary>
    /// Receives the mail key first and the row position second.
    /// </summary>
    public delegate void OnMailSelected(int uid, int idx);
    
    public UISprite head;
    public UILabel  name;
    public UISprite itemicon;
    public UISprite vip;
    public UISprite viplevel;
    public UILabel time;
    public UISprite bgSelect;
    public UISprite isNew;
    public UILabel labelinfo;
    public GameObject giftItemObj;

    [HideInInspector]
    public int mailidx;
    [HideInInspector]
    public int midx;
    [HideInInspector]
    public int mType;
    [HideInInspector]
    public MailController parent;
    
    [HideInInspector]
    public int friendidx;

    public OnMailSelected onMailSelected = null;
    public OnMailSelected onAccept = null;
    
    /// <summary>
    /// Removes the same two click handlers that Start adds.
    /// </summary>
    void Destroy()
    {
        UIEventListener listener = UIEventListener.Get(gameObject);
        listener.onClick -= OnSelected;
        listener = UIEventListener.Get(giftItemObj);
        listener.onClick -= OnAccept;
    }

    /// <summary>
    /// 获取表示离线天数的转换后的字符串
    /// </summary>
    /// <param name="lastOnLineTime"></param>
    /// <returns></returns>
    string GetLastOnlineTime(string lastOnLineTime)
    {
        // A string that does not parse leaves seconds at 0, so the text reads "1" plus the hour
        // text.
        string tp = string.Empty;
        long seconds = 0;
        long.TryParse(lastOnLineTime, out seconds);
        // Integer division: 90000 seconds gives 25 hours, then 1 day; 7200 seconds gives 0 days
        // and falls to the hour branch as 2 hours.
        long days  =  seconds / 3600 / 24;
        if (days < 1)
        {
            long hours = seconds / 3600;
            if (hours < 1)
            {
                // Anything under an hour is shown as one hour, so the label never reads zero.
                hours = 1;
            }
            tp += hours.ToString()+ AssetSysTextManager.Inst.GetText("KART_AWARD_INFO_HOUR");
        }
        else
        {
            tp += days.ToString()+AssetSysTextManager.Inst.GetText("AWARD_INFO_DAY");
        }
        return tp + " " + AssetSysTextManager.Inst.GetText("DAY_BEFORE_SUFFIX");
    }
    public void Init(MailController mailControll, MailController.MailType type, int mailIdx, int idx)
    {
        parent   = mailControll;
        mailidx  = mailIdx;
        midx = idx;

        // Precondition: mailIdx must be the key of a mail in this type's list, or mail stays null
        // and the reads below throw.
        List<Protocol.MailInfo> mailInfo = KartMailConfig.Instance.getMails(type);
        Protocol.MailInfo mail = null;
        for (int i = 0; i < mailInfo.Count; i++)
        {
            if (mailInfo[i].GetKey()== mailIdx)
            {
                mail = mailInfo[i];
                break;
            }
        }
        friendidx = mail.GetSenderIdx();
        name.text = mail.GetName();
        labelinfo.text = mail.GetSubject();
        mType = mail.GetType();
        
        // Friend mail icon: any power value shows a heart, otherwise type 3 shows the PK icon,
        // otherwise a plain letter.
        if(type == MailController.MailType.MT_FRIEND)
        {
            //Friend
            if(mail.GetPower() != 0 )
            {
                itemicon.spriteName = "icon_heart";
            }
            else if(mail.GetType() == 3)//type =3 (PVP)
            {
                itemicon.spriteName = "icon_pk";
            }
            else
            {
                itemicon.spriteName = "icon_Letter";
            }
            
        }
        else
        {
            //System
            if(mail.GetPower() != 0 ||mail.GetLucci() != 0||mail.GetSilver() != 0 ||mail.GetUserItemDic().Count != 0  || mail.GetUserItemCountDic().Count != 0)
            {
                itemicon.spriteName = "icon_gift";
            }
            else
            {
                itemicon.spriteName = "icon_Letter";
            }
        }
        // Resizes the sprite to the native size of whichever icon was just chosen.
        itemicon.MakePixelPerfect();

        if(mail.GetIsRead())
        {
            isNew.gameObject.SetActive(false);
        }
        else
        {
            isNew.gameObject.SetActive(true);
        }

        if(mail.GetVip() != 0)
        {
            // The sprite name is built from the VIP level, so level 3 selects "VIP_3".
            viplevel.spriteName = "VIP_" + mail.GetVip();
            vip.gameObject.SetActive(true);
        }
        else
        {
            vip.gameObject.SetActive(false);
        }

        if(type == MailController.MailType.MT_FRIEND)
        {
            // An unknown face id clears the sprite name instead of leaving the previous row's
            // face.
            UISprite ssss = head.transform.FindChild("CharAtlas").gameObject.GetComponent<UISprite>();
            if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(mail.GetFace()))
                ssss.spriteName = KartHeadIconConfig.Instance.GetFaces()[mail.GetFace()].GetIcon();
            else
                ssss.spriteName = string.Empty;
        }
        else
        {
            head.transform.FindChild("CharAtlas").gameObject.GetComponent<UISprite>().spriteName = "administrator";
            // System mails replace the sender name set earlier with the localized system manager
            // text.
            name.text = AssetSysTextManager.Inst.GetText("SYSTEM_MANAGER");
        }

        // The send-time string is read by GetLastOnlineTime as a count of seconds.
        if (mail.GetDaysBetween() == 0)
            time.text =  GetLastOnlineTime(mail.GetSendTime());
        else
            time.text = GetLastOnlineTime(mail.GetSendTime());
    }

    void OnAccept(GameObject obj)
    {
        if (onAccept != null)
            onAccept(mailidx, midx);
    }

    void OnSelected(GameObject obj)
    {
       
        if (onMailSelected != null)
            onMailSelected(mailidx, midx);
    }

    void Start()
    {
        // Each click on the row itself reports a selection, and the separate gift object reports
        // an accept.
        UIEventListener listener = UIEventListener.Get(gameObject);
        listener.onClick += OnSelected;

        listener             = UIEventListener.Get(giftItemObj);
        listener.onClick    += OnAccept;

    }

    void Update(){
        
    }
}
