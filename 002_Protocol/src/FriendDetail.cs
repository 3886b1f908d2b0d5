/*
 * Fills one row of a friend list from a FriendInfo and handles clicks on that row, its gift button
 * and its send button. Init must run before the row is used: it sets the action icon, the VIP
 * badge, the head sprite, the online or offline text, the name and the level, and it stores the
 * friend in mfriendinfo and midx. Start subscribes the three click handlers and OnDestroy removes
 * the same three. A row click passes the stored friend to the onFriendSelected delegate.
 * FriendRoleData reads an id and a length-prefixed name from a binary stream.
 */
using UnityEngine;
using Protocol;
using System.IO;
using Log;
using System.Text;
using Common;
using Core;

public class FriendDetail : MonoBehaviour {
    public delegate void OnFriendSelected(FriendInfo info, int idx);


    public UISprite head;
    public UILabel name;
    public UISprite itemicon;
    public UILabel level;
    public UISprite vip;
    public UISprite viplevel;
    public UILabel time;
    public UISprite bgSelect;
    public GameObject giftBtn;
    public GameObject sendHartBtn;
   

    /// <summary>
    /// Set only by Init; every click handler reads these fields, so Init must run before any click
    /// arrives.
    /// </summary>
    [HideInInspector] public FriendInfo mfriendinfo;
    [HideInInspector] public int midx;
    [HideInInspector] public bool mcansend;
    [HideInInspector] public bool misfrend;

    public OnFriendSelected onFriendSelected;
    /// <summary>
    /// Treats the parsed value as seconds. For 7200 the day count is 0 and the hour count is 2, so
    /// the result is the offline text, then "2", then the hour text. For 90000 the result uses the
    /// day count 1 instead. long.Parse throws on text that is not a number.
    /// </summary>
    private string GetLastOnlineTime(string lastOnLineTime)
    {
        string offline = AssetSysTextManager.Inst.GetText("OFFLINE");
        long middle = long.Parse(lastOnLineTime);
        long day = middle / 3600 / 24;
        if (day < 1)
        {
            long hour = middle / 3600;
            if (hour < 1)
            {
                // Any time under one hour, for example 100 seconds, is shown as 1 hour, never 0.
                hour = 1;
            }
            return offline + hour + AssetSysTextManager.Inst.GetText("KART_AWARD_INFO_HOUR");
        }
        else
        {
            return offline+day + AssetSysTextManager.Inst.GetText("AWARD_INFO_DAY");
        }
    }
    public void Init(FriendInfo info, int idx) {
        mfriendinfo = info;
        // midx takes the friend's key, not the idx argument, so onFriendSelected receives the key
        // as its index.
        midx = info.GetKey();

        // Hidden first, so the send button shows only for status 6 when GetCanSendPower is true.
        sendHartBtn.SetActive(false);
        if (info.GetStatus() == 6)
        {
            if (info.GetCanSendPower())
            {
                sendHartBtn.SetActive(true);
            }

            // OnGift checks for the sprite name "icon_pk", so only a status 6 friend who can be
            // challenged opens a match.
            if (info.GetCanChallenge())
            {
                itemicon.spriteName = "icon_pk";
            }
            else
            {
                itemicon.spriteName = "icon_pk_grey";
            }
            itemicon.gameObject.GetComponent<BoxCollider>().enabled = true;
            misfrend = true;
        }
        else if (info.GetStatus() == 2)
        {
             itemicon.spriteName = "AddFriend_1";
             itemicon.gameObject.GetComponent<BoxCollider>().enabled = false;
             misfrend = false;
        }
        else if (info.GetStatus() == 0)
        {
            itemicon.spriteName = "AddFriend";
            itemicon.gameObject.GetComponent<BoxCollider>().enabled = false;
            misfrend = false;
        }
        else
        {
            misfrend = false;
        }
        itemicon.MakePixelPerfect();

        if (info.GetVip() != 0)
        {
            viplevel.spriteName = "VIP_" + info.GetVip();
            vip.gameObject.SetActive(true);
        }
        else {
            vip.gameObject.SetActive(false);
        }
        // The head sprite sits on a child object named "CharAtlas" under head.
        UISprite hh = head.transform.FindChild("CharAtlas").gameObject.GetComponent<UISprite>();
        // An unknown face key clears the sprite instead of looking it up.
        if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(info.GetFace()))
        {
            hh.spriteName = KartHeadIconConfig.Instance.GetFaces()[info.GetFace()].GetIcon();
        }
        else
        {
            hh.spriteName = string.Empty;
        }

        if (!info.GetIsOnline())
        {
            time.text = GetLastOnlineTime(info.GetLastOnlineTime());
            time.color = Color.red;
        }
        else
        {
            time.color = Color.blue;
            time.text = AssetSysTextManager.Inst.GetText("ONLINE");
        }

        name.text = info.GetName();
        // The level is derived from the friend's rush points, which are treated as experience.
        level.text = "LV." + UserLevelManager.Instance.GetLevelByExp(info.GetRushPoint()).ToString();
    }

    void OnDestroy()
    {
        UIEventListener laddlistener = UIEventListener.Get(gameObject);
        laddlistener.onClick -= OnSelected;
        UIEventListener lgiftlistener = UIEventListener.Get(giftBtn);
        lgiftlistener.onClick -= OnGift;
        UIEventListener lhartlistener = UIEventListener.Get(sendHartBtn);
        lhartlistener.onClick -= OnHart;
    }
    void OnGift(GameObject obj)
    {
        if (itemicon.spriteName.Equals("icon_pk"))
        {
            EventSystem.RaiseShowPVEFriendMatch(mfriendinfo, true, 0);
            EventSystem.RaiseWindowVisible(UISTATE.FRIEND, false);
        }
    }
    void OnHart(GameObject obj)
    {
        // The loading indicator is raised before the request is sent.
        EventSystem.RaiseNetLoadingHandle(true);
        KartPacketRequest.RushSendPower(mfriendinfo.GetKey());
    }
    void OnSelected(GameObject obj) {
        if (onFriendSelected != null) {
            onFriendSelected(mfriendinfo, midx);
        }
    }
    void Start() {
        UIEventListener laddlistener = UIEventListener.Get(gameObject);
        laddlistener.onClick += OnSelected;
        UIEventListener lgiftlistener = UIEventListener.Get(giftBtn);
        lgiftlistener.onClick += OnGift;
        UIEventListener lhartlistener = UIEventListener.Get(sendHartBtn);
        lhartlistener.onClick += OnHart;
    }

    void Update() {

    }
}
/*************************data define**********************************/
public class FriendRoleData {
    /// <summary>
    /// Stays -1 until a reader fills it.
    /// </summary>
    public int id = -1;
    public string name;
    public int kart;
    public int character;
    public int itemHand;
    public int itemHead;
    public int itemFace;
    public int itemKart;
    public byte[] head;
    public string nickname;
    public int point;

    /// <summary>
    /// Reads a 32-bit id, then a 16-bit byte count, then that many bytes decoded as UTF-8 for the
    /// name. BinaryReader reads little-endian. Every field after name keeps its default value.
    /// </summary>
    public static FriendRoleData readFriendRoleData(BinaryReader reader) {
        FriendRoleData data = new FriendRoleData();
        data.id = reader.ReadInt32();
        short len = reader.ReadInt16();
        data.name = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        return data;
    }
}
