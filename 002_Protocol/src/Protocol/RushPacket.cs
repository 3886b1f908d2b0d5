/*
 * Defines serializable friend-request packets. FriendAgreeReq and FriendAskReq each carry a user
 * index, a session key, a friend index and an optional nested reply, while FriendAgreeRep,
 * FriendAskRep and FriendDeleteRep carry only Int32 result fields. Every class writes and reads
 * its fields in one fixed order; a string goes out as an Int32 byte count followed by its UTF-8
 * bytes, and a nested reply is preceded by an sbyte flag of 1 or 0. Each class has Read and Write
 * overloads for System.IO binary streams and for SelriRex data streams, and only the SelriRex
 * overloads report the packet to WriteLogToFile.Instance. Reuse resets an instance to its defaults
 * for refilling, Copy duplicates another instance, and ToString and ToStringXml render text for
 * logging.
 */
using System.IO;
using System.Text;

using Invar;

namespace Protocol
{
/// <summary>
/// ----------------[FriendAgreeReq]----------------
/// 同意添加好友
/// +userIdx:int
/// +sessionKey:string
/// +friendIdx:int
/// +rep:FriendAgreeRep
/// ------------------------------------------------
/// </summary>
public sealed class FriendAgreeReq : RushPacket 
{
	/// <summary>
	/// Declared first but serialized last, after friendIdx and its presence flag. A null value
	/// means no reply is written and ToString prints null.
	/// </summary>
	private FriendAgreeRep rep;
	/// <summary>
	/// The constructor leaves these defaults of -1 and string.Empty in place, and Reuse restores
	/// them.
	/// </summary>
	private int userIdx = -1;
	private string sessionKey = string.Empty;
	private int friendIdx = -1;
	
	public FriendAgreeReq() {}
	
	/// <summary>
	/// Clears the scalar fields. An existing rep is reset in place rather than dropped, so a reused
	/// request still writes a presence flag of 1 followed by a reply of three -1 values.
	/// </summary>
	public FriendAgreeReq Reuse()
	{
		userIdx = -1; 
		sessionKey = string.Empty; 
		friendIdx = -1; 
		if(rep != null) { rep.Reuse(); }
		return this;
	}
	
	/// <summary>
	/// Copying from itself or from null changes nothing. The source reply is copied field by field
	/// into this instance's own rep, which is created only when absent; a null source reply sets
	/// rep to null.
	/// </summary>
	public FriendAgreeReq Copy(FriendAgreeReq from)
	{
		if(this == from || from == null) { return this; }
		userIdx = from.userIdx; 
		sessionKey = from.sessionKey; 
		friendIdx = from.friendIdx; 
		if(from.rep != null)
		{
			if(rep == null) { rep = new FriendAgreeRep(); }
			rep.Copy(from.rep);
		}
		else { rep = null; }
		return this;
	}
	
	/// <summary>
	/// The first argument names the wire type and the second gives the field's position in the Read
	/// and Write order. A field's getter and setter carry the same pair.
	/// </summary>
	[InvarRule("int32", "0")]
	public int GetUserIdx() { return userIdx; }
	
	[InvarRule("string", "1")]
	public string GetSessionKey() { return sessionKey; }
	
	[InvarRule("int32", "2")]
	public int GetFriendIdx() { return friendIdx; }
	
	[InvarRule("Protocol.FriendAgreeRep", "3")]
	public FriendAgreeRep GetRep() { return rep; }
	
	/// <summary>
	/// Setters return this so that calls can be chained, for example new
	/// FriendAgreeReq().SetUserIdx(5).SetFriendIdx(9).
	/// </summary>
	[InvarRule("int32", "0")]
	public FriendAgreeReq SetUserIdx(int value) { userIdx = value; return this; }
	
	/// <summary>
	/// A null value is stored as given; Write then throws, because Encoding.UTF8.GetBytes raises
	/// ArgumentNullException for a null string.
	/// </summary>
	[InvarRule("string", "1")]
	public FriendAgreeReq SetSessionKey(string value) { sessionKey = value; return this; }
	
