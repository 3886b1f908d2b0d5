/*
 * Carries one user's profile summary, made up of identity, online state, ranking numbers and kart
 * details, as fifteen flat fields. It moves that summary to and from a BinaryWriter/BinaryReader
 * stream. Read and Write go through the fields in the same order, the one given by each accessor's
 * attribute index from 0 to 14. Adding or moving a field therefore means changing both methods and
 * the indices together. There is no nested packet; Copy, Reuse and the setters work field by field
 * and return the same instance for chaining, and ToString and ToStringXml render every field.
 */
using System.IO;
using System.Text;
using SelriRex;

namespace Protocol {
	public sealed class SearchUserInfo : RushPacket {
		public SearchUserInfo() 
		{
		}
		
		/// <summary>
		/// Plain field-by-field copy; a source that is this instance or null leaves every field
		/// unchanged.
		/// </summary>
		public SearchUserInfo Copy(SearchUserInfo from) 
		{
			if (this != from && from != null) 
			{
				this.friendIdx = from.friendIdx;
				this.icon = from.icon;
				this.name = from.name;
				this.rushPoint = from.rushPoint;
				this.isOnline = from.isOnline;
				this.daysBetween = from.daysBetween;
				this.lastOnlineTime = from.lastOnlineTime;
				this.vip = from.vip;
				this.winPercent = from.winPercent;
				this.team = from.team;
				this.rank = from.rank;
				this.kartItemIdx = from.kartItemIdx;
				this.kartStar = from.kartStar;
				this.kartLevel = from.kartLevel;
				this.status = from.status;
			}
			return this;
		}

