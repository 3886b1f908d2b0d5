/*
 * Builds the login request and applies the server's login reply to the client's shared singletons.
 * WriteTo sends the server key and ticket, several flag bytes, then a series of length-prefixed
 * strings that describe the user and the device. ReadFrom reads Response first. Only when it is 0
 * does it read the profile into this packet and push items, chips, kart settings, map progress and
 * waiting-room items into GarageManager, ChipsManager, KartOptions, pve_map_config, pve_map_data
 * and userData, clearing the item and chip stores before refilling them. The nested structs and
 * comparer hold friend records and rank them by points.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GLoginPacket : RushPacket {
	public byte isUserAgree;
	public byte isCyletixIDLogin;
	public string UserID;
	public int BubbleNum;
	public byte MiniBubbleNum;
	public int RushPoint;
	public int Lucci;
	public int Win;
	public int Lose;
	public int TotalClearedMission;
	public string name;
	public int myItemCount;
	public List<int> PurchasedID;
	public List<int> ProductID;
	public List<short> ItemType;
	public List<short> ItemID;
	public List<byte> ItemUseType;
	public List<int> remainCount;
	public List<SFriendsInfo> FriendsInfo;
	public int Response;
	public int MpCharId;
	public int Silver;
	public short FriendLimit;
	public string CharegeNotifyIP;
	public int ChargeNotifyPort;
	public short _PhotoLenght;
	public long photoid;
	public byte current_power;
	public int current_weekly_challengepoint;
	public int buypowers;
	public byte addfriendlimits;
	public int currnet_oil;
	public short iActive;
	public int nextrecoveryoiltime;
	public string accessToken;
	public byte NXMPStatus;

	public GLoginPacket() {
		FriendsInfo = new List<SFriendsInfo>();
	}

	/// <summary>
	/// Both strings are trimmed here, so a null ID or Name throws NullReferenceException; the
	/// FriendsInfo list is created as in the parameterless constructor.
	/// </summary>
	public GLoginPacket(byte CyletixIDLogin, string ID, string Name)  {
		FriendsInfo = new List<SFriendsInfo>();

		isCyletixIDLogin = CyletixIDLogin;
		UserID = ID.Trim();
		name = Name.Trim();

	}

	/// <summary>
	/// Friend record read from a stream by readSfriendsInfo; the face image is kept as raw bytes
	/// rather than decoded.
	/// </summary>
	public struct SChallangeFriendsInfo
	{
		public int UserID { get; set; }

		public string UserName { get; set; }

		public byte[] FaceImg;

		public int character { get; set; }

		public int kart { get; set; }

		public int itemHead { get; set; }
		public int itemFace { get; set; }
		public int itemHand { get; set; }
		public int itemKart { get; set; }
		public int point { get; set; }
		public string nickname { get; set; }

		/// <summary>
		/// Reads fields in wire order: an int32 user id, an int16 byte count and that many UTF-8
		/// name bytes, an int16 byte count and that many image bytes, then seven int32 values from
		/// character to point. A count of 0 gives an empty name or an empty image array.
		/// </summary>
		static public SChallangeFriendsInfo readSfriendsInfo(BinaryReader reader)
		{
			SChallangeFriendsInfo tempFriends = new SChallangeFriendsInfo();

			tempFriends.UserID = reader.ReadInt32();

			short strLength = (short)reader.ReadInt16();
			tempFriends.UserName = Encoding.UTF8.GetString(reader.ReadBytes(strLength));

			short photoLength = (short)reader.ReadInt16();
			tempFriends.FaceImg = reader.ReadBytes(photoLength);

			tempFriends.character = reader.ReadInt32();
			tempFriends.kart = reader.ReadInt32();
			tempFriends.itemHead = reader.ReadInt32();
			tempFriends.itemFace = reader.ReadInt32();
			tempFriends.itemHand = reader.ReadInt32();
			tempFriends.itemKart = reader.ReadInt32();
			tempFriends.point = reader.ReadInt32();

			return tempFriends;
		}
	}

	/// <summary>
	/// Friend entry that carries a photo id instead of image bytes; SFriendsInfoCompare orders
	/// these by point.
	/// </summary>
	public struct SFriendsInfo
	{
		public int UserID { get; set; }
		
		public string UserName { get; set; }

		public long photeoid;

		public int character { get; set; }
		public int kart { get; set; }

		public int itemHead { get; set; }
		public int itemFace { get; set; }
		public int itemHand { get; set; }
		public int itemKart { get; set; }
		public int point { get; set; }
		public int rp { get; set; }
		public string nickname { get; set; }
	}

	public class SFriendsInfoCompare : IComparer<SFriendsInfo>
	{
		public SFriendsInfoCompare() {
		}

		/// <summary>
		/// Returns s2.point minus s1.point, so higher points sort first: with s1.point 10 and
		/// s2.point 30 the result is 20, which places s1 after s2.
		/// </summary>
		public int Compare(SFriendsInfo s1, SFriendsInfo s2)
		{
			return s2.point - s1.point;
		}
	}

	public override void ReadFrom (BinaryReader reader) {
		// The base header is read first so the reader sits on the Response field.
		base.ReadFrom (reader);

		Response = reader.ReadInt32();
		// A nonzero Response skips the whole body, so none of the shared singletons are touched;
		// the receive is still logged below.
		if (Response == 0)
		{
			RushPoint = reader.ReadInt32();
			Lucci = reader.ReadInt32();
			Win = reader.ReadInt32();
			Lose = reader.ReadInt32();
			TotalClearedMission = reader.ReadInt32();
			
			short nameLenght = (short)reader.ReadInt16();
			name = Encoding.UTF8.GetString(reader.ReadBytes(nameLenght));

			// The item count is an int16 on the wire; the garage is cleared first so items from an
			// earlier login are replaced, not merged.
			int itemCount = (int)reader.ReadInt16();
			GarageManager.Instance.myItems.Clear();
			for (int i = 0; i < itemCount; ++i) {
				// Each item record is 38 bytes (8 + 4 + 1 + six int32 values + 1) and is stored
				// under its unique id; the item count is set to 1 rather than read.
				RushItemInfo itemInfo = new RushItemInfo();
				itemInfo.iUniqueId = reader.ReadInt64();
				itemInfo.iItemId = reader.ReadInt32();
				itemInfo.iItemLvl = reader.ReadByte();
				itemInfo.iItemNum = 1;
				itemInfo.iAttackPoint = reader.ReadInt32();
				itemInfo.iDefencePoint = reader.ReadInt32();
				itemInfo.iSpeedPoint = reader.ReadInt32();
				itemInfo.iSkill1 = reader.ReadInt32();
				itemInfo.iSkill2 = reader.ReadInt32();
				itemInfo.iSkill3 = reader.ReadInt32();

				// Only the value 1 marks the item as new; any other byte leaves bNew false.
				byte isNew = reader.ReadByte();
				itemInfo.bNew = (isNew == 1);
				
				GarageManager.Instance.MyItemsAdd(itemInfo.iUniqueId, itemInfo);
			}

			MpCharId = reader.ReadInt32();
			Silver = reader.ReadInt32();

			short FriendCount = reader.ReadInt16();
			
			// The charge notification address is an int16-prefixed UTF-8 string followed by an
			// int32 port.
			short chargeIpLength = (short)reader.ReadInt16();
			CharegeNotifyIP = Encoding.UTF8.GetString(reader.ReadBytes(chargeIpLength));
			ChargeNotifyPort = reader.ReadInt32();
			
			NXMPStatus = reader.ReadByte();
			
			photoid = reader.ReadInt64();
			
			KartOptions.Instance.FriendsInfo.Clear();

			current_power = reader.ReadByte();
			current_weekly_challengepoint = reader.ReadInt32();
			// The weekly challenge point is kept both on this packet and in KartOptions.Point.
			KartOptions.Instance.Point = current_weekly_challengepoint;
			buypowers = reader.ReadInt32();
			// This byte is consumed without being stored so that the oil fields after it are read
			// from the right offset.
			reader.ReadByte();
			KartOptions.Instance.CurrnetOil = reader.ReadInt32();
			KartOptions.Instance.nextrecoveryoiltime = reader.ReadInt32();
			// The equipped character and the three kart parts are read as 64-bit values.
			KartOptions.Instance.Character= reader.ReadInt64();
			KartOptions.Instance.KartBody = reader.ReadInt64();
			KartOptions.Instance.KartEngine = reader.ReadInt64();
			KartOptions.Instance.KartTire = reader.ReadInt64();

			iActive = reader.ReadInt16();
			// The int16 read into iActive is also stored as KartOptions.mini_bubble_num.
			KartOptions.Instance.mini_bubble_num = iActive;

			KartOptions.Instance.CharSlotCount = reader.ReadInt16();
			KartOptions.Instance.KartSlotCount = reader.ReadInt16();
			KartOptions.Instance.RankGem = reader.ReadInt32();

			int decomposeItemCount = (int)reader.ReadInt16();
			// The chip store is cleared before the loop so chip counts are replaced; each entry is
			// an int32 item id followed by an int32 count.
			ChipsManager.Instance.myDecomposeItems.Clear();

			for (int i = 0; i < decomposeItemCount; ++i)
			{
				int itemid = reader.ReadInt32 ();
				int chipCount = reader.ReadInt32 ();
				// Both ints are already consumed at this point, so an id that ItemManager does not
				// know is skipped without misaligning the stream.
				Item item = ItemManager.Instance.GetItemById(itemid);
				if(item != null)
				{
					// Engine, hand, kart body, health and tyre chips are added to ChipsManager.
					// Parts chips instead overwrite KartOptions.PartsCommon, so if several parts
					// entries arrive the last count wins. Other item types are ignored.
					if(item.item_type == Item.ITEM_TYPE.CHIP_ENGINE)
						ChipsManager.Instance.AddItemById(itemid, chipCount);
					else if(item.item_type == Item.ITEM_TYPE.CHIP_HAND)
						ChipsManager.Instance.AddItemById(itemid, chipCount);
					else if(item.item_type == Item.ITEM_TYPE.CHIP_PARTS)
						KartOptions.Instance.PartsCommon = chipCount;
					else if(item.item_type == Item.ITEM_TYPE.CHIP_KARTBODY)
						ChipsManager.Instance.AddItemById(itemid, chipCount);
					else if(item.item_type == Item.ITEM_TYPE.CHIP_HEALTH)
						ChipsManager.Instance.AddItemById(itemid, chipCount);
					else if(item.item_type == Item.ITEM_TYPE.CHIP_TYRE)
						ChipsManager.Instance.AddItemById(itemid, chipCount);
				}
			}
			
			KartOptions.Instance.Reputation = reader.ReadInt32 ();

			// Checkpoint unlocks arrive in groups: an int16 group count, then for each group an
			// int16 entry count and entries of int32 checkpoint id, difficulty byte and
			// sub-mission byte. The difficulty byte is cast directly to PVE_DIFFICULTY.
			int mapInfoCount = (int)reader.ReadInt16();
			for (int i = 0; i < mapInfoCount; ++i) {
				int map_df_info_count = reader.ReadInt16();
				for (int j = 0; j < map_df_info_count; ++j) {
					int check_point_id = reader.ReadInt32();
					byte difficulty = reader.ReadByte();
					byte sub_missions_num = reader.ReadByte();
					pve_map_config.Instance.get_map(check_point_id).unlock_check_point(sub_missions_num,(PVE_DIFFICULTY)difficulty);
				}
			}

			// The second list reuses mapInfoCount. Each 11-byte entry holds a checkpoint id, a new
			// flag, stars, a byte that is subtracted from the checkpoint's maximum, and an int32
			// played count.
			mapInfoCount = (int)reader.ReadInt16();
			for (int i = 0; i < mapInfoCount; ++i) {
				int check_point_id = reader.ReadInt32();
				bool is_new = reader.ReadBoolean();
				byte stars = reader.ReadByte();
				byte lastTimes = reader.ReadByte();
				int playedTimes = reader.ReadInt32();
				pve_map_data.all_check_points[check_point_id].haved_stars = stars;
				// Remaining runs are max_last_times minus the received byte: with max_last_times 5
				// and a received 2, last_times becomes 3.
				pve_map_data.all_check_points[check_point_id].last_times = pve_map_data.all_check_points[check_point_id].max_last_times - lastTimes;
				pve_map_data.all_check_points[check_point_id].used_played_times = playedTimes;
			}

			int waitroomItem1 = reader.ReadInt32();
			int waitroomItem2 = reader.ReadInt32();
			// A zero id means the slot has no waiting-room item, so only nonzero ids are added.
			if (waitroomItem1 != 0) {
				userData.Instance.mWaitRoomData.AddRandomItem(waitroomItem1);
			}
			if (waitroomItem2 != 0) {
				userData.Instance.mWaitRoomData.AddRandomItem(waitroomItem2);
			}
		}
		// Logging runs for both success and failure responses.
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo (BinaryWriter writer)
	{
		// After the base header the body starts with the server key and ticket from
		// RushServerInfo, then four single bytes: the ID-login flag, the first-run flag (1 or 0),
		// a constant 0, and the LTE status cast to byte.
		base.WriteTo (writer);

		writer.Write(RushServerInfo.serverInfo.GetLServerKey());
		writer.Write(RushServerInfo.serverInfo.m_ticket);
		writer.Write(isCyletixIDLogin);
		writer.Write(KartOptions.Instance.IsFirstRun() ? (byte)1 : (byte)0);
		writer.Write((byte)0);
		writer.Write((byte)iOSUtil.IsLteService());

		// The user ID prefix is its character count, and exactly that many bytes of its
		// Encoding.Default form are written.
		writer.Write((short)UserID.Length);
		
		byte[] byteId = System.Text.Encoding.Default.GetBytes(UserID);
		writer.Write(byteId, 0, UserID.Length);

		// The name prefix is the UTF-8 byte count rather than the character count, so a name of
		// two three-byte characters is prefixed with 6.
		byte[] byteBuff = System.Text.Encoding.UTF8.GetBytes(name);
		writer.Write((short)byteBuff.Length);
		writer.Write(byteBuff, 0, byteBuff.Length);

		// Device id, locale, default language, device model, application id and program version
		// all follow one pattern: an int16 character count, then that many bytes of the
		// Encoding.Default form.
		string deviceuniqueidentifier = SystemInfo.deviceUniqueIdentifier;
		writer.Write((short)deviceuniqueidentifier.Length);
		byteBuff = System.Text.Encoding.Default.GetBytes(deviceuniqueidentifier.Trim());
		writer.Write(byteBuff, 0, deviceuniqueidentifier.Length);

		string ncoutry = iOSUtil.Locale();
		writer.Write((short)ncoutry.Length);
		byteBuff = System.Text.Encoding.Default.GetBytes(ncoutry.Trim());
		writer.Write(byteBuff, 0, ncoutry.Length);

		string DefualtLanguage = KartOptions.Instance.DefaultLanguage;
		writer.Write((short)DefualtLanguage.Length);
		byteBuff = System.Text.Encoding.Default.GetBytes(DefualtLanguage.Trim());
		writer.Write(byteBuff, 0, DefualtLanguage.Length);
		
		string DeviceModel = SystemInfo.deviceModel;
		writer.Write((short)DeviceModel.Length);
		byteBuff = System.Text.Encoding.Default.GetBytes(DeviceModel.Trim());
		writer.Write(byteBuff, 0, DeviceModel.Length);

		string osVersion = SystemInfo.operatingSystem;
		// The OS string is cut to at most 50 characters before its length is written: a
		// 63-character value is sent with prefix 50 and its first 50 characters.
		short osVersionLength = (short)osVersion.Length;
		if (osVersionLength > 50)
			osVersionLength = 50;
		osVersion = osVersion.Substring( 0, osVersionLength );
		writer.Write(osVersionLength);
		byteBuff = System.Text.Encoding.Default.GetBytes(osVersion);
		writer.Write(byteBuff, 0, osVersionLength);

		string applicationId = KartOptions.Instance.ApplicationID;
		writer.Write((short)applicationId.Length);
		byteBuff = System.Text.Encoding.Default.GetBytes(applicationId.Trim());
		writer.Write(byteBuff, 0, applicationId.Length);

		string cashedVersion = KartOptions.Instance.ProgramVersion;
		writer.Write((short)cashedVersion.Length);
		byteBuff = System.Text.Encoding.Default.GetBytes(cashedVersion.Trim());
		writer.Write(byteBuff, 0, cashedVersion.Length);

		string accessToken = string.Empty;
		// The token field is a UTF-8 byte-count prefix followed by the bytes of the local string
		// declared just above.
		byteBuff = System.Text.Encoding.UTF8.GetBytes(accessToken.Trim()); 
		writer.Write((short)byteBuff.Length);
		writer.Write(byteBuff, 0, accessToken.Length);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