	[InvarRule("int32", "2")]
	public FriendAgreeReq SetFriendIdx(int value) { friendIdx = value; return this; }
	
	/// <summary>
	/// Passing null here makes Write emit a presence flag of 0 and no reply.
	/// </summary>
	[InvarRule("Protocol.FriendAgreeRep", "3")]
	public FriendAgreeReq SetRep(FriendAgreeRep value) { rep = value; return this; }
	
    public override RushPacket Read(BinaryReader from_)
	{
		userIdx = from_.ReadInt32(); 
		// The Int32 byte count is read first, and exactly that many bytes are then decoded as
		// UTF-8; a count of 0 yields an empty string.
		sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		friendIdx = from_.ReadInt32(); 
		// Only a flag of exactly 1 reads a nested reply, reusing the existing rep object when
		// there is one. Any other flag leaves rep as it was, so a reply from an earlier read or
		// Copy remains.
		if(from_.ReadSByte() == 1)
		{
			if(rep == null) { rep = new FriendAgreeRep(); }
			rep.Read(from_);
		}
		return this;
	}
	
    public override RushPacket Read(SelriRex.DataStreamReader from_)
	{
		userIdx = from_.ReadInt32(); 
		sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		friendIdx = from_.ReadInt32(); 
		if(from_.ReadSByte() == 1)
		{
			if(rep == null) { rep = new FriendAgreeRep(); }
			rep.Read(from_);
		}
		// Logs only after every field is filled, including the nested reply. The nested
		// FriendAgreeRep.Read logs its own receipt before this call.
		WriteLogToFile.Instance.ReceiveMessage (this);
		return this;
	}
	
    /// <summary>
    /// With a BinaryWriter, which writes each Int32 as four bytes, userIdx 5, sessionKey "abc",
    /// friendIdx 9 and no reply take 4 + 4 + 3 + 4 + 1 = 16 bytes. A reply adds 12 bytes for its
    /// three Int32 fields, for 28 bytes in all.
    /// </summary>
    public override RushPacket Write(BinaryWriter dest)
	{
		dest.Write(userIdx);
		{
			byte[] _S = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			// The count sent is in bytes, not characters, so multi-byte UTF-8 characters still
			// decode to the right length in Read.
			dest.Write(_S.Length);
			dest.Write(_S);
		}
		dest.Write(friendIdx);
		if(rep != null)
		{
			// The flag goes before the reply so that Read can tell whether a reply follows.
			dest.Write((sbyte)1);
			rep.Write(dest);
		}
		else
		{
			dest.Write((sbyte)0);
		}
		
		return this;
	}
	
    public override RushPacket Write(SelriRex.DataStreamWriter dest)
	{
		dest.Write(userIdx);
		{
			byte[] _S = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(_S.Length);
			dest.Write(_S);
		}
		dest.Write(friendIdx);
		if(rep != null)
		{
			dest.Write((sbyte)1);
			rep.Write(dest);
		}
		else
		{
			dest.Write((sbyte)0);
		}
		
		// The nested rep.Write has already logged the reply, so the reply's log entry comes before
		// this one.
		WriteLogToFile.Instance.SendMessage (this);
		return this;
	}
	
	/// <summary>
	/// Produces a single line such as { Protocol.FriendAgreeReq, userIdx:5, sessionKey:"abc",
	/// friendIdx:9, rep:null }. A present reply is shown in its XML form rather than through its
	/// ToString.
	/// </summary>
	public override string ToString()
	{
		StringBuilder _builder_ = new StringBuilder();
		_builder_.Append("{ ");
		_builder_.Append(GetType().ToString());
		_builder_.Append(", userIdx:" );
		_builder_.Append(userIdx.ToString());
		_builder_.Append(", sessionKey:" );
		_builder_.Append("\"" + sessionKey + "\"");
		_builder_.Append(", friendIdx:" );
		_builder_.Append(friendIdx.ToString());
		_builder_.Append(", rep:" );
		if(rep != null)
		{
			_builder_.Append(rep.ToStringXml("rep"));
		}
		else
		{
			_builder_.Append("null");
		}
		_builder_.Append(" }");
		return _builder_.ToString();
	}
	
