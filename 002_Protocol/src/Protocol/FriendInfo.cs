/*
 * Holds one friend record that travels as a protocol packet: 19 fields with chaining getters and
 * setters, each tagged by InvarRule with its wire type and position. Read and Write exist for both
 * BinaryReader/BinaryWriter and DataStreamReader/DataStreamWriter, and all four keep the same
 * field order. Only the DataStream pair also logs the packet. Reuse returns an instance to its
 * defaults for pooling. Copy duplicates another instance, and ToString and ToStringXml render it
 * as text.
 */
using System.IO;
using Invar;

namespace Protocol
{
	public sealed class FriendInfo : RushPacket
	{
		/// <summary>
		/// Every int field starts at -1 and every string at empty; Reuse restores exactly these
		/// defaults.
		/// </summary>
		private int key = -1;

		private int face = -1;

		private string name = string.Empty;

		private int rushPoint = -1;

		private bool isOnline;

		private int daysBetween = -1;

		private string lastOnlineTime = string.Empty;

		private bool canSendPower;

		private bool canChallenge;

		private int vip = -1;

		private int winPercent = -1;

		private int team = -1;

		private int rank = -1;

		private int kartItemIdx = -1;

		private int kartStar = -1;

		private int kartLevel = -1;

		private int status = -1;

		private int statusUpdateTime = -1;

		private string uid = string.Empty;

		public FriendInfo()
		{
		}

		/// <summary>
		/// Copies all 19 fields and returns this. It does nothing when from is null or is this same
		/// instance, so self-copy and null are harmless.
		/// </summary>
		public FriendInfo Copy(FriendInfo from)
		{
			if (this != from && from != null)
			{
				this.key = from.key;
				this.face = from.face;
				this.name = from.name;
				this.rushPoint = from.rushPoint;
				this.isOnline = from.isOnline;
				this.daysBetween = from.daysBetween;
				this.lastOnlineTime = from.lastOnlineTime;
				this.canSendPower = from.canSendPower;
				this.canChallenge = from.canChallenge;
				this.vip = from.vip;
				this.winPercent = from.winPercent;
				this.team = from.team;
				this.rank = from.rank;
				this.kartItemIdx = from.kartItemIdx;
				this.kartStar = from.kartStar;
				this.kartLevel = from.kartLevel;
				this.status = from.status;
				this.statusUpdateTime = from.statusUpdateTime;
				this.uid = from.uid;
			}
			return this;
		}

		/// <summary>
		/// The InvarRule number gives the field's position on the wire, from key at 0 to uid at 18,
		/// matching the order used in Read and Write.
		/// </summary>
		[InvarRule("bool", "8")]
		public bool GetCanChallenge()
		{
			return this.canChallenge;
		}

		[InvarRule("bool", "7")]
		public bool GetCanSendPower()
		{
			return this.canSendPower;
		}

		[InvarRule("int32", "5")]
		public int GetDaysBetween()
		{
			return this.daysBetween;
		}

		[InvarRule("int32", "1")]
		public int GetFace()
		{
			return this.face;
		}

		[InvarRule("bool", "4")]
		public bool GetIsOnline()
		{
			return this.isOnline;
		}

		[InvarRule("int32", "13")]
		public int GetKartItemIdx()
		{
			return this.kartItemIdx;
		}

		[InvarRule("int32", "15")]
		public int GetKartLevel()
		{
			return this.kartLevel;
		}

		[InvarRule("int32", "14")]
		public int GetKartStar()
		{
			return this.kartStar;
		}

		[InvarRule("int32", "0")]
		public int GetKey()
		{
			return this.key;
		}

		[InvarRule("string", "6")]
		public string GetLastOnlineTime()
		{
			return this.lastOnlineTime;
		}

		[InvarRule("string", "2")]
		public string GetName()
		{
			return this.name;
		}

		[InvarRule("int32", "12")]
		public int GetRank()
		{
			return this.rank;
		}

		[InvarRule("int32", "3")]
		public int GetRushPoint()
		{
			return this.rushPoint;
		}

		[InvarRule("int32", "16")]
		public int GetStatus()
		{
			return this.status;
		}

		[InvarRule("int32", "17")]
		public int GetStatusUpdateTime()
		{
			return this.statusUpdateTime;
		}

		[InvarRule("int32", "11")]
		public int GetTeam()
		{
			return this.team;
		}

		[InvarRule("string", "18")]
		public string GetUid()
		{
			return this.uid;
		}

