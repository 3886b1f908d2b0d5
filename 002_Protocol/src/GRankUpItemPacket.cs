/*
 * Rank-up request and reply for cars. WriteTo sends the source and consumed car uids. ReadFrom
 * reads a result code and, only when it is 0, the two uids, the silver parts and gem counts, the
 * new car's uid and item id, three stat points and three skill ids.
 */
using System;
using System.IO;

public class GRankUpItemPacket : RushPacket 
{
	public RushPacket.Result result;		/// 성공/실패 결과

	public long srcCarUid; 					/// 승급시킬 자동차 ID(랭크업 자동차)
	public long subCarUid;					/// 소모될 자동차 ID(소모 자동차)

	public int gold;						/// 실버 자동차 부품 갯수
	public int gem;							/// 레이싱젬 부품 갯수

	public long newCarUid;					/// 새로 추가되는 자동차 Uid
	public int newCarItemId;				/// 새로 추가되는 자동차 Item ID

	public int attackPoint;
	public int defencePoint;
	public	int speedPoint;

	public int skill1;
	public int skill2;
	public int skill3;
	
	public GRankUpItemPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		result = (RushPacket.Result)reader.ReadInt32();
		// The result enum is compared as its raw int, so only a result of 0 fills the fields; on
		// any other result they keep their previous values.
		if ((int)result == 0)
		{
			srcCarUid = reader.ReadInt64();
			subCarUid = reader.ReadInt64();
			gold = reader.ReadInt32();
			gem = reader.ReadInt32();
			newCarUid = reader.ReadInt64();
			newCarItemId = reader.ReadInt32();
			attackPoint = reader.ReadInt32();
			defencePoint = reader.ReadInt32();
			speedPoint = reader.ReadInt32();
			skill1 = reader.ReadInt32();
			skill2 = reader.ReadInt32();
			skill3 = reader.ReadInt32();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(srcCarUid);
		writer.Write(subCarUid);
		WriteLogToFile.Instance.SendMessage(this);
	}
	
	public override string ToString() 
	{
		return String.Format("<GRankUpItemPacket>");
	}
}