	/// <summary>
	/// Scalar fields become attributes and the reply becomes a child element. Called with "req" and
	/// no reply, it gives &lt;req userIdx="5" sessionKey="abc" friendIdx="9"/&gt;; with a reply,
	/// the &lt;rep .../&gt; element sits between opening and closing req tags.
	/// </summary>
	public string ToStringXml(string name)
	{
		StringBuilder _builder_ = new StringBuilder();
		StringBuilder _attr_ = new StringBuilder();
		StringBuilder _elem_ = new StringBuilder();
		_attr_.Append(" userIdx=\"");
		_attr_.Append(userIdx.ToString());
		_attr_.Append("\"");
		_attr_.Append(" sessionKey=\"");
		// sessionKey is inserted exactly as stored, without escaping quotes or angle brackets.
		_attr_.Append(sessionKey);
		_attr_.Append("\"");
		_attr_.Append(" friendIdx=\"");
		_attr_.Append(friendIdx.ToString());
		_attr_.Append("\"");
		if(rep != null)
		{
			_elem_.Append(rep.ToStringXml("rep"));
		}
		_builder_.Append("<");
		_builder_.Append(name);
		_builder_.Append(_attr_);
		// Empty element text means there is no reply, which selects the self-closing form.
		if(_elem_.Length == 0)
		{
			_builder_.Append("/>");
		}
		else
		{
			_builder_.Append(">");
			_builder_.Append(_elem_);
			_builder_.Append("</");
			_builder_.Append(name);
			_builder_.Append(">");
		}
		return _builder_.ToString();
	}
}


/// <summary>
/// ----------------[FriendAgreeRep]----------------
/// 同意添加好友
/// +code:int
/// +status:int
/// +statusUpdateTime:int
/// ------------------------------------------------
/// </summary>
public sealed class FriendAgreeRep : RushPacket 
{
	/// <summary>
	/// All three result fields stay at -1 until a setter, Read or Copy assigns them.
	/// </summary>
	private int code = -1;
	private int status = -1;
	private int statusUpdateTime = -1;
	
	public FriendAgreeRep() {}
	
	/// <summary>
	/// Restores all three fields to -1. A parent request calls this from its own Reuse.
	/// </summary>
	public FriendAgreeRep Reuse()
	{
		code = -1; 
		status = -1; 
		statusUpdateTime = -1; 
		return this;
	}
	
	public FriendAgreeRep Copy(FriendAgreeRep from)
	{
		// Copying from itself or from null returns this unchanged.
		if(this == from || from == null) { return this; }
		code = from.code; 
		status = from.status; 
		statusUpdateTime = from.statusUpdateTime; 
		return this;
	}
	
	[InvarRule("int32", "0")]
	public int GetCode() { return code; }
	
	[InvarRule("int32", "1")]
	public int GetStatus() { return status; }
	
	[InvarRule("int32", "2")]
	public int GetStatusUpdateTime() { return statusUpdateTime; }
	
	[InvarRule("int32", "0")]
	public FriendAgreeRep SetCode(int value) { code = value; return this; }
	
	[InvarRule("int32", "1")]
	public FriendAgreeRep SetStatus(int value) { status = value; return this; }
	
	[InvarRule("int32", "2")]
	public FriendAgreeRep SetStatusUpdateTime(int value) { statusUpdateTime = value; return this; }
	
    /// <summary>
    /// Consumes exactly three Int32 values, 12 bytes from a BinaryReader, in the order code,
    /// status, statusUpdateTime.
    /// </summary>
    public override RushPacket Read(BinaryReader from_)
	{
		code = from_.ReadInt32(); 
		status = from_.ReadInt32(); 
		statusUpdateTime = from_.ReadInt32(); 
		return this;
	}
	
    public override RushPacket Read(SelriRex.DataStreamReader from_)
	{
		code = from_.ReadInt32(); 
		status = from_.ReadInt32(); 
		statusUpdateTime = from_.ReadInt32(); 
		// This entry is logged before the enclosing FriendAgreeReq logs its own receipt.
		WriteLogToFile.Instance.ReceiveMessage (this);
		return this;
	}
	
