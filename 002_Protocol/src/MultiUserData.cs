/*
 * Holds one racer's lobby and race data (identity, AI flag, character and kart parts, four item
 * slots, ready state, points, slot, rank and race time) behind plain get/set properties that do no
 * validation. Two constructors fill it: the short one takes the basic loadout and sets every item
 * slot itself, while the long one takes every item, moderator, lucci, win-streak and VIP value
 * from the caller. Neither constructor sets rank, race time or the disconnect flag, so they stay
 * at 0, 0f and false until assigned through their properties.
 */
using UnityEngine;

public class MultiUserData
{
    // 유저가 에이아이 플레이어입니까?
    private bool isAIPlayer;
    // 클라이언트가 강제 접속 종료 신호를 보냈습니까?
    private bool isDisconnect;
    // 유저 아이디.
    private string userID;
    // 유저 이름.
    private string name;
    // 캐릭터 종류.
    private int character;
    // 유저의 카트 종류.
    private int kart;
    // 유저의 카트 엔진 종류.
    private int kart_engine;
    // 유저의 카트 타이어 종류.
    private int kart_tire;
    // 핸드 아이템 종류.
    private int itemHand;
    // 중앙 아이템 종류.
    private int itemHead;
    // 카트 아이템 종류.
    private int itemKart;
    // 효과 아이템 종류.
    private int itemFace;
    // 유저 레디 상태.
    private int ready;
    // 유저 랭크 포인트.
    private int rushPoint;
    // 운영자 여부?
    private int moderators;
    // VIP 레벨
    private int vipLevel;
    // 이전 게임 경기에 획득한 루키 갯수.
    private int lucci;
    // 슬롯 번호.
    private int slot;
    // 등수.
    private int rank;
    // 레이스 완주 시간.
    private float raceTime;
    // 유저 연승
    private int recentGrade;

    // 유저 정보
    public RushItemInfo info = null;

    /// <summary>
    /// Leaves every field at its default: null strings, zero numbers, false flags, and info still
    /// null.
    /// </summary>
    public MultiUserData()
    {

    }

    /// <summary>
    /// Short form for the basic loadout. It sets moderators and lucci to 0 explicitly and leaves
    /// recentGrade and vipLevel at their default 0.
    /// </summary>
    public MultiUserData( bool isAIPlayer_, string userid_, string name_, int character_, int kart_, int kart_engine, int kart_tire, int ready_, int rp_, int slot_ )
    {
        this.isAIPlayer = isAIPlayer_;

        this.userID = userid_;
        this.name = name_;
        this.character = character_;
        this.kart = kart_;
        this.kart_engine = kart_engine;
        this.kart_tire = kart_tire;
        // All four item slots get the same fixed value 255 instead of a value from the caller.
        this.itemHand = 255;
        this.itemHead = 255;
        this.itemKart = 255;
        this.itemFace = 255;
        this.ready = ready_;
        this.rushPoint = rp_;
        this.slot = slot_;

        this.moderators = 0;
        this.lucci = 0;
    }

    /// <summary>
    /// Parameters map one-to-one onto fields in order; rp_ goes to rushPoint and recentgrade_ goes
    /// to recentGrade.
    /// </summary>
    public MultiUserData( bool isAIPlayer_, string userid_, string name_, int character_, int kart_, int kart_engine, int kart_tire, int itemHand_, int itemHead_, int itemKart_, int itemFace_, int ready_, int rp_, int slot_, int moderators_, int lucci_, int recentgrade_ , int vipLevel_)
    {
        this.isAIPlayer = isAIPlayer_;

        this.userID = userid_;
        this.name = name_;
        this.character = character_;
        this.kart = kart_;
        this.kart_engine = kart_engine;
        this.kart_tire = kart_tire;
        this.itemHand = itemHand_;
        this.itemHead = itemHead_;
        this.itemKart = itemKart_;
        this.itemFace = itemFace_;
        this.ready = ready_;
        this.rushPoint = rp_;
        this.slot = slot_;
        this.moderators = moderators_;
        this.lucci = lucci_;
        this.recentGrade = recentgrade_;
        this.vipLevel = vipLevel_;
    }

    /// <summary>
    /// Builds display text by appending the fixed suffix 连胜 to the integer streak, so recentGrade 3
    /// gives "3连胜". An object built with the short constructor yields "0连胜".
    /// </summary>
    public string RecentGrade()
    {
        return recentGrade.ToString() + "连胜";
    }

    public int Character
    {
        get
        {
            return this.character;
        }

        set
        {
            this.character = value;
        }
    }

    public bool IsAIPlayer
    { 
        get 
        { 
            return this.isAIPlayer;
        }

        set
        {
            this.isAIPlayer = value;
        }
    }

    /// <summary>
    /// No constructor writes this flag, so a new instance reports false until the setter is called.
    /// </summary>
    public bool IsDisconnect
    {
        get
        {
            return this.isDisconnect;
        }

        set
        {
            this.isDisconnect = value;
        }
    }

    public int ItemFace
    {
        get
        {
            return this.itemFace;
        }

        set
        {
            this.itemFace = value;
        }
    }

    public int ItemHand
    { 
        get 
        { 
            return this.itemHand;
        } 
        
        set 
        {
            this.itemHand = value;
        }
    }

    public int ItemHead
    {
        get
        {
            return this.itemHead;
        }

        set
        {
            this.itemHead = value;
        }
    }

    public int ItemKart
    {
        get
        {
            return this.itemKart;
        }

        set
        {
            this.itemKart = value;
        }
    }

    public int Kart
    { 
        get
        {
            return this.kart;
        }

        set
        {
            this.kart = value;
        }
    }

    /// <summary>
    /// Reads and writes the kart_engine field; the property name is spelled Kart_Engin and callers
    /// must use that spelling.
    /// </summary>
    public int Kart_Engin
    {
        get
        {
            return this.kart_engine;
        }

        set
        {
            this.kart_engine = value;
        }
    }

    public int Kart_Tire
    {
        get
        {
            return this.kart_tire;
        }

        set
        {
            this.kart_tire = value;
        }
    }

    public int Lucci
    {
        get
        { 
            return this.lucci; 
        }

        set
        {
            this.lucci = value;
        }
    }

    public int Moderators
    {
        get
        { 
            return this.moderators;
        }

        set
        {
            this.moderators = value;
        }
    }

    public string Name
    {
        get
        { 
            return this.name;
        }

        set
        {
            this.name = value;
        }
    }

    /// <summary>
    /// Race time and rank are filled in only through these setters, so they read as 0 before the
    /// race result is stored.
    /// </summary>
    public float RaceTime
    {
        get
        {
            return this.raceTime;
        }

        set
        {
            this.raceTime = value;
        }
    }

    public int Rank
    { 
        get
        {
            return this.rank;
        }

        set
        {
            this.rank = value;
        }
    }

    public int Ready
    {
        get
        { 
            return this.ready;
        }

        set
        {
            this.ready = value;
        }
    }

    public int RushPoint
    {
        get
        { 
            return this.rushPoint;
        }

        set
        {
            this.rushPoint = value;
        }
    }

    /// <summary>
    /// Slot is given by both constructors, while rank is not.
    /// </summary>
    public int Slot
    {
        get
        {
            return this.slot; 
        }

        set
        {
            this.slot = value;
        }
    }

    public string UserID
    {
        get
        {
            return this.userID;
        }

        set
        {
            this.userID = value;
        }
    }
    /// <summary>
    /// VIP 레벨
    /// </summary>
    public int VIPLevel
    {
        get
        {
            return this.vipLevel;
        }

        set {
            this.vipLevel = value;
        }
    }
}