		[InvarRule("int32", "9")]
		public int GetVip()
		{
			return this.vip;
		}

		[InvarRule("int32", "10")]
		public int GetWinPercent()
		{
			return this.winPercent;
		}

		/// <summary>
		/// Reads the fields in wire order: int32 as 4 bytes, bool as 1 byte, and each string as an
		/// int32 byte count followed by that many UTF-8 bytes. If the stream ends inside an int32
		/// or bool, BinaryReader throws EndOfStreamException.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
			this.key = from_.ReadInt32();
			this.face = from_.ReadInt32();
			// The byte count is read first, so the string with "Ann" arrives as the count 3 and
			// then 3 bytes.
			this.name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.rushPoint = from_.ReadInt32();
			this.isOnline = from_.ReadBoolean();
			this.daysBetween = from_.ReadInt32();
			this.lastOnlineTime = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.canSendPower = from_.ReadBoolean();
			this.canChallenge = from_.ReadBoolean();
			this.vip = from_.ReadInt32();
			this.winPercent = from_.ReadInt32();
			this.team = from_.ReadInt32();
			this.rank = from_.ReadInt32();
			this.kartItemIdx = from_.ReadInt32();
			this.kartStar = from_.ReadInt32();
			this.kartLevel = from_.ReadInt32();
			this.status = from_.ReadInt32();
			this.statusUpdateTime = from_.ReadInt32();
			this.uid = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			return this;
		}

		/// <summary>
		/// Resets every field to its declared initial value and returns this, so a pooled instance
		/// can be read into again without leftovers.
		/// </summary>
		public FriendInfo Reuse()
		{
			this.key = -1;
			this.face = -1;
			this.name = string.Empty;
			this.rushPoint = -1;
			this.isOnline = false;
			this.daysBetween = -1;
			this.lastOnlineTime = string.Empty;
			this.canSendPower = false;
			this.canChallenge = false;
			this.vip = -1;
			this.winPercent = -1;
			this.team = -1;
			this.rank = -1;
			this.kartItemIdx = -1;
			this.kartStar = -1;
			this.kartLevel = -1;
			this.status = -1;
			this.statusUpdateTime = -1;
			this.uid = string.Empty;
			return this;
		}

		/// <summary>
		/// Setters store the value unchecked and return this, so calls can be chained.
		/// </summary>
		[InvarRule("bool", "8")]
		public FriendInfo SetCanChallenge(bool value)
		{
			this.canChallenge = value;
			return this;
		}

		[InvarRule("bool", "7")]
		public FriendInfo SetCanSendPower(bool value)
		{
			this.canSendPower = value;
			return this;
		}

		[InvarRule("int32", "5")]
		public FriendInfo SetDaysBetween(int value)
		{
			this.daysBetween = value;
			return this;
		}

		[InvarRule("int32", "1")]
		public FriendInfo SetFace(int value)
		{
			this.face = value;
			return this;
		}

		[InvarRule("bool", "4")]
		public FriendInfo SetIsOnline(bool value)
		{
			this.isOnline = value;
			return this;
		}

		[InvarRule("int32", "13")]
		public FriendInfo SetKartItemIdx(int value)
		{
			this.kartItemIdx = value;
			return this;
		}

		[InvarRule("int32", "15")]
		public FriendInfo SetKartLevel(int value)
		{
			this.kartLevel = value;
			return this;
		}

		[InvarRule("int32", "14")]
		public FriendInfo SetKartStar(int value)
		{
			this.kartStar = value;
			return this;
		}

		[InvarRule("int32", "0")]
		public FriendInfo SetKey(int value)
		{
			this.key = value;
			return this;
		}

		[InvarRule("string", "6")]
		public FriendInfo SetLastOnlineTime(string value)
		{
			this.lastOnlineTime = value;
			return this;
		}

		[InvarRule("string", "2")]
		public FriendInfo SetName(string value)
		{
			this.name = value;
			return this;
		}

		[InvarRule("int32", "12")]
		public FriendInfo SetRank(int value)
		{
			this.rank = value;
			return this;
		}

		[InvarRule("int32", "3")]
		public FriendInfo SetRushPoint(int value)
		{
			this.rushPoint = value;
			return this;
		}

		[InvarRule("int32", "16")]
		public FriendInfo SetStatus(int value)
		{
			this.status = value;
			return this;
		}