    /// <summary>
    /// The field order here must match both Read overloads, because the stream carries no field
    /// names.
    /// </summary>
    public override RushPacket Write(BinaryWriter dest)
	{
		dest.Write(code);
		dest.Write(status);
		dest.Write(statusUpdateTime);
		
		return this;
	}
	
    public override RushPacket Write(SelriRex.DataStreamWriter dest)
	{
		dest.Write(code);
		dest.Write(status);
		dest.Write(statusUpdateTime);
		
		WriteLogToFile.Instance.SendMessage (this);
		return this;
	}
	
	public override string ToString()
	{
		StringBuilder _builder_ = new StringBuilder();
		_builder_.Append("{ ");
		_builder_.Append(GetType().ToString());
		_builder_.Append(", code:" );
		_builder_.Append(code.ToString());
		_builder_.Append(", status:" );
		_builder_.Append(status.ToString());
		_builder_.Append(", statusUpdateTime:" );
		_builder_.Append(statusUpdateTime.ToString());
		_builder_.Append(" }");
		return _builder_.ToString();
	}
	
	/// <summary>
	/// _elem_ is never appended to in this class, so the output is always self-closing, for example
	/// &lt;rep code="0" status="1" statusUpdateTime="2"/&gt;.
	/// </summary>
	public string ToStringXml(string name)
	{
		StringBuilder _builder_ = new StringBuilder();
		StringBuilder _attr_ = new StringBuilder();
		StringBuilder _elem_ = new StringBuilder();
		_attr_.Append(" code=\"");
		_attr_.Append(code.ToString());
		_attr_.Append("\"");
		_attr_.Append(" status=\"");
		_attr_.Append(status.ToString());
		_attr_.Append("\"");
		_attr_.Append(" statusUpdateTime=\"");
		_attr_.Append(statusUpdateTime.ToString());
		_attr_.Append("\"");
		_builder_.Append("<");
		_builder_.Append(name);
		_builder_.Append(_attr_);
		if(_elem_.Length == 0)
		{
			_builder_.Append("/>");
		}
		else
		{
			_builder_.Append(">");
			_builder_.Append(_elem_);
			_builder_.Append("</");
			_builder_.Append(name);
			_builder_.Append(">");
		}
		return _builder_.ToString();
	}
}


/// <summary>
/// ----------------[FriendAskReq]----------------
/// 发送好友请求。
/// +userIdx:int
/// +sessionKey:string
/// +friendIdx:int
/// +rep:FriendAskRep
/// ------------------------------------------------
/// </summary>
public sealed class FriendAskReq : RushPacket 
{
	/// <summary>
	/// Same layout and rules as in FriendAgreeReq: declared first, serialized last behind an sbyte
	/// presence flag, and null when no reply is sent.
	/// </summary>
	private FriendAskRep rep;
	private int userIdx = -1;
	private string sessionKey = string.Empty;
	private int friendIdx = -1;
	
	public FriendAskReq() {}
	
	/// <summary>
	/// Resets in place any reply object that is present, so after Reuse a presence flag of 1 is
	/// still written.
	/// </summary>
	public FriendAskReq Reuse()
	{
		userIdx = -1; 
		sessionKey = string.Empty; 
		friendIdx = -1; 
		if(rep != null) { rep.Reuse(); }
		return this;
	}
	
	/// <summary>
	/// A null or self source is ignored. Otherwise the reply is copied into this instance's own
	/// FriendAskRep object, which is created on demand, or rep is set to null when the source has
	/// none.
	/// </summary>
	public FriendAskReq Copy(FriendAskReq from)
	{
		if(this == from || from == null) { return this; }
		userIdx = from.userIdx; 
		sessionKey = from.sessionKey; 
		friendIdx = from.friendIdx; 
		if(from.rep != null)
		{
			if(rep == null) { rep = new FriendAskRep(); }
			rep.Copy(from.rep);
		}
		else { rep = null; }
		return this;
	}
	
	[InvarRule("int32", "0")]
	public int GetUserIdx() { return userIdx; }
	
	[InvarRule("string", "1")]
	public string GetSessionKey() { return sessionKey; }
	
