/*
 * Two quiz packets: RushQAGetPacket fetches a list of questions, each with four answer strings,
 * and RushQAPacket sends the answers to two questions. A successful answer reply names an item by
 * uid along with a new item id. That item takes the new id and becomes the current character, and
 * its model is shown before a role refresh is raised.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Core;

public class RushQAGetPacket : RushPacket
{
	public class Question
	{
		public string answer1;
		public string answer2;
		public string answer3;
		public string answer4;
		public int idx;
		public string quest;
	}
	public Result result;
	public short Count;

	public List<RushQAGetPacket.Question> questions;
	public RushQAGetPacket()
	{
	}
	public override string ToString()
	{
		return "<RushQAGetPacket>";
	}
	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		result = (Result)reader.ReadInt32();
		// On any other result nothing more is read and questions stays null.
		if (result == Result.NONE_ERROR)
		{
			Count = reader.ReadInt16();
			questions = new List<RushQAGetPacket.Question>();
			for (int i = 0; i < (int)Count; i++)
			{
				int index1 = reader.ReadInt32();
				Question question = new Question();
				question.idx = index1;
				// Each string is a 16-bit byte length followed by that many UTF-8 bytes, so the
				// length counts bytes, not characters; the order is question text, then answers
				// one to four.
				short length1 = reader.ReadInt16();
				question.quest = Encoding.UTF8.GetString(reader.ReadBytes((int)length1));
				short length2 = reader.ReadInt16();
				question.answer1 = Encoding.UTF8.GetString(reader.ReadBytes((int)length2));
				short length3 = reader.ReadInt16();
				question.answer2 = Encoding.UTF8.GetString(reader.ReadBytes((int)length3));
				short length4 = reader.ReadInt16();
				question.answer3 = Encoding.UTF8.GetString(reader.ReadBytes((int)length4));
				short length5 = reader.ReadInt16();
				question.answer4 = Encoding.UTF8.GetString(reader.ReadBytes((int)length5));
				questions.Add(question);
			}
		}

		WriteLogToFile.Instance.ReceiveMessage(this);
	}
	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
public class RushQAPacket : RushPacket
{
	public Result result;
	public int questIdxA;
	public int resultA;
	public int questIdxB;
	public int resultB;
	public long idx;
	public int itemidx;

	public RushQAPacket()
	{
	}
	public override string ToString()
	{
		return "<RushQAPacket>";
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		result = (Result)reader.ReadInt32();
		if (result == Result.NONE_ERROR)
		{
			idx = reader.ReadInt64();
			// The same uid is used both to find the garage entry that takes the new item id and as
			// the new current character.
			RushItemInfo itemInfo = GarageManager.Instance.GetRushItemByUid(idx);
			itemidx = reader.ReadInt32();
			itemInfo.iItemId = itemidx;
			KartOptions.Instance.Character = idx;
			Item item = ItemManager.Instance.GetItemById(itemidx);
			ShopModelManager.Instance.SetRoleModel(item.model);
			EventSystem.RaiseRefreshRole();
		}

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		// Each answer is sent as a question index followed by its result, with pair A before pair
		// B.
		writer.Write(questIdxA);
		writer.Write(resultA);
		writer.Write(questIdxB);
		writer.Write(resultB);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