		[InvarRule("int32", "17")]
		public FriendInfo SetStatusUpdateTime(int value)
		{
			this.statusUpdateTime = value;
			return this;
		}

		[InvarRule("int32", "11")]
		public FriendInfo SetTeam(int value)
		{
			this.team = value;
			return this;
		}

		[InvarRule("string", "18")]
		public FriendInfo SetUid(string value)
		{
			this.uid = value;
			return this;
		}

		[InvarRule("int32", "9")]
		public FriendInfo SetVip(int value)
		{
			this.vip = value;
			return this;
		}

		[InvarRule("int32", "10")]
		public FriendInfo SetWinPercent(int value)
		{
			this.winPercent = value;
			return this;
		}

		/// <summary>
		/// Produces one line such as `{ Protocol.FriendInfo, key:5, name:"Ann", isOnline:True, ...
		/// }`. String values are quoted but not escaped, and bools print as True or False.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", key:");
			stringBuilder.Append(this.key.ToString());
			stringBuilder.Append(", face:");
			stringBuilder.Append(this.face.ToString());
			stringBuilder.Append(", name:");
			stringBuilder.Append("\"" + this.name + "\"");
			stringBuilder.Append(", rushPoint:");
			stringBuilder.Append(this.rushPoint.ToString());
			stringBuilder.Append(", isOnline:");
			stringBuilder.Append(this.isOnline.ToString());
			stringBuilder.Append(", daysBetween:");
			stringBuilder.Append(this.daysBetween.ToString());
			stringBuilder.Append(", lastOnlineTime:");
			stringBuilder.Append("\"" + this.lastOnlineTime + "\"");
			stringBuilder.Append(", canSendPower:");
			stringBuilder.Append(this.canSendPower.ToString());
			stringBuilder.Append(", canChallenge:");
			stringBuilder.Append(this.canChallenge.ToString());
			stringBuilder.Append(", vip:");
			stringBuilder.Append(this.vip.ToString());
			stringBuilder.Append(", winPercent:");
			stringBuilder.Append(this.winPercent.ToString());
			stringBuilder.Append(", team:");
			stringBuilder.Append(this.team.ToString());
			stringBuilder.Append(", rank:");
			stringBuilder.Append(this.rank.ToString());
			stringBuilder.Append(", kartItemIdx:");
			stringBuilder.Append(this.kartItemIdx.ToString());
			stringBuilder.Append(", kartStar:");
			stringBuilder.Append(this.kartStar.ToString());
			stringBuilder.Append(", kartLevel:");
			stringBuilder.Append(this.kartLevel.ToString());
			stringBuilder.Append(", status:");
			stringBuilder.Append(this.status.ToString());
			stringBuilder.Append(", statusUpdateTime:");
			stringBuilder.Append(this.statusUpdateTime.ToString());
			stringBuilder.Append(", uid:");
			stringBuilder.Append("\"" + this.uid + "\"");
			stringBuilder.Append(" }");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Builds a single element named by the argument, with one attribute per field in wire
		/// order. Values are inserted unescaped.
		/// </summary>
		public string ToStringXml(string name)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			System.Text.StringBuilder stringBuilder2 = new System.Text.StringBuilder();
			System.Text.StringBuilder stringBuilder3 = new System.Text.StringBuilder();
			stringBuilder2.Append(" key=\"");
			stringBuilder2.Append(this.key.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" face=\"");
			stringBuilder2.Append(this.face.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" name=\"");
			stringBuilder2.Append(this.name);
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" rushPoint=\"");
			stringBuilder2.Append(this.rushPoint.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" isOnline=\"");
			stringBuilder2.Append(this.isOnline.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" daysBetween=\"");
			stringBuilder2.Append(this.daysBetween.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" lastOnlineTime=\"");
			stringBuilder2.Append(this.lastOnlineTime);
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" canSendPower=\"");
			stringBuilder2.Append(this.canSendPower.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" canChallenge=\"");
			stringBuilder2.Append(this.canChallenge.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" vip=\"");
			stringBuilder2.Append(this.vip.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" winPercent=\"");
			stringBuilder2.Append(this.winPercent.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" team=\"");
			stringBuilder2.Append(this.team.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" rank=\"");
			stringBuilder2.Append(this.rank.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" kartItemIdx=\"");
			stringBuilder2.Append(this.kartItemIdx.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" kartStar=\"");
			stringBuilder2.Append(this.kartStar.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" kartLevel=\"");
			stringBuilder2.Append(this.kartLevel.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" status=\"");
			stringBuilder2.Append(this.status.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" statusUpdateTime=\"");
			stringBuilder2.Append(this.statusUpdateTime.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" uid=\"");
			stringBuilder2.Append(this.uid);
			stringBuilder2.Append("\"");
			stringBuilder.Append("<");
			stringBuilder.Append(name);
			stringBuilder.Append(stringBuilder2);
			// Nothing adds child content in this method, so the element is written self-closing,
			// as `<name key="..." .../>`.
			if (stringBuilder3.Length == 0)
			{
				stringBuilder.Append("/>");
			}
			else
			{
				stringBuilder.Append(">");
				stringBuilder.Append(stringBuilder3);
				stringBuilder.Append("</");
				stringBuilder.Append(name);
				stringBuilder.Append(">");
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Mirrors Read field for field; any change to the order here must be made in all four Read
		/// and Write methods.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(this.key);
			dest.Write(this.face);
			// Encoding.GetBytes throws on a null string, so name, lastOnlineTime and uid must be
			// non-null before writing; Reuse and the defaults keep them empty instead.
			byte[] array = System.Text.Encoding.UTF8.GetBytes(this.name);
			// The length written is the UTF-8 byte count, not the character count, which is the
			// count Read passes to ReadBytes.
			dest.Write(array.Length);
			dest.Write(array);
			dest.Write(this.rushPoint);
			dest.Write(this.isOnline);
			dest.Write(this.daysBetween);
			byte[] array2 = System.Text.Encoding.UTF8.GetBytes(this.lastOnlineTime);
			dest.Write(array2.Length);
			dest.Write(array2);
			dest.Write(this.canSendPower);
			dest.Write(this.canChallenge);
			dest.Write(this.vip);
			dest.Write(this.winPercent);
			dest.Write(this.team);
			dest.Write(this.rank);
			dest.Write(this.kartItemIdx);
			dest.Write(this.kartStar);
			dest.Write(this.kartLevel);
			dest.Write(this.status);
			dest.Write(this.statusUpdateTime);
			byte[] array3 = System.Text.Encoding.UTF8.GetBytes(this.uid);
			dest.Write(array3.Length);
			dest.Write(array3);
			return this;
		}

		/// <summary>
		/// Same layout as the BinaryReader version. After parsing, it hands the filled packet to
		/// WriteLogToFile as a received message.
		/// </summary>
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			this.key = from_.ReadInt32();
			this.face = from_.ReadInt32();
			int count = from_.ReadInt32();
			this.name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(count));
			this.rushPoint = from_.ReadInt32();
			this.isOnline = from_.ReadBoolean();
			this.daysBetween = from_.ReadInt32();
			this.lastOnlineTime = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.canSendPower = from_.ReadBoolean();
			this.canChallenge = from_.ReadBoolean();
			this.vip = from_.ReadInt32();
			this.winPercent = from_.ReadInt32();
			this.team = from_.ReadInt32();
			this.rank = from_.ReadInt32();
			this.kartItemIdx = from_.ReadInt32();
			this.kartStar = from_.ReadInt32();
			this.kartLevel = from_.ReadInt32();
			this.status = from_.ReadInt32();
			this.statusUpdateTime = from_.ReadInt32();
			this.uid = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}

		/// <summary>
		/// Same layout as the BinaryWriter version. After writing, it logs the packet as sent.
		/// </summary>
		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(this.key);
			dest.Write(this.face);
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(this.name);
			dest.Write(bytes.Length);
			dest.Write(bytes);
			dest.Write(this.rushPoint);
			dest.Write(this.isOnline);
			dest.Write(this.daysBetween);
			byte[] bytes2 = System.Text.Encoding.UTF8.GetBytes(this.lastOnlineTime);
			dest.Write(bytes2.Length);
			dest.Write(bytes2);
			dest.Write(this.canSendPower);
			dest.Write(this.canChallenge);
			dest.Write(this.vip);
			dest.Write(this.winPercent);
			dest.Write(this.team);
			dest.Write(this.rank);
			dest.Write(this.kartItemIdx);
			dest.Write(this.kartStar);
			dest.Write(this.kartLevel);
			dest.Write(this.status);
			dest.Write(this.statusUpdateTime);
			byte[] bytes3 = System.Text.Encoding.UTF8.GetBytes(this.uid);
			dest.Write(bytes3.Length);
			dest.Write(bytes3);
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
	}
}