	[InvarRule("int32", "2")]
	public int GetFriendIdx() { return friendIdx; }
	
	[InvarRule("Protocol.FriendAskRep", "3")]
	public FriendAskRep GetRep() { return rep; }
	
	[InvarRule("int32", "0")]
	public FriendAskReq SetUserIdx(int value) { userIdx = value; return this; }
	
	[InvarRule("string", "1")]
	public FriendAskReq SetSessionKey(string value) { sessionKey = value; return this; }
	
	[InvarRule("int32", "2")]
	public FriendAskReq SetFriendIdx(int value) { friendIdx = value; return this; }
	
	[InvarRule("Protocol.FriendAskRep", "3")]
	public FriendAskReq SetRep(FriendAskRep value) { rep = value; return this; }
	
    public override RushPacket Read(BinaryReader from_)
	{
		userIdx = from_.ReadInt32(); 
		// The length prefix is the UTF-8 byte count written by Write, so "abc" arrives as 3
		// followed by three bytes.
		sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		friendIdx = from_.ReadInt32(); 
		// A flag other than 1 leaves any existing reply untouched instead of clearing it.
		if(from_.ReadSByte() == 1)
		{
			if(rep == null) { rep = new FriendAskRep(); }
			rep.Read(from_);
		}
		return this;
	}
	
    public override RushPacket Read(SelriRex.DataStreamReader from_)
	{
		userIdx = from_.ReadInt32(); 
		sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		friendIdx = from_.ReadInt32(); 
		if(from_.ReadSByte() == 1)
		{
			if(rep == null) { rep = new FriendAskRep(); }
			rep.Read(from_);
		}
		// Logs once the whole packet, including any nested reply, has been read; the reply logs
		// first.
		WriteLogToFile.Instance.ReceiveMessage (this);
		return this;
	}
	
    /// <summary>
    /// Same byte order as the SelriRex overload: userIdx, length-prefixed sessionKey, friendIdx,
    /// flag, then the optional reply. For a BinaryWriter that comes to 16 bytes with an empty reply
    /// slot and a three-byte key.
    /// </summary>
    public override RushPacket Write(BinaryWriter dest)
	{
		dest.Write(userIdx);
		{
			byte[] _S = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(_S.Length);
			dest.Write(_S);
		}
		dest.Write(friendIdx);
		if(rep != null)
		{
			dest.Write((sbyte)1);
			rep.Write(dest);
		}
		else
		{
			dest.Write((sbyte)0);
		}
		
		return this;
	}
	
    public override RushPacket Write(SelriRex.DataStreamWriter dest)
	{
		dest.Write(userIdx);
		{
			byte[] _S = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(_S.Length);
			dest.Write(_S);
		}
		dest.Write(friendIdx);
		if(rep != null)
		{
			dest.Write((sbyte)1);
			rep.Write(dest);
		}
		else
		{
			dest.Write((sbyte)0);
		}
		
		WriteLogToFile.Instance.SendMessage (this);
		return this;
	}
	
	/// <summary>
	/// Renders the reply, when present, with ToStringXml("rep") inside this single-line form.
	/// </summary>
	public override string ToString()
	{
		StringBuilder _builder_ = new StringBuilder();
		_builder_.Append("{ ");
		_builder_.Append(GetType().ToString());
		_builder_.Append(", userIdx:" );
		_builder_.Append(userIdx.ToString());
		_builder_.Append(", sessionKey:" );
		_builder_.Append("\"" + sessionKey + "\"");
		_builder_.Append(", friendIdx:" );
		_builder_.Append(friendIdx.ToString());
		_builder_.Append(", rep:" );
		if(rep != null)
		{
			_builder_.Append(rep.ToStringXml("rep"));
		}
		else
		{
			_builder_.Append("null");
		}
		_builder_.Append(" }");
		return _builder_.ToString();
	}
	