		/// <summary>
		/// Attribute indices follow the wire order, so daysBetween at 5 sits after isOnline at 4
		/// and before lastOnlineTime at 6.
		/// </summary>
		[Invar.InvarRule("int32", "5")]
		public int GetDaysBetween() 
		{
			return this.daysBetween;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetFriendIdx() 
		{
			return this.friendIdx;
		}

		[Invar.InvarRule("int32", "1")]
		public int GetIcon() 
		{
			return this.icon;
		}

		/// <summary>
		/// isOnline is the only bool field and the only one that takes a single byte on the wire.
		/// </summary>
		[Invar.InvarRule("bool", "4")]
		public bool GetIsOnline() 
		{
			return this.isOnline;
		}

		/// <summary>
		/// Indices 11 to 13 fix the kart fields' order: kartItemIdx, then kartStar, then kartLevel.
		/// </summary>
		[Invar.InvarRule("int32", "11")]
		public int GetKartItemIdx() 
		{
			return this.kartItemIdx;
		}

		[Invar.InvarRule("int32", "13")]
		public int GetKartLevel() 
		{
			return this.kartLevel;
		}

		[Invar.InvarRule("int32", "12")]
		public int GetKartStar() 
		{
			return this.kartStar;
		}

		[Invar.InvarRule("string", "6")]
		public string GetLastOnlineTime() 
		{
			return this.lastOnlineTime;
		}

		[Invar.InvarRule("string", "2")]
		public string GetName() 
		{
			return this.name;
		}

		[Invar.InvarRule("int32", "10")]
		public int GetRank() 
		{
			return this.rank;
		}

		[Invar.InvarRule("int32", "3")]
		public int GetRushPoint() 
		{
			return this.rushPoint;
		}

		/// <summary>
		/// status has the highest index, 14, and is the last value Read consumes.
		/// </summary>
		[Invar.InvarRule("int32", "14")]
		public int GetStatus() 
		{
			return this.status;
		}

		[Invar.InvarRule("int32", "9")]
		public int GetTeam() 
		{
			return this.team;
		}

		[Invar.InvarRule("int32", "7")]
		public int GetVip() 
		{
			return this.vip;
		}

		[Invar.InvarRule("int32", "8")]
		public int GetWinPercent() 
		{
			return this.winPercent;
		}

		public override RushPacket Read(BinaryReader from_) 
		{
			// Twelve ints of 4 bytes, two 4-byte string lengths and one bool byte make 48 + 8 + 1
			// = 57 bytes for a record whose two strings are empty; string bytes are added on top.
			this.friendIdx = from_.ReadInt32();
			this.icon = from_.ReadInt32();
			// name is a 4-byte length plus that many UTF-8 bytes; a length of 0 gives an empty
			// string.
			this.name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.rushPoint = from_.ReadInt32();
			// ReadBoolean consumes a single byte, matching Write(bool); any non-zero byte reads as
			// true.
			this.isOnline = from_.ReadBoolean();
			this.daysBetween = from_.ReadInt32();
			// lastOnlineTime is carried as text rather than a number, in the same length-prefixed
			// UTF-8 form as name.
			this.lastOnlineTime = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.vip = from_.ReadInt32();
			this.winPercent = from_.ReadInt32();
			this.team = from_.ReadInt32();
			this.rank = from_.ReadInt32();
			this.kartItemIdx = from_.ReadInt32();
			this.kartStar = from_.ReadInt32();
			this.kartLevel = from_.ReadInt32();
			this.status = from_.ReadInt32();
			return this;
		}

		/// <summary>
		/// Restores the same values as the field initializers: every int to -1, both strings to
		/// empty and isOnline to false.
		/// </summary>
		public SearchUserInfo Reuse() 
		{
			this.friendIdx = -1;
			this.icon = -1;
			this.name = string.Empty;
			this.rushPoint = -1;
			this.isOnline = false;
			this.daysBetween = -1;
			this.lastOnlineTime = string.Empty;
			this.vip = -1;
			this.winPercent = -1;
			this.team = -1;
			this.rank = -1;
			this.kartItemIdx = -1;
			this.kartStar = -1;
			this.kartLevel = -1;
			this.status = -1;
			return this;
		}

		[Invar.InvarRule("int32", "5")]
		public SearchUserInfo SetDaysBetween(int value) 
		{
			this.daysBetween = value;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public SearchUserInfo SetFriendIdx(int value) 
		{
			this.friendIdx = value;
			return this;
		}

		[Invar.InvarRule("int32", "1")]
		public SearchUserInfo SetIcon(int value) 
		{
			this.icon = value;
			return this;
		}

		[Invar.InvarRule("bool", "4")]
		public SearchUserInfo SetIsOnline(bool value) 
		{
			this.isOnline = value;
			return this;
		}

		[Invar.InvarRule("int32", "11")]
		public SearchUserInfo SetKartItemIdx(int value) 
		{
			this.kartItemIdx = value;
			return this;
		}

		[Invar.InvarRule("int32", "13")]
		public SearchUserInfo SetKartLevel(int value) 
		{
			this.kartLevel = value;
			return this;
		}

		[Invar.InvarRule("int32", "12")]
		public SearchUserInfo SetKartStar(int value) 
		{
			this.kartStar = value;
			return this;
		}

		/// <summary>
		/// A null lastOnlineTime is accepted here, but Write then throws in Encoding.UTF8.GetBytes,
		/// so use an empty string for no value.
		/// </summary>
		[Invar.InvarRule("string", "6")]
		public SearchUserInfo SetLastOnlineTime(string value) 
		{
			this.lastOnlineTime = value;
			return this;
		}

		/// <summary>
		/// A null name is accepted here, but Write then throws in Encoding.UTF8.GetBytes, so use an
		/// empty string for no name.
		/// </summary>
		[Invar.InvarRule("string", "2")]
		public SearchUserInfo SetName(string value) 
		{
			this.name = value;
			return this;
		}

		[Invar.InvarRule("int32", "10")]
		public SearchUserInfo SetRank(int value) 
		{
			this.rank = value;
			return this;
		}

		[Invar.InvarRule("int32", "3")]
		public SearchUserInfo SetRushPoint(int value) 
		{
			this.rushPoint = value;
			return this;
		}

		[Invar.InvarRule("int32", "14")]
		public SearchUserInfo SetStatus(int value) 
		{
			this.status = value;
			return this;
		}

		[Invar.InvarRule("int32", "9")]
		public SearchUserInfo SetTeam(int value) 
		{
			this.team = value;
			return this;
		}

		[Invar.InvarRule("int32", "7")]
		public SearchUserInfo SetVip(int value) 
		{
			this.vip = value;
			return this;
		}

		[Invar.InvarRule("int32", "8")]
		public SearchUserInfo SetWinPercent(int value) 
		{
			this.winPercent = value;
			return this;
		}

		public override string ToString()  
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			// GetType is not virtual, so base.GetType() still returns the runtime type,
			// Protocol.SearchUserInfo.
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", friendIdx:");
			stringBuilder.Append(this.friendIdx.ToString());
			stringBuilder.Append(", icon:");
			stringBuilder.Append(this.icon.ToString());
			stringBuilder.Append(", name:");
			// Strings are wrapped in double quotes, while the ints and the bool use their plain
			// ToString.
			stringBuilder.Append("\"" + this.name + "\"");
			stringBuilder.Append(", rushPoint:");
			stringBuilder.Append(this.rushPoint.ToString());
			stringBuilder.Append(", isOnline:");
			stringBuilder.Append(this.isOnline.ToString());
			stringBuilder.Append(", daysBetween:");
			stringBuilder.Append(this.daysBetween.ToString());
			stringBuilder.Append(", lastOnlineTime:");
			stringBuilder.Append("\"" + this.lastOnlineTime + "\"");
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
			stringBuilder.Append(" }");
			return stringBuilder.ToString();
		}
		
