/*
 * Game-end message with two overload pairs, one for BinaryReader and BinaryWriter and one for
 * SelriRex.DataStreamReader and DataStreamWriter. Both readers read only MatchNo after the header,
 * and both writers send only RoomNumber, but only the SelriRex pair calls the log. None of these
 * methods fills the remaining fields. ToString formats every field into one text block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class GameEndPacket : RushPacket
{
	public int Response;

	/// <summary>
	///  승리 레이싱지수
	/// </summary>
    public int Win;

	/// <summary>
	/// 패배 레이싱지수
	/// </summary>
    public int Lose;

	/// <summary>
	/// 연승
	/// </summary>
    public int con_victory;

	public long RoomNumber;

	public short UserCount;
	public List<string> UserID;
	public List<byte> Rank;
	public List<short> Character;
	public List<short> Kart;
    public List<int> Record;

	public short ItemCount;
	public List<short> UserItemType;
	public List<short> UserItemIndex;

	public int MatchNo;
	public short PlayerCount;
	public List<GameEndData> datas;

	public bool is_level_up;

	public GameEndPacket()
	{

	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		
		MatchNo = reader.ReadInt32();
	}

	public override string ToString() 
	{
		// Each scalar is appended as name, value and a tab. Each list becomes a header such as
		// <Rank> with a newline, an item prefix before every element, and a closing </>. A null
		// list prints only its header and closing marker, so a missing list never throws.
		StringBuilder buff = new StringBuilder();
		
		buff.Append("<GameEndPacket>");
		buff.Append("Response");
		buff.Append(this.Response + "\t");
		buff.Append("Win");
		buff.Append(Win + "\t");
		buff.Append("Lose");
		buff.Append(Lose + "\t");
		buff.Append("con_victory");
		buff.Append(con_victory + "\t");
		buff.Append("RoomNumber");
		buff.Append(RoomNumber + "\t");
		buff.Append("UserCount");
		buff.Append(UserCount + "\t");

		buff.Append("<UserID>\n");
		if(UserID != null)
		{
			foreach(string s in UserID)
			{
				buff.Append("item");
				buff.Append(s + "\t");
			}
		}
		buff.Append("</>");
		
		buff.Append("<Rank>\n");
		if(Rank != null)
		{
			foreach(byte s in Rank)
			{
				buff.Append("item");
				buff.Append(s + "\t");
			}
		}
		buff.Append("</>");
		
		buff.Append("<Character>\n");
		if(Character != null)
		{
			foreach(Int16 s in Character)
			{
				buff.Append("item");
				buff.Append(s + "\t");
			}
		}
		buff.Append("</>");
		
		buff.Append("<Kart>\n");
		if(Kart != null)
		{
			foreach(Int16 s in Kart)
			{
				buff.Append("item");
				buff.Append(s + "\t");
			}
		}
		buff.Append("</>");
		
		buff.Append("<Record>\n");
		if(Record != null)
		{
			foreach(Int32 s in Record)
			{
				buff.Append("item");
				buff.Append(s + "\t");
			}
		}
		buff.Append("</>\n");
		buff.Append("ItemCount");
		buff.Append(ItemCount + "\t");

		buff.Append("<UserItemType>\n");
		if(UserItemType != null)
		{
			foreach(Int16 s in UserItemType)
			{
				buff.Append("item");
				buff.Append(s + "\t");
			}
		}
		buff.Append("</>\n");
		buff.Append("<UserItemIndex>\n");
		if(UserItemIndex != null)
		{
			foreach(Int16 s in UserItemIndex)
			{
				buff.Append("item");
				buff.Append(s + "\t");
			}
		}
		buff.Append("</>\n");
		buff.Append("MatchNo");
		buff.Append(MatchNo + "\t");
		buff.Append("PlayerCount");
		buff.Append(PlayerCount + "\t");
		buff.Append("is_level_up");
		buff.Append(is_level_up + "\t");
		buff.Append("<datas>\n");
		if(datas != null)
		{
			// Each GameEndData element is printed through its own ToString by string
			// concatenation.
			foreach(GameEndData s in datas)
			{
				buff.Append("item");
				buff.Append(s + "\t");
			}
		}
		buff.Append("</>\n");
		buff.Append("</>");

		return buff.ToString();
	}

	public override void WriteTo(BinaryWriter writer)
	{	
		base.WriteTo(writer);
		writer.Write(RoomNumber);
	}

	/// <summary>
	/// Reads the same body as the BinaryReader overload but also logs the receive.
	/// </summary>
	public override void ReadFrom(SelriRex.DataStreamReader reader)
	{
		base.ReadFrom(reader);
		
		MatchNo = reader.ReadInt32();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}
	
	public override void WriteTo(SelriRex.DataStreamWriter writer)
	{	
		base.WriteTo(writer);
		writer.Write(RoomNumber);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