	/// <summary>
	/// Yields &lt;name .../&gt; when rep is null, and otherwise wraps the reply element between
	/// opening and closing tags with the given name.
	/// </summary>
	public string ToStringXml(string name)
	{
		StringBuilder _builder_ = new StringBuilder();
		StringBuilder _attr_ = new StringBuilder();
		StringBuilder _elem_ = new StringBuilder();
		_attr_.Append(" userIdx=\"");
		_attr_.Append(userIdx.ToString());
		_attr_.Append("\"");
		_attr_.Append(" sessionKey=\"");
		_attr_.Append(sessionKey);
		_attr_.Append("\"");
		_attr_.Append(" friendIdx=\"");
		_attr_.Append(friendIdx.ToString());
		_attr_.Append("\"");
		if(rep != null)
		{
			_elem_.Append(rep.ToStringXml("rep"));
		}
		_builder_.Append("<");
		_builder_.Append(name);
		_builder_.Append(_attr_);
		if(_elem_.Length == 0)
		{
			_builder_.Append("/>");
		}
		else
		{
			_builder_.Append(">");
			_builder_.Append(_elem_);
			_builder_.Append("</");
			_builder_.Append(name);
			_builder_.Append(">");
		}
		return _builder_.ToString();
	}
}


/// <summary>
/// ----------------[FriendAskRep]----------------
/// 发送好友请求。
/// +code:int
/// +status:int
/// +statusUpdateTime:int
/// ------------------------------------------------
/// </summary>
public sealed class FriendAskRep : RushPacket 
{
	/// <summary>
	/// Defaults of -1 mark fields that have not been set or read.
	/// </summary>
	private int code = -1;
	private int status = -1;
	private int statusUpdateTime = -1;
	
	public FriendAskRep() {}
	
	public FriendAskRep Reuse()
	{
		code = -1; 
		status = -1; 
		statusUpdateTime = -1; 
		return this;
	}
	
	public FriendAskRep Copy(FriendAskRep from)
	{
		if(this == from || from == null) { return this; }
		code = from.code; 
		status = from.status; 
		statusUpdateTime = from.statusUpdateTime; 
		return this;
	}
	
	[InvarRule("int32", "0")]
	public int GetCode() { return code; }
	
	[InvarRule("int32", "1")]
	public int GetStatus() { return status; }
	
	[InvarRule("int32", "2")]
	public int GetStatusUpdateTime() { return statusUpdateTime; }
	
	[InvarRule("int32", "0")]
	public FriendAskRep SetCode(int value) { code = value; return this; }
	
	[InvarRule("int32", "1")]
	public FriendAskRep SetStatus(int value) { status = value; return this; }
	
	[InvarRule("int32", "2")]
	public FriendAskRep SetStatusUpdateTime(int value) { statusUpdateTime = value; return this; }
	
    /// <summary>
    /// Reads 12 bytes from a BinaryReader in the fixed order code, status, statusUpdateTime.
    /// </summary>
    public override RushPacket Read(BinaryReader from_)
	{
		code = from_.ReadInt32(); 
		status = from_.ReadInt32(); 
		statusUpdateTime = from_.ReadInt32(); 
		return this;
	}
	
    public override RushPacket Read(SelriRex.DataStreamReader from_)
	{
		code = from_.ReadInt32(); 
		status = from_.ReadInt32(); 
		statusUpdateTime = from_.ReadInt32(); 
		// When this reply is nested inside FriendAskReq, this entry is logged before the parent's.
		WriteLogToFile.Instance.ReceiveMessage (this);
		return this;
	}
	
    public override RushPacket Write(BinaryWriter dest)
	{
		dest.Write(code);
		dest.Write(status);
		dest.Write(statusUpdateTime);
		
		return this;
	}
	
    public override RushPacket Write(SelriRex.DataStreamWriter dest)
	{
		dest.Write(code);
		dest.Write(status);
		dest.Write(statusUpdateTime);
		
		WriteLogToFile.Instance.SendMessage (this);
		return this;
	}
	
	public override string ToString()
	{
		StringBuilder _builder_ = new StringBuilder();
		_builder_.Append("{ ");
		_builder_.Append(GetType().ToString());
		_builder_.Append(", code:" );
		_builder_.Append(code.ToString());
		_builder_.Append(", status:" );
		_builder_.Append(status.ToString());
		_builder_.Append(", statusUpdateTime:" );
		_builder_.Append(statusUpdateTime.ToString());
		_builder_.Append(" }");
		return _builder_.ToString();
	}
	