		/// <summary>
		/// Renders every field as an attribute of one element named by the caller, for example
		/// &lt;v1 friendIdx="7" icon="-1" ... status="-1"/&gt;, with text values inserted
		/// unchanged.
		/// </summary>
		public string ToStringXml(string name) 
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			StringBuilder stringBuilder3 = new StringBuilder();
			stringBuilder2.Append(" friendIdx=\"");
			stringBuilder2.Append(this.friendIdx.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" icon=\"");
			stringBuilder2.Append(this.icon.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" name=\"");
			stringBuilder2.Append(this.name);
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" rushPoint=\"");
			stringBuilder2.Append(this.rushPoint.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" isOnline=\"");
			// bool.ToString gives True or False with a capital first letter, not the lowercase
			// form.
			stringBuilder2.Append(this.isOnline.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" daysBetween=\"");
			stringBuilder2.Append(this.daysBetween.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" lastOnlineTime=\"");
			stringBuilder2.Append(this.lastOnlineTime);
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
			stringBuilder.Append("<");
			stringBuilder.Append(name);
			stringBuilder.Append(stringBuilder2);
			// stringBuilder3 never receives content in this class, so the element always closes
			// itself.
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
		/// Writes the fields in the same order Read consumes them, so the output is the 57-byte
		/// base plus the UTF-8 bytes of both strings.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest) 
		{
			dest.Write(this.friendIdx);
			dest.Write(this.icon);
			// Each string is sent as its byte count followed by the bytes, so multi-byte UTF-8
			// text is counted in bytes, not characters.
			byte[] bytes = Encoding.UTF8.GetBytes(this.name);
			dest.Write(bytes.Length);
			dest.Write(bytes);
			dest.Write(this.rushPoint);
			// BinaryWriter writes the bool as one byte, which ReadBoolean reads back.
			dest.Write(this.isOnline);
			dest.Write(this.daysBetween);
			byte[] bytes2 = Encoding.UTF8.GetBytes(this.lastOnlineTime);
			dest.Write(bytes2.Length);
			dest.Write(bytes2);
			dest.Write(this.vip);
			dest.Write(this.winPercent);
			dest.Write(this.team);
			dest.Write(this.rank);
			dest.Write(this.kartItemIdx);
			dest.Write(this.kartStar);
			dest.Write(this.kartLevel);
			dest.Write(this.status);
			return this;
		}
		
		/// <summary>
		/// Starts at false, the language default, while every int field starts at -1 and both
		/// strings start empty.
		/// </summary>
		private bool isOnline;
		
		private int friendIdx = -1;
		
		private int icon = -1;
		
		private string name = string.Empty;
		
		private int rushPoint = -1;
		
		private int daysBetween = -1;
		
		private string lastOnlineTime = string.Empty;
		
		private int vip = -1;
		
		private int winPercent = -1;
		
		private int team = -1;
		
		private int rank = -1;
		
		private int kartItemIdx = -1;
		
		private int kartStar = -1;
		
		private int kartLevel = -1;
		
		private int status = -1;
	}
}
