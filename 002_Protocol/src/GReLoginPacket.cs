/*
 * Re-login exchange. WriteTo sends only the server key and ticket held by RushServerInfo. ReadFrom
 * reads Response and, on 0, reads profile stats, a UTF-8 name, purchase records, the character id,
 * silver and the charge notification address into this packet's fields. Unlike GLoginPacket,
 * nothing here writes to shared managers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class GReLoginPacket : RushPacket {


	/// <summary>
	/// 유저 ID(GLoginAck로 받은 UserID)
	/// </summary>
	public string UserID;

	public int RushPoint;

	public int Lucci;

	public int Win;

	public int Lose;

	public int TotalClearedMission;

	/// <summary>
	/// 아이디
	/// </summary>
	public string name;

	/// <summary>
	/// 구매내역 갯수
	/// </summary>
	public int myItemCount;

	/// <summary>
	/// 구매일련번호
	/// </summary>
	public List<int> PurchasedID;

	/// <summary>
	/// 아이템 ID
	/// </summary>
	public List<int> ProductID;

	/// <summary>
	/// 아이템 타입
	/// </summary>
	public List<short> ItemType;

	public List<short> ItemID;

	/// <summary>
	/// 아이템 사용 여부
	/// </summary>
	public List<byte> ItemUseType;

	/// <summary>
	/// 사용 가능 갯수
	/// </summary>
	public List<int> remainCount;

	public int Response;

	public int MpCharId;

	public int Silver;

	public string CharegeNotifyIP;
	public int ChargeNotifyPort;

	public GReLoginPacket() {
	}

	public override void ReadFrom (BinaryReader reader) {
		base.ReadFrom (reader);

		Response = reader.ReadInt32();
		if (Response == 0)
		{
			RushPoint = reader.ReadInt32();
			Lucci = reader.ReadInt32();
			Win = reader.ReadInt32();
			Lose = reader.ReadInt32();
			TotalClearedMission = reader.ReadInt32();

			// The name is an int16 byte count followed by UTF-8 bytes; a count of 0 yields an
			// empty string.
			short nameLenght = (short)reader.ReadInt16();
			name = Encoding.UTF8.GetString(reader.ReadBytes(nameLenght));

			// The purchase count is an int32 here. The six lists are recreated on each successful
			// read, so entry i of every list belongs to the same 17-byte record (4 + 4 + 2 + 2 + 1
			// + 4). When Response is nonzero the lists are not created.
			myItemCount = reader.ReadInt32();

			PurchasedID = new List<int>();
			ProductID = new List<int>();
			ItemType = new List<short>();
			ItemID = new List<short>();
			ItemUseType = new List<byte>();
			remainCount = new List<int>();
			for (int i = 0; i < myItemCount; ++i)
			{
				PurchasedID.Add(reader.ReadInt32());
				ProductID.Add(reader.ReadInt32());
				ItemType.Add(reader.ReadInt16());
				ItemID.Add(reader.ReadInt16());
				ItemUseType.Add(reader.ReadByte());
				remainCount.Add(reader.ReadInt32());
			}

			MpCharId = reader.ReadInt32();
			Silver = reader.ReadInt32();

			short chargingIpLength = (short)reader.ReadInt16();
			CharegeNotifyIP = Encoding.UTF8.GetString(reader.ReadBytes(chargingIpLength));
			ChargeNotifyPort = reader.ReadInt32();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo (BinaryWriter writer) {
		base.WriteTo (writer);

		writer.Write(RushServerInfo.serverInfo.GetLServerKey());
		writer.Write(RushServerInfo.serverInfo.m_ticket);
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString() 
	{
		return String.Format("<GReLoginPacket>");
	}
}