	/// <summary>
	/// No child elements exist, so the result is always the self-closing form with three
	/// attributes.
	/// </summary>
	public string ToStringXml(string name)
	{
		StringBuilder _builder_ = new StringBuilder();
		StringBuilder _attr_ = new StringBuilder();
		StringBuilder _elem_ = new StringBuilder();
		_attr_.Append(" code=\"");
		_attr_.Append(code.ToString());
		_attr_.Append("\"");
		_attr_.Append(" status=\"");
		_attr_.Append(status.ToString());
		_attr_.Append("\"");
		_attr_.Append(" statusUpdateTime=\"");
		_attr_.Append(statusUpdateTime.ToString());
		_attr_.Append("\"");
		_builder_.Append("<");
		_builder_.Append(name);
		_builder_.Append(_attr_);
		if(_elem_.Length == 0)
		{
			_builder_.Append("/>");
		}
		else
		{
			_builder_.Append(">");
			_builder_.Append(_elem_);
			_builder_.Append("</");
			_builder_.Append(name);
			_builder_.Append(">");
		}
		return _builder_.ToString();
	}
}


/// <summary>
/// ----------------[FriendDeleteRep]----------------
/// 删除好友。
/// +code:int
/// ------------------------------------------------
/// </summary>
public sealed class FriendDeleteRep : RushPacket 
{
	/// <summary>
	/// The only field; it is -1 until set, read or copied.
	/// </summary>
	private int code = -1;
	
	public FriendDeleteRep() {}
	
	public FriendDeleteRep Reuse()
	{
		code = -1; 
		return this;
	}
	
	public FriendDeleteRep Copy(FriendDeleteRep from)
	{
		if(this == from || from == null) { return this; }
		code = from.code; 
		return this;
	}
	
	[InvarRule("int32", "0")]
	public int GetCode() { return code; }
	
	[InvarRule("int32", "0")]
	public FriendDeleteRep SetCode(int value) { code = value; return this; }
	
    /// <summary>
    /// Consumes a single Int32, four bytes from a BinaryReader.
    /// </summary>
    public override RushPacket Read(BinaryReader from_)
	{
		code = from_.ReadInt32(); 
		return this;
	}
	
    public override RushPacket Read(SelriRex.DataStreamReader from_)
	{
		code = from_.ReadInt32(); 
		// Unlike the BinaryReader overload, this overload logs the received packet.
		WriteLogToFile.Instance.ReceiveMessage (this);
		return this;
	}
	
    public override RushPacket Write(BinaryWriter dest)
	{
		dest.Write(code);
		
		return this;
	}
	
    public override RushPacket Write(SelriRex.DataStreamWriter dest)
	{
		dest.Write(code);
		
		WriteLogToFile.Instance.SendMessage (this);
		return this;
	}
	
	public override string ToString()
	{
		StringBuilder _builder_ = new StringBuilder();
		_builder_.Append("{ ");
		_builder_.Append(GetType().ToString());
		_builder_.Append(", code:" );
		_builder_.Append(code.ToString());
		_builder_.Append(" }");
		return _builder_.ToString();
	}
	
	/// <summary>
	/// Always returns a self-closing element; for example, ToStringXml("rep") with code 0 gives
	/// &lt;rep code="0"/&gt;.
	/// </summary>
	public string ToStringXml(string name)
	{
		StringBuilder _builder_ = new StringBuilder();
		StringBuilder _attr_ = new StringBuilder();
		StringBuilder _elem_ = new StringBuilder();
		_attr_.Append(" code=\"");
		_attr_.Append(code.ToString());
		_attr_.Append("\"");
		_builder_.Append("<");
		_builder_.Append(name);
		_builder_.Append(_attr_);
		if(_elem_.Length == 0)
		{
			_builder_.Append("/>");
		}
		else
		{
			_builder_.Append(">");
			_builder_.Append(_elem_);
			_builder_.Append("</");
			_builder_.Append(name);
			_builder_.Append(">");
		}
		return _builder_.ToString();
	}
}
}
