using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Protocol;
using UnityEngine;

/// <summary>
/// The player's state for the whole session: ids and session key, money, diamonds (Silver), oil,
/// the equipped kart, engine, tire and driver, friends and chats, and the settings kept on the
/// device. The replies store into it (KartPacketResponse, the legacy packets) and the screens
/// read it. Only the settings go through SaveRegistry; everything else lives for the session.
/// </summary>
public class KartOptions
{
	public const int MAX_OIL_NUM = 60;
	public const int MAX_STRANGERINFO_NUM = 20;

	private static KartOptions instance_;

	public static KartOptions Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new KartOptions();
			}
			return instance_;
		}
	}

	#region 设置 (kept on the device)
	private RegistryString userSN_ = new RegistryString();
	private RegistryString userName_ = new RegistryString();
	private RegistryInt bgm_ = new RegistryInt(1);
	private RegistryInt cyletixUser_ = new RegistryInt(0);
	private RegistryInt multiWin_ = new RegistryInt(0);
	private RegistryInt multiLose_ = new RegistryInt(0);
	private RegistryInt firstRun_ = new RegistryInt(1);

	private KartOptions()
	{
		userSN_.ReadRegistry("DefaultUserSN");
		userName_.ReadRegistry("DefaultUserName");
		bgm_.ReadRegistry("Bgm");
		cyletixUser_.ReadRegistry("IsCyletixUser");
		multiWin_.ReadRegistry("MultiWin");
		multiLose_.ReadRegistry("MultiLose");
		firstRun_.ReadRegistry("FirstRun");
	}

	/// <summary>
	/// The account id (the platform user id, or the device id for a guest).
	/// </summary>
	public string DefaultUserSN { get { return userSN_.Value; } set { userSN_.Value = value; } }
	public string DefaultUserName { get { return userName_.Value; } set { userName_.Value = value; } }
	public bool Bgm { get { return bgm_.Value != 0; } set { bgm_.Value = value ? 1 : 0; } }
	public int IsCyletixUser { get { return cyletixUser_.Value; } set { cyletixUser_.Value = value; } }
	public int MultiWin { get { return multiWin_.Value; } set { multiWin_.Value = value; } }
	public int MultiLose { get { return multiLose_.Value; } set { multiLose_.Value = value; } }

	/// <summary>
	/// True until the first SaveRegistry on this device.
	/// </summary>
	public bool IsFirstRun()
	{
		return firstRun_.Value != 0;
	}

	public void SaveRegistry()
	{
		firstRun_.Value = 0;
		userSN_.SaveRegistry("DefaultUserSN");
		userName_.SaveRegistry("DefaultUserName");
		bgm_.SaveRegistry("Bgm");
		cyletixUser_.SaveRegistry("IsCyletixUser");
		multiWin_.SaveRegistry("MultiWin");
		multiLose_.SaveRegistry("MultiLose");
		firstRun_.SaveRegistry("FirstRun");
		PlayerPrefs.Save();
	}
	#endregion

	#region 账号
	public int CharID;
	public string sessionKey = string.Empty;
	public string Token = string.Empty;
	public string DeviceToken = string.Empty;
	public int CyletixUserSN;
	public string ApplicationID = string.Empty;
	public string DefaultLanguage = "zh_CN";
	public string KartVersion = string.Empty;
	public string ProgramVersion = string.Empty;
	public string SendUserName = string.Empty;
	public string CharegeNotifyIP = string.Empty;
	public string ChargeNotifyPort = string.Empty;
	public long TimeTick;
	public int CheckHeartTime;
	public bool firstlogin;
	#endregion

	#region 货币与等级
	public ObscuredInt Lucci;
	public ObscuredInt Silver;
	public ObscuredInt CurrnetOil;
	public int RankGem;
	public int ExChangeTicket;
	public int PartsCommon;
	public int RushPoint;
	public int Reputation;
	public int Point;
	public int current_weekly_challengepoint;
	public int VipLevel;
	public int silverTotalNum;
	public float nextrecoveryoiltime;
	public int current_power;
	public int buypowers;
	public int mini_bubble_num;
	public int KartLoginDay;
	public bool KartIsFirstDay;
	public int iRank;
	public float fWinPercent;
	public int TotalClearedMission;
	public int LastClearedMission;
	public int MissionDataSaved;

	/// <summary>
	/// The legacy screens' name for the oil; the same value as CurrnetOil.
	/// </summary>
	public int Current_Oil
	{
		get { return CurrnetOil; }
		set { CurrnetOil = value; }
	}
	#endregion

	#region 装备
	public long Character;
	public long KartBody;
	public long KartEngine;
	public long KartTire;
	public int KartFace;
	public int ItemHand;
	public int ItemHead;
	public int ItemKart;
	public int ItemFace;
	public int KartSlotCount;
	public int CharSlotCount;
	public List<RushItemInfo> CurItemList = new List<RushItemInfo>();

	public int CharacterItemId { get { return GarageManager.Instance.GetItemIdByUid(Character); } }
	public int KartBodyItemId { get { return GarageManager.Instance.GetItemIdByUid(KartBody); } }
	public int KartEngineItemId { get { return GarageManager.Instance.GetItemIdByUid(KartEngine); } }
	public int KartTireItemId { get { return GarageManager.Instance.GetItemIdByUid(KartTire); } }

	/// <summary>
	/// Equips the garage item uid in the slot its item type belongs to (0 engine, 1 kart body,
	/// 2 tire, 3 to 5 driver). An unknown uid changes nothing.
	/// </summary>
	public void PutOnEquip(long uid)
	{
		RushItemInfo info = GarageManager.Instance.GetRushItemByUid(uid);
		Item item = info == null ? null : ItemManager.Instance.GetItemById(info.iItemId);
		if (item == null)
		{
			return;
		}
		switch (item.item_type)
		{
			case 0: KartEngine = uid; break;
			case 1: KartBody = uid; break;
			case 2: KartTire = uid; break;
			case 3:
			case 4:
			case 5: Character = uid; break;
		}
		ReloadEquipment();
	}

	/// <summary>
	/// Rebuilds CurItemList from the equipped uids that are in the garage.
	/// </summary>
	public void ReloadEquipment()
	{
		CurItemList.Clear();
		foreach (long uid in new long[] { KartBody, KartEngine, KartTire, Character })
		{
			RushItemInfo info = GarageManager.Instance.GetRushItemByUid(uid);
			if (info != null)
			{
				CurItemList.Add(info);
			}
		}
	}

	/// <summary>
	/// Drops equipped uids that left the garage; an empty kart or driver slot takes the first one
	/// of that kind the garage holds.
	/// </summary>
	public void CheckItem()
	{
		if (GarageManager.Instance.GetRushItemByUid(KartBody) == null)
		{
			List<RushItemInfo> karts = GarageManager.Instance.GetKartRushItemList();
			KartBody = karts.Count > 0 ? karts[0].iUniqueId : 0;
		}
		if (GarageManager.Instance.GetRushItemByUid(Character) == null)
		{
			List<RushItemInfo> roles = GarageManager.Instance.GetRoleRushItemList();
			Character = roles.Count > 0 ? roles[0].iUniqueId : 0;
		}
		if (GarageManager.Instance.GetRushItemByUid(KartEngine) == null)
		{
			KartEngine = 0;
		}
		if (GarageManager.Instance.GetRushItemByUid(KartTire) == null)
		{
			KartTire = 0;
		}
		ReloadEquipment();
	}

	/// <summary>
	/// The skills of the equipped items that are of the given type.
	/// </summary>
	public List<Skill> FindSkill(SKILL_TYPE type)
	{
		List<Skill> list = new List<Skill>();
		foreach (RushItemInfo info in CurItemList)
		{
			Item item = ItemManager.Instance.GetItemById(info.iItemId);
			if (item == null)
			{
				continue;
			}
			foreach (int skillId in item.m_skillList)
			{
				Skill skill = SkillManager.Instance.GetSkill(skillId);
				if (skill != null && skill.skillType == (byte)type)
				{
					list.Add(skill);
				}
			}
		}
		return list;
	}
	#endregion

	#region 奖励
	/// <summary>
	/// Books a reward into the state by its type: 1 money, 2 diamonds, 3 rank gems (badges),
	/// 4 an item put in the garage, 6 a counted item (cards, tickets, parts).
	/// </summary>
	public void SetAward(LottoAwardInfo info)
	{
		if (info == null)
		{
			return;
		}
		int num = info.GetItemNum();
		switch (info.GetItemType())
		{
			case TYPE.ITEM_TYPE_MONEY: Lucci += num; break;
			case TYPE.ITEM_TYPE_DIAMOND: Silver += num; break;
			case TYPE.ITEM_TYPE_BADGE: RankGem += num; break;
			case TYPE.ITEM_TYPE_CAR:
				RushItemInfo rushItem = new RushItemInfo();
				rushItem.iItemId = info.GetItemIdx();
				rushItem.iLife = info.GetItemLife();
				rushItem.iUniqueId = GarageManager.Instance.myItems.Count + 1;
				while (GarageManager.Instance.myItems.ContainsKey(rushItem.iUniqueId))
				{
					rushItem.iUniqueId++;
				}
				GarageManager.Instance.AddRushItem(rushItem);
				break;
			case TYPE.ITEM_TYPE_GARAGE:
				Item item = ItemManager.Instance.GetItemById(info.GetItemIdx());
				if (item != null && item.item_type == (byte)ITEM_TYPE.SystemChips)
				{
					PartsCommon += num;
				}
				else
				{
					ChipsManager.Instance.AddItemById(info.GetItemIdx(), num);
				}
				break;
		}
	}

	public List<AwardPacket.award> awardInfos = new List<AwardPacket.award>();
	public int TreasureId;
	public int BuyOilMoneyIdx;
	public Queue<byte> GiftType = new Queue<byte>();
	public Queue<string> PresentQueue = new Queue<string>();
	public Queue<int> PresentMoney = new Queue<int>();
	#endregion

	#region 好友与聊天
	public List<GLoginPacket.SFriendsInfo> FriendsInfo = new List<GLoginPacket.SFriendsInfo>();
	public Dictionary<int, GetStrangerInfoPacket.SStrangerInfo> StrangersInfos = new Dictionary<int, GetStrangerInfoPacket.SStrangerInfo>();
	public List<FindFriendPacket.findFriendInfo> FindFriendInfos = new List<FindFriendPacket.findFriendInfo>();
	public Dictionary<int, List<MessageInfo>> DicChatInfos = new Dictionary<int, List<MessageInfo>>();
	public Dictionary<int, List<MessageInfo>> StrangerChatInfos = new Dictionary<int, List<MessageInfo>>();
	public string FindName = string.Empty;
	public long messageIdx;
	public long photoid;
	public string myPhotoString = string.Empty;
	public List<long> needgetphotoid = new List<long>();

	private Dictionary<long, string> photos_ = new Dictionary<long, string>();

	/// <summary>
	/// Keeps a head photo by its id. With replace false an existing photo is kept.
	/// </summary>
	public void AddPhoto(long id, string img, bool replace)
	{
		if (replace || !photos_.ContainsKey(id))
		{
			photos_[id] = img;
		}
	}

	/// <summary>
	/// The photo kept for id; when there is none it is empty, and with request true the id is
	/// queued in needgetphotoid for KartPacketRequest.GetHeadPhoto.
	/// </summary>
	public string GetPhoto(long id, bool request)
	{
		string img;
		if (photos_.TryGetValue(id, out img))
		{
			return img;
		}
		if (request && !needgetphotoid.Contains(id))
		{
			needgetphotoid.Add(id);
		}
		return string.Empty;
	}
	#endregion

	#region 比赛
	public class StartItemState
	{
		public int iBoosterStartId;
		public int iBoostTimeId;
	}

	public StartItemState m_StartItemState = new StartItemState();
	public List<int> m_ItemReceived = new List<int>();
	public int m_bBuyStartItemResult;
	public bool m_bNoMatching;
	public int SelectItemTrack;
	public int SelectMissionTrack;
	public int SelectSpeedTrack;
	public int selectgameindex;
	public bool bShowShop;
	public bool bShowGarageRole;
	public bool bShowMainMenu;

	private Dictionary<byte, int[]> winCounter_ = new Dictionary<byte, int[]>();

	/// <summary>
	/// Wins on a track, one counter per game mode (indexed by the mode's number).
	/// </summary>
	public int[] GetWinCounter(byte track)
	{
		int[] counter;
		if (!winCounter_.TryGetValue(track, out counter))
		{
			counter = new int[16];
			winCounter_.Add(track, counter);
		}
		return counter;
	}
	#endregion
}
