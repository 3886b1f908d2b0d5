/*
 * Requests and receives mail data, using a one-byte message type that selects the reply layout. A
 * GETCOUNT reply fills the two static counters. A friend-list or system-list reply fills the
 * matching list with MailInfo records. Both reader overloads decode the same layout, so a change
 * to one must be made to the other. Requests carry only the type byte.
 */
using SelriRex;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class MailListPacket : RushPacket
{
	#region type
	
	/// <summary>
	/// These values are sent and received as a single byte, starting at 1.
	/// </summary>
	public enum MSG_TYPE
	{
		GETCOUNT = 1,
		GET_FRIENDLIST,
		GET_SYSTEMLIST,
	}

	public enum ITEM_TYPE
	{
        NO = 0,
        GOLD = 1,
        POWER = 2,
        RMB = 3,

        OTHER_ITEM = 4,

        FRIEND = 5,

        ONETIME_ITEM = 6,
    }

    #endregion

    #region Property

    public MSG_TYPE msgType;

    public List<MailInfo> friendMailLst;
    public List<MailInfo> systemMailLst;

    /// <summary>
    /// These counters are static, so one GETCOUNT reply updates them for every instance.
    /// </summary>
    public static short friendMailCount;
    public static short systemMailCount;

    #endregion Property

    #region Constructors

    public MailListPacket() 
    {
		friendMailLst = new List<MailInfo>();
		systemMailLst = new List<MailInfo>();
    }

    #endregion Constructors

    #region Methods + RushPacket

    public override void ReadFrom(BinaryReader reader)
	{
		// A type byte other than the three listed values leaves the rest of the stream unread, and
		// only logging happens.
		msgType = (MSG_TYPE)reader.ReadByte();

		if (msgType == MSG_TYPE.GETCOUNT) 
        {
			 friendMailCount = reader.ReadInt16();
			 systemMailCount = reader.ReadInt16();
		}
		else if(msgType == MSG_TYPE.GET_FRIENDLIST || msgType == MSG_TYPE.GET_SYSTEMLIST)
		{
			// A zero or negative count skips the loop and yields an empty list.
			short count = reader.ReadInt16();
			List<MailInfo> mailInfoLst = new List<MailInfo>();
			for (int i = 0; i < count; i++) 
            {
				MailInfo mailInfo = new MailInfo();
				mailInfo.mailId = reader.ReadInt64();
				mailInfo.sendId = reader.ReadInt32();

				// Each string is an int16 byte length followed by that many UTF-8 bytes. For
				// example, a length of 6 reads 6 bytes, which may be fewer than 6 characters. With
				// a BinaryReader, a negative length makes ReadBytes throw.
				short nameLength = reader.ReadInt16();
				mailInfo.name = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)nameLength));

				nameLength = reader.ReadInt16();
				mailInfo.senderimg = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)nameLength));

				// The time arrives as three separate ints for hour, minute and second.
				mailInfo.hour = reader.ReadInt32();
				mailInfo.min = reader.ReadInt32();
				mailInfo.sec = reader.ReadInt32();	
				// The mail type uses the outer MAIL_TYPE enum, while the item type uses the nested
				// ITEM_TYPE. Each is one byte.
				mailInfo.mailType = (MAIL_TYPE)reader.ReadByte();
				mailInfo.itemType = (ITEM_TYPE)reader.ReadByte();
				mailInfo.itemId = reader.ReadInt32();
				mailInfo.itemNum = reader.ReadInt32();

				nameLength = reader.ReadInt16();
				mailInfo.title = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)nameLength));

				mailInfoLst.Add(mailInfo);
			}

			// Only the list that was asked for is replaced; the other list keeps its earlier
			// contents.
			if(msgType == MSG_TYPE.GET_FRIENDLIST)
				friendMailLst = mailInfoLst;
			else
				systemMailLst = mailInfoLst;

		}

		WriteLogToFile.Instance.ReceiveMessage(this);

	}

	/// <summary>
	/// This is the DataStreamReader form of the same decoding, field for field.
	/// </summary>
	public override void ReadFrom(DataStreamReader reader)
	{
		msgType = (MSG_TYPE)reader.ReadByte();

		if (msgType == MSG_TYPE.GETCOUNT) 
        {
			friendMailCount = reader.ReadInt16();
			systemMailCount = reader.ReadInt16();
		}
		else if(msgType == MSG_TYPE.GET_FRIENDLIST || msgType == MSG_TYPE.GET_SYSTEMLIST)
		{
			short count = reader.ReadInt16();
			List<MailInfo> mailInfoLst = new List<MailInfo>();
			for (int i = 0; i < count; i++) 
            {
				MailInfo mailInfo = new MailInfo();
				mailInfo.mailId = reader.ReadInt64();
				mailInfo.sendId = reader.ReadInt32();

				short nameLength = reader.ReadInt16();
				mailInfo.name = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)nameLength));

				nameLength = reader.ReadInt16();
				mailInfo.senderimg = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)nameLength));

				mailInfo.hour = reader.ReadInt32();
				mailInfo.min = reader.ReadInt32();
				mailInfo.sec = reader.ReadInt32();	
				mailInfo.mailType = (MAIL_TYPE)reader.ReadByte();
				mailInfo.itemType = (ITEM_TYPE)reader.ReadByte();
				mailInfo.itemId = reader.ReadInt32();
				mailInfo.itemNum = reader.ReadInt32();

				nameLength = reader.ReadInt16();
				mailInfo.title = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)nameLength));

				mailInfoLst.Add(mailInfo);
			}

			if(msgType == MSG_TYPE.GET_FRIENDLIST)
				friendMailLst = mailInfoLst;
			else
				systemMailLst = mailInfoLst;

		}

		WriteLogToFile.Instance.ReceiveMessage(this);

	}


    public override string ToString()
	{
		List<MailInfo> mailLst = new List<MailInfo>();
		// Any type other than GET_FRIENDLIST prints the system list, including GETCOUNT.
		if(msgType == MSG_TYPE.GET_FRIENDLIST)
			mailLst = friendMailLst;
		else
			mailLst = systemMailLst;

		string str = string.Empty;

		for (int i = 0; i < mailLst.Count; i++) {
			str += "mailid: " + mailLst[i].mailId + "\n";

			str += "sendId: " + mailLst[i].sendId + "\n";
			
			str += "name: " + mailLst[i].name + "\n";

			str += "senderimg: " + mailLst[i].senderimg + "\n";

			str += "hour: " + mailLst[i].hour + "\n";

			str += "min: " + mailLst[i].min + "\n";

			str += "sec: " + mailLst[i].sec + "\n";

			str += "mialType: " + mailLst[i].mailType + "\n";

			str += "itemType: " + mailLst[i].itemType + "\n";

			str += "itemId: " + mailLst[i].itemId + "\n";

			str += "itemNum: " + mailLst[i].itemNum + "\n";

			str += "title: " + mailLst[i].title + "\n\n";

		}


        return string.Format("<MailListPacket>") + "\n" + str;
	}

    /// <summary>
    /// The request body is the type byte alone.
    /// </summary>
    public override void WriteTo(BinaryWriter writer)
    {
		writer.Write((byte)msgType);

		WriteLogToFile.Instance.SendMessage(this);
    }

	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)msgType);

		WriteLogToFile.Instance.SendMessage(this);
	}

	#endregion Methods


	/// <summary>
	/// Holds one mail record, filled in the order the fields arrive on the wire.
	/// </summary>
	public class MailInfo
	{
		public long mailId;													//메일ID
		public int sendId;														//送った人ID
		public string name;

		public string senderimg;

		public int hour;														//タイム
		public int min;
		public int sec;

		public MAIL_TYPE mailType;												//メールのタイプ
		public ITEM_TYPE itemType;
		public int itemId;
		public int itemNum;

		public string title;													//タイトル
	}

}
