/*
 * Holds the state of one multiplayer room: identity, track, mode, seat, win/loss counts, the match
 * result and two item-id lists. It is a plain container with property accessors and no validation.
 * Both constructors create both lists, so the lists start empty rather than null.
 */
using System;
using System.Collections.Generic;

public class MultiRoomData
{
    private string creatorID;

    private string name;
    private long roomNumber;
    private long roomTicket;
    private int rushPoint;
    private int trackIndex;
    private int trackId;    //map id
    private int gameMode;
    private int myLocation;
    private int userCount;
    private RushRoomType room_type;
    private int userWin;
    private int userLose;
    public GameEndPacket match_result;
    /// <summary>
    /// Starts false, and no code in this class changes it.
    /// </summary>
    public bool bInGame = false;
    private float startTime;
    private List<int> m_RandomItemList;
    private List<int> match_item;
	public MultiRoomData()
	{
        m_RandomItemList = new List<int>();
        match_item = new List<int>();
	}

	/// <summary>
	/// The room number comes in as an int and is widened to long. trackno_ goes to trackId, not
	/// trackIndex, and fields not passed keep their default values.
	/// </summary>
	public MultiRoomData(String creatorid_, String name_, int roomno_, int rp_, int trackno_,
            int gamemode_, int myLocation_)
	{
        m_RandomItemList = new List<int>();
        match_item = new List<int>();
		creatorID = creatorid_;
		name = name_;
		roomNumber = roomno_;
		rushPoint = rp_;
		trackId = trackno_;
		gameMode = gamemode_;
		myLocation = myLocation_;
	}

    public void AddRandomItem(int param)
    {
        m_RandomItemList.Add(param);
    }

    /// <summary>
    /// Returns the live list, so a caller that changes it changes the room's own list;
    /// ResetRandomItems empties that same list.
    /// </summary>
    public List<int> GetRandomItems()
    {
        return m_RandomItemList;
    }

    public void ResetRandomItems()
    {
        m_RandomItemList.Clear();
    }

    public String CreatorID
    {
        get { return creatorID; }
        set { creatorID = value; }
    }

    public int GameMode
    {
        get { return gameMode; }
        set { gameMode = value; }
    }

    /// <summary>
    /// The setter replaces the list outright, so assigning null leaves MATCH_ITEM null.
    /// </summary>
    public List<int> MATCH_ITEM
    {
        get { return match_item; }
        set { match_item = value; }
    }

    public int MyLocation
    {
        get { return myLocation; }
        set { myLocation = value; }
    }

    public String Name
    {
        get { return name; }
        set { name = value; }
    }

    public long RoomNumber
    {
        get { return roomNumber; }
        set { roomNumber = value; }
    }

    public long RoomTicket
    {
        get { return roomTicket; }
        set { roomTicket = value; }
    }

    public RushRoomType RoomType
    {
        get { return room_type; }
        set { room_type = value; }
    }

    public int RushPoint
    {
        get { return rushPoint; }
        set { rushPoint = value; }
    }

    public float StartTime
    {
        get { return startTime; }
        set { startTime = value; }
    }

    public int TrackIndex
    {
        get { return trackIndex; }
        set { trackIndex = value; }
    }

    public int UserCount
    {
        get { return userCount; }
        set { userCount = value; }
    }

    public int UserLose
    {
        get { return userLose; }
        set { userLose = value; }
    }

    public int UserWin
    {
        get { return userWin; }
        set { userWin = value; }
    }
}
