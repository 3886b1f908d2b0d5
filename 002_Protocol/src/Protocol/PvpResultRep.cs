/*
 * Carries one reply packet of 54 fields and moves it between memory and two kinds of byte stream.
 * Read and Write exist for BinaryReader/BinaryWriter and for the SelriRex data streams. Each pair
 * walks the fields in the same fixed order, which the second InvarRule argument numbers from 0 to
 * 53, and the nested UserItem is read and written in place at position 49. Reuse sets every field
 * back to its initializer value so one instance can be filled again, and Copy moves another
 * instance's values into this one. Only the SelriRex overloads log the packet after a read or a
 * write.
 */
using System.IO;
using System.Text;
using Invar;

#pragma warning disable 219
namespace Protocol {
/// <summary>
/// Overrides four RushPacket members: Read and Write for each of the two stream types. Each returns
/// this instance itself, so a read result is the same object that was filled, not a new packet.
/// </summary>
public sealed class PvpResultRep : RushPacket {
	/// <summary>
	/// Every numeric field starts at -1 and each string at string.Empty, and Reuse writes back
	/// exactly these values. A field a sender never sets therefore goes out as -1, or as a
	/// zero-length string.
	/// </summary>
	private int code = -1;
	private int lucci = -1;
	private int rushPoint = -1;
	private int silver = -1;
	private int exchangeTicket = -1;
	/// <summary>
	/// The item type fields are sbyte, so each takes a single byte on the wire, with a range of
	/// -128 to 127. The setter takes only sbyte, so a caller holding an int must cast it, and an
	/// int of 200 wraps to -56.
	/// </summary>
	private sbyte itemType1 = -1;
	private int itemNum1 = -1;
	private int itemIdx1 = -1;
	private sbyte itemType2 = -1;
	private int itemNum2 = -1;
	private int itemIdx2 = -1;
	private sbyte itemType3 = -1;
	private int itemNum3 = -1;
	private int itemIdx3 = -1;
	private int oil = -1;
	private int nextRecoveryOilTime = -1;
	/// <summary>
	/// User slots 1 to 4 share one layout: an int64 index, an id string, an sbyte rank, a name
	/// string, then four int32 values. Adding or removing a slot field means editing Copy, Read,
	/// Reuse, ToString, ToStringXml and both Write overloads, and keeping the InvarRule positions
	/// in step with the new order.
	/// </summary>
	private long userIdx1 = -1L;
	/// <summary>
	/// Strings default to string.Empty rather than null. Write(BinaryWriter) depends on this,
	/// because Encoding.UTF8.GetBytes throws ArgumentNullException for a null string.
	/// </summary>
	private string userId1 = string.Empty;
	private sbyte userRank1 = -1;
	private string userName1 = string.Empty;
	private int userRecord1 = -1;
	private int charItemIdx1 = -1;
	private int kartItemIdx1 = -1;
	private int kartStar1 = -1;
	private long userIdx2 = -1L;
	private string userId2 = string.Empty;
	private sbyte userRank2 = -1;
	private string userName2 = string.Empty;
	private int userRecord2 = -1;
	private int charItemIdx2 = -1;
	private int kartItemIdx2 = -1;
	private int kartStar2 = -1;
	private long userIdx3 = -1L;
	private string userId3 = string.Empty;
	private sbyte userRank3 = -1;
	private string userName3 = string.Empty;
	private int userRecord3 = -1;
	private int charItemIdx3 = -1;
	private int kartItemIdx3 = -1;
	private int kartStar3 = -1;
	private long userIdx4 = -1L;
	private string userId4 = string.Empty;
	private sbyte userRank4 = -1;
	private string userName4 = string.Empty;
	private int userRecord4 = -1;
	private int charItemIdx4 = -1;
	private int kartItemIdx4 = -1;
	private int kartStar4 = -1;
	private int addKartExp = -1;
	/// <summary>
	/// Created once with the packet and then filled in place. Read, Copy and Reuse all act on this
	/// existing object instead of replacing it, so it stays the same object across reads unless
	/// SetKartUserItem swaps it.
	/// </summary>
	private Protocol.UserItem kartUserItem = new Protocol.UserItem();
	private int addPvpPoint = -1;
	private int streakCount = -1;
	/// <summary>
	/// Both rates are stored and sent as plain int32 values; nothing in this class scales or checks
	/// them.
	/// </summary>
	private int lucciAddRate = -1;
	private int rushPointAddRate = -1;

	/// <summary>
	/// Leaves the scalar and string fields at the same values that Reuse writes.
	/// </summary>
	public PvpResultRep() {}

	/// <summary>
	/// Overwrites this packet's fields with those of from and returns this, so a chain such as
	/// packet.Copy(other).SetCode(0) works. Scalars and strings are assigned directly. Strings are
	/// immutable, so sharing them between the two packets cannot change either one. The nested item
	/// is copied through its own Copy method instead.
	/// </summary>
	public PvpResultRep Copy( PvpResultRep from ) {
		// Copying from itself or from null does nothing and still returns this. The self check
		// also keeps kartUserItem from being copied onto itself.
		if( this != from && from != null  ) {
			code = from.code;
			lucci = from.lucci;
			rushPoint = from.rushPoint;
			silver = from.silver;
			exchangeTicket = from.exchangeTicket;
			itemType1 = from.itemType1;
			itemNum1 = from.itemNum1;
			itemIdx1 = from.itemIdx1;
			itemType2 = from.itemType2;
			itemNum2 = from.itemNum2;
			itemIdx2 = from.itemIdx2;
			itemType3 = from.itemType3;
			itemNum3 = from.itemNum3;
			itemIdx3 = from.itemIdx3;
			oil = from.oil;
			nextRecoveryOilTime = from.nextRecoveryOilTime;
			userIdx1 = from.userIdx1;
			userId1 = from.userId1;
			userRank1 = from.userRank1;
			userName1 = from.userName1;
			userRecord1 = from.userRecord1;
			charItemIdx1 = from.charItemIdx1;
			kartItemIdx1 = from.kartItemIdx1;
			kartStar1 = from.kartStar1;
			userIdx2 = from.userIdx2;
			userId2 = from.userId2;
			userRank2 = from.userRank2;
			userName2 = from.userName2;
			userRecord2 = from.userRecord2;
			charItemIdx2 = from.charItemIdx2;
			kartItemIdx2 = from.kartItemIdx2;
			kartStar2 = from.kartStar2;
			userIdx3 = from.userIdx3;
			userId3 = from.userId3;
			userRank3 = from.userRank3;
			userName3 = from.userName3;
			userRecord3 = from.userRecord3;
			charItemIdx3 = from.charItemIdx3;
			kartItemIdx3 = from.kartItemIdx3;
			kartStar3 = from.kartStar3;
			userIdx4 = from.userIdx4;
			userId4 = from.userId4;
			userRank4 = from.userRank4;
			userName4 = from.userName4;
			userRecord4 = from.userRecord4;
			charItemIdx4 = from.charItemIdx4;
			kartItemIdx4 = from.kartItemIdx4;
			kartStar4 = from.kartStar4;
			addKartExp = from.addKartExp;
			// The item is copied into this packet's own UserItem, so the packets do not share it.
			kartUserItem.Copy(from.kartUserItem);
			addPvpPoint = from.addPvpPoint;
			streakCount = from.streakCount;
			lucciAddRate = from.lucciAddRate;
			rushPointAddRate = from.rushPointAddRate;
		}
		return this;
	}
	/// <summary>
	/// InvarRule pairs each accessor with a wire type name and the field's position in the stream
	/// order; here "48" places addKartExp just before the nested item at 49. The Get and Set
	/// members are listed alphabetically, not in stream order, so the layout comes from these
	/// numbers, not from where a member sits in the file.
	/// </summary>
	[InvarRule("int32", "48")]
	public int GetAddKartExp() { return addKartExp; }

	[InvarRule("int32", "50")]
	public int GetAddPvpPoint() { return addPvpPoint; }

	[InvarRule("int32", "21")]
	public int GetCharItemIdx1() { return charItemIdx1; }

	[InvarRule("int32", "29")]
	public int GetCharItemIdx2() { return charItemIdx2; }

	[InvarRule("int32", "37")]
	public int GetCharItemIdx3() { return charItemIdx3; }

	[InvarRule("int32", "45")]
	public int GetCharItemIdx4() { return charItemIdx4; }

	[InvarRule("int32", "0")]
	public int GetCode() { return code; }

	[InvarRule("int32", "4")]
	public int GetExchangeTicket() { return exchangeTicket; }

	[InvarRule("int32", "7")]
	public int GetItemIdx1() { return itemIdx1; }

	[InvarRule("int32", "10")]
	public int GetItemIdx2() { return itemIdx2; }

	[InvarRule("int32", "13")]
	public int GetItemIdx3() { return itemIdx3; }

	[InvarRule("int32", "6")]
	public int GetItemNum1() { return itemNum1; }

	[InvarRule("int32", "9")]
	public int GetItemNum2() { return itemNum2; }

	[InvarRule("int32", "12")]
	public int GetItemNum3() { return itemNum3; }

	[InvarRule("int8", "5")]
	public sbyte GetItemType1() { return itemType1; }

	[InvarRule("int8", "8")]
	public sbyte GetItemType2() { return itemType2; }

	[InvarRule("int8", "11")]
	public sbyte GetItemType3() { return itemType3; }

	[InvarRule("int32", "22")]
	public int GetKartItemIdx1() { return kartItemIdx1; }

	[InvarRule("int32", "30")]
	public int GetKartItemIdx2() { return kartItemIdx2; }

	[InvarRule("int32", "38")]
	public int GetKartItemIdx3() { return kartItemIdx3; }

	[InvarRule("int32", "46")]
	public int GetKartItemIdx4() { return kartItemIdx4; }

	[InvarRule("int32", "23")]
	public int GetKartStar1() { return kartStar1; }

	[InvarRule("int32", "31")]
	public int GetKartStar2() { return kartStar2; }

	[InvarRule("int32", "39")]
	public int GetKartStar3() { return kartStar3; }

	[InvarRule("int32", "47")]
	public int GetKartStar4() { return kartStar4; }

	/// <summary>
	/// Returns the live nested object, not a copy, so any change made through it also changes this
	/// packet.
	/// </summary>
	[InvarRule("Protocol.UserItem", "49")]
	public Protocol.UserItem GetKartUserItem() { return kartUserItem; }

	[InvarRule("int32", "1")]
	public int GetLucci() { return lucci; }

	[InvarRule("int32", "52")]
	public int GetLucciAddRate() { return lucciAddRate; }

	[InvarRule("int32", "15")]
	public int GetNextRecoveryOilTime() { return nextRecoveryOilTime; }

	[InvarRule("int32", "14")]
	public int GetOil() { return oil; }

	[InvarRule("int32", "2")]
	public int GetRushPoint() { return rushPoint; }

	[InvarRule("int32", "53")]
	public int GetRushPointAddRate() { return rushPointAddRate; }

	[InvarRule("int32", "3")]
	public int GetSilver() { return silver; }

	[InvarRule("int32", "51")]
	public int GetStreakCount() { return streakCount; }

	[InvarRule("string", "17")]
	public string GetUserId1() { return userId1; }

	[InvarRule("string", "25")]
	public string GetUserId2() { return userId2; }

	[InvarRule("string", "33")]
	public string GetUserId3() { return userId3; }

	[InvarRule("string", "41")]
	public string GetUserId4() { return userId4; }

	[InvarRule("int64", "16")]
	public long GetUserIdx1() { return userIdx1; }

	[InvarRule("int64", "24")]
	public long GetUserIdx2() { return userIdx2; }

	[InvarRule("int64", "32")]
	public long GetUserIdx3() { return userIdx3; }

	[InvarRule("int64", "40")]
	public long GetUserIdx4() { return userIdx4; }

	[InvarRule("string", "19")]
	public string GetUserName1() { return userName1; }

	[InvarRule("string", "27")]
	public string GetUserName2() { return userName2; }

	[InvarRule("string", "35")]
	public string GetUserName3() { return userName3; }

	[InvarRule("string", "43")]
	public string GetUserName4() { return userName4; }

	[InvarRule("int8", "18")]
	public sbyte GetUserRank1() { return userRank1; }

	[InvarRule("int8", "26")]
	public sbyte GetUserRank2() { return userRank2; }

	[InvarRule("int8", "34")]
	public sbyte GetUserRank3() { return userRank3; }

	[InvarRule("int8", "42")]
	public sbyte GetUserRank4() { return userRank4; }

	[InvarRule("int32", "20")]
	public int GetUserRecord1() { return userRecord1; }

	[InvarRule("int32", "28")]
	public int GetUserRecord2() { return userRecord2; }

	[InvarRule("int32", "36")]
	public int GetUserRecord3() { return userRecord3; }

	[InvarRule("int32", "44")]
	public int GetUserRecord4() { return userRecord4; }

	/// <summary>
	/// Fills the fields in stream order and consumes exactly what Write(BinaryWriter) produces,
	/// with BinaryReader's little-endian values. The fixed part before the first user slot is 55
	/// bytes: five int32 values (20), three item slots of one sbyte and two int32 each (27), and
	/// two more int32 values (8). If the stream ends early, a fixed-size read throws
	/// EndOfStreamException, and the fields read before it have already been overwritten.
	/// </summary>
	public override RushPacket Read( BinaryReader from_ ) {
		// code comes first in every format, and it is the only field the SelriRex read logs on its
		// own.
		code = from_.ReadInt32();
		lucci = from_.ReadInt32();
		rushPoint = from_.ReadInt32();
		silver = from_.ReadInt32();
		exchangeTicket = from_.ReadInt32();
		// ReadSByte takes one byte and yields -128 to 127; a byte of 0xFF reads back as -1, the
		// default value.
		itemType1 = from_.ReadSByte();
		itemNum1 = from_.ReadInt32();
		itemIdx1 = from_.ReadInt32();
		itemType2 = from_.ReadSByte();
		itemNum2 = from_.ReadInt32();
		itemIdx2 = from_.ReadInt32();
		itemType3 = from_.ReadSByte();
		itemNum3 = from_.ReadInt32();
		itemIdx3 = from_.ReadInt32();
		oil = from_.ReadInt32();
		nextRecoveryOilTime = from_.ReadInt32();
		// Each user slot takes 33 bytes plus the UTF-8 lengths of its id and name. That is 8 for
		// the index, 4 and 4 for the two length prefixes, 1 for the rank and 16 for the four int32
		// values. An id of 5 bytes and a name of 7 bytes give 45.
		userIdx1 = from_.ReadInt64();
		// Each string is an int32 byte count followed by that many UTF-8 bytes, and the count is
		// read first because it is the argument to ReadBytes. For an id of "abc" the stream holds
		// 3, then the bytes 0x61 0x62 0x63. A negative count makes ReadBytes throw. A count larger
		// than what remains yields a shorter array, which is decoded as it is, and the next
		// fixed-size read then throws EndOfStreamException.
		userId1 = System.Text.Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
		userRank1 = from_.ReadSByte();
		userName1 = System.Text.Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
		userRecord1 = from_.ReadInt32();
		charItemIdx1 = from_.ReadInt32();
		kartItemIdx1 = from_.ReadInt32();
		kartStar1 = from_.ReadInt32();
		userIdx2 = from_.ReadInt64();
		userId2 = System.Text.Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
		userRank2 = from_.ReadSByte();
		userName2 = System.Text.Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
		userRecord2 = from_.ReadInt32();
		charItemIdx2 = from_.ReadInt32();
		kartItemIdx2 = from_.ReadInt32();
		kartStar2 = from_.ReadInt32();
		userIdx3 = from_.ReadInt64();
		userId3 = System.Text.Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
		userRank3 = from_.ReadSByte();
		userName3 = System.Text.Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
		userRecord3 = from_.ReadInt32();
		charItemIdx3 = from_.ReadInt32();
		kartItemIdx3 = from_.ReadInt32();
		kartStar3 = from_.ReadInt32();
		userIdx4 = from_.ReadInt64();
		userId4 = System.Text.Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
		userRank4 = from_.ReadSByte();
		userName4 = System.Text.Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
		userRecord4 = from_.ReadInt32();
		charItemIdx4 = from_.ReadInt32();
		kartItemIdx4 = from_.ReadInt32();
		kartStar4 = from_.ReadInt32();
		addKartExp = from_.ReadInt32();
		// The nested item reads its own fields from the same reader at this point, so its encoded
		// size decides where addPvpPoint starts. Any change to UserItem's layout shifts the four
		// int32 values that follow it.
		kartUserItem.Read( from_ );
		addPvpPoint = from_.ReadInt32();
		streakCount = from_.ReadInt32();
		lucciAddRate = from_.ReadInt32();
		rushPointAddRate = from_.ReadInt32();
		return this;
	}

	/// <summary>
	/// Resets the packet for another Read or fill without allocating. Every scalar returns to -1
	/// and every string to string.Empty, matching the field initializers, and the method returns
	/// this for chaining.
	/// </summary>
	public PvpResultRep Reuse() {
		code = -1;
		lucci = -1;
		rushPoint = -1;
		silver = -1;
		exchangeTicket = -1;
		itemType1 = -1;
		itemNum1 = -1;
		itemIdx1 = -1;
		itemType2 = -1;
		itemNum2 = -1;
		itemIdx2 = -1;
		itemType3 = -1;
		itemNum3 = -1;
		itemIdx3 = -1;
		oil = -1;
		nextRecoveryOilTime = -1;
		userIdx1 = -1L;
		userId1 = string.Empty;
		userRank1 = -1;
		userName1 = string.Empty;
		userRecord1 = -1;
		charItemIdx1 = -1;
		kartItemIdx1 = -1;
		kartStar1 = -1;
		userIdx2 = -1L;
		userId2 = string.Empty;
		userRank2 = -1;
		userName2 = string.Empty;
		userRecord2 = -1;
		charItemIdx2 = -1;
		kartItemIdx2 = -1;
		kartStar2 = -1;
		userIdx3 = -1L;
		userId3 = string.Empty;
		userRank3 = -1;
		userName3 = string.Empty;
		userRecord3 = -1;
		charItemIdx3 = -1;
		kartItemIdx3 = -1;
		kartStar3 = -1;
		userIdx4 = -1L;
		userId4 = string.Empty;
		userRank4 = -1;
		userName4 = string.Empty;
		userRecord4 = -1;
		charItemIdx4 = -1;
		kartItemIdx4 = -1;
		kartStar4 = -1;
		addKartExp = -1;
		// The nested item is reset through its own Reuse rather than replaced, so a reference
		// taken earlier from GetKartUserItem still points at the object this packet uses.
		kartUserItem.Reuse();
		addPvpPoint = -1;
		streakCount = -1;
		lucciAddRate = -1;
		rushPointAddRate = -1;
		return this;
	}
	/// <summary>
	/// Each setter assigns without any range check and returns this, so fields can be set in a
	/// chain such as new PvpResultRep().SetCode(0).SetLucci(10). Setting -1 explicitly puts a field
	/// back to its default.
	/// </summary>
	[InvarRule("int32", "48")]
	public PvpResultRep SetAddKartExp( int value ) { addKartExp = value; return this; }

	[InvarRule("int32", "50")]
	public PvpResultRep SetAddPvpPoint( int value ) { addPvpPoint = value; return this; }

	[InvarRule("int32", "21")]
	public PvpResultRep SetCharItemIdx1( int value ) { charItemIdx1 = value; return this; }

	[InvarRule("int32", "29")]
	public PvpResultRep SetCharItemIdx2( int value ) { charItemIdx2 = value; return this; }

	[InvarRule("int32", "37")]
	public PvpResultRep SetCharItemIdx3( int value ) { charItemIdx3 = value; return this; }

	[InvarRule("int32", "45")]
	public PvpResultRep SetCharItemIdx4( int value ) { charItemIdx4 = value; return this; }

	[InvarRule("int32", "0")]
	public PvpResultRep SetCode( int value ) { code = value; return this; }

	[InvarRule("int32", "4")]
	public PvpResultRep SetExchangeTicket( int value ) { exchangeTicket = value; return this; }

	[InvarRule("int32", "7")]
	public PvpResultRep SetItemIdx1( int value ) { itemIdx1 = value; return this; }

	[InvarRule("int32", "10")]
	public PvpResultRep SetItemIdx2( int value ) { itemIdx2 = value; return this; }

	[InvarRule("int32", "13")]
	public PvpResultRep SetItemIdx3( int value ) { itemIdx3 = value; return this; }

	[InvarRule("int32", "6")]
	public PvpResultRep SetItemNum1( int value ) { itemNum1 = value; return this; }

	[InvarRule("int32", "9")]
	public PvpResultRep SetItemNum2( int value ) { itemNum2 = value; return this; }

	[InvarRule("int32", "12")]
	public PvpResultRep SetItemNum3( int value ) { itemNum3 = value; return this; }

	[InvarRule("int8", "5")]
	public PvpResultRep SetItemType1( sbyte value ) { itemType1 = value; return this; }

	[InvarRule("int8", "8")]
	public PvpResultRep SetItemType2( sbyte value ) { itemType2 = value; return this; }

	[InvarRule("int8", "11")]
	public PvpResultRep SetItemType3( sbyte value ) { itemType3 = value; return this; }

	[InvarRule("int32", "22")]
	public PvpResultRep SetKartItemIdx1( int value ) { kartItemIdx1 = value; return this; }

	[InvarRule("int32", "30")]
	public PvpResultRep SetKartItemIdx2( int value ) { kartItemIdx2 = value; return this; }

	[InvarRule("int32", "38")]
	public PvpResultRep SetKartItemIdx3( int value ) { kartItemIdx3 = value; return this; }

	[InvarRule("int32", "46")]
	public PvpResultRep SetKartItemIdx4( int value ) { kartItemIdx4 = value; return this; }

	[InvarRule("int32", "23")]
	public PvpResultRep SetKartStar1( int value ) { kartStar1 = value; return this; }

	[InvarRule("int32", "31")]
	public PvpResultRep SetKartStar2( int value ) { kartStar2 = value; return this; }

	[InvarRule("int32", "39")]
	public PvpResultRep SetKartStar3( int value ) { kartStar3 = value; return this; }

	[InvarRule("int32", "47")]
	public PvpResultRep SetKartStar4( int value ) { kartStar4 = value; return this; }

	/// <summary>
	/// Stores the given object itself, so the caller and this packet share it, and a later Read,
	/// Copy or Reuse on this packet changes the caller's object too. With null stored, the next
	/// Copy, Read, Reuse, Write, ToString or ToStringXml dereferences null and throws
	/// NullReferenceException.
	/// </summary>
	[InvarRule("Protocol.UserItem", "49")]
	public PvpResultRep SetKartUserItem( Protocol.UserItem value ) { kartUserItem = value; return this; }

	[InvarRule("int32", "1")]
	public PvpResultRep SetLucci( int value ) { lucci = value; return this; }

	[InvarRule("int32", "52")]
	public PvpResultRep SetLucciAddRate( int value ) { lucciAddRate = value; return this; }

	[InvarRule("int32", "15")]
	public PvpResultRep SetNextRecoveryOilTime( int value ) { nextRecoveryOilTime = value; return this; }

	[InvarRule("int32", "14")]
	public PvpResultRep SetOil( int value ) { oil = value; return this; }

	[InvarRule("int32", "2")]
	public PvpResultRep SetRushPoint( int value ) { rushPoint = value; return this; }

	[InvarRule("int32", "53")]
	public PvpResultRep SetRushPointAddRate( int value ) { rushPointAddRate = value; return this; }

	[InvarRule("int32", "3")]
	public PvpResultRep SetSilver( int value ) { silver = value; return this; }

	[InvarRule("int32", "51")]
	public PvpResultRep SetStreakCount( int value ) { streakCount = value; return this; }

	/// <summary>
	/// Accepts any string, including null, which Write(BinaryWriter) cannot encode. string.Empty,
	/// the default and the value Reuse writes, encodes as a zero-length string.
	/// </summary>
	[InvarRule("string", "17")]
	public PvpResultRep SetUserId1( string value ) { userId1 = value; return this; }

	[InvarRule("string", "25")]
	public PvpResultRep SetUserId2( string value ) { userId2 = value; return this; }

	[InvarRule("string", "33")]
	public PvpResultRep SetUserId3( string value ) { userId3 = value; return this; }

	[InvarRule("string", "41")]
	public PvpResultRep SetUserId4( string value ) { userId4 = value; return this; }

	[InvarRule("int64", "16")]
	public PvpResultRep SetUserIdx1( long value ) { userIdx1 = value; return this; }

	[InvarRule("int64", "24")]
	public PvpResultRep SetUserIdx2( long value ) { userIdx2 = value; return this; }

	[InvarRule("int64", "32")]
	public PvpResultRep SetUserIdx3( long value ) { userIdx3 = value; return this; }

	[InvarRule("int64", "40")]
	public PvpResultRep SetUserIdx4( long value ) { userIdx4 = value; return this; }

	[InvarRule("string", "19")]
	public PvpResultRep SetUserName1( string value ) { userName1 = value; return this; }

	[InvarRule("string", "27")]
	public PvpResultRep SetUserName2( string value ) { userName2 = value; return this; }

	[InvarRule("string", "35")]
	public PvpResultRep SetUserName3( string value ) { userName3 = value; return this; }

	[InvarRule("string", "43")]
	public PvpResultRep SetUserName4( string value ) { userName4 = value; return this; }

	[InvarRule("int8", "18")]
	public PvpResultRep SetUserRank1( sbyte value ) { userRank1 = value; return this; }

	[InvarRule("int8", "26")]
	public PvpResultRep SetUserRank2( sbyte value ) { userRank2 = value; return this; }

	[InvarRule("int8", "34")]
	public PvpResultRep SetUserRank3( sbyte value ) { userRank3 = value; return this; }

	[InvarRule("int8", "42")]
	public PvpResultRep SetUserRank4( sbyte value ) { userRank4 = value; return this; }

	[InvarRule("int32", "20")]
	public PvpResultRep SetUserRecord1( int value ) { userRecord1 = value; return this; }

	[InvarRule("int32", "28")]
	public PvpResultRep SetUserRecord2( int value ) { userRecord2 = value; return this; }

	[InvarRule("int32", "36")]
	public PvpResultRep SetUserRecord3( int value ) { userRecord3 = value; return this; }

	[InvarRule("int32", "44")]
	public PvpResultRep SetUserRecord4( int value ) { userRecord4 = value; return this; }

	/// <summary>
	/// Builds a one-line dump in stream order that begins with the runtime type name. Numbers use
	/// their default ToString, strings are wrapped in double quotes, and the nested item is framed
	/// by &lt;UserItem&gt; and &lt;/&gt;. With all defaults the text begins {
	/// Protocol.PvpResultRep, code:-1, lucci:-1 and each id appears as "".
	/// </summary>
	public override string ToString() {
		StringBuilder builder = new StringBuilder();
		builder.Append( "{ " );
		builder.Append( this.GetType().ToString() );
		builder.Append( ", code:" );
		builder.Append( this.code.ToString() );
		builder.Append( ", lucci:" );
		builder.Append( this.lucci.ToString() );
		builder.Append( ", rushPoint:" );
		builder.Append( this.rushPoint.ToString() );
		builder.Append( ", silver:" );
		builder.Append( this.silver.ToString() );
		builder.Append( ", exchangeTicket:" );
		builder.Append( this.exchangeTicket.ToString() );
		builder.Append( ", itemType1:" );
		builder.Append( this.itemType1.ToString() );
		builder.Append( ", itemNum1:" );
		builder.Append( this.itemNum1.ToString() );
		builder.Append( ", itemIdx1:" );
		builder.Append( this.itemIdx1.ToString() );
		builder.Append( ", itemType2:" );
		builder.Append( this.itemType2.ToString() );
		builder.Append( ", itemNum2:" );
		builder.Append( this.itemNum2.ToString() );
		builder.Append( ", itemIdx2:" );
		builder.Append( this.itemIdx2.ToString() );
		builder.Append( ", itemType3:" );
		builder.Append( this.itemType3.ToString() );
		builder.Append( ", itemNum3:" );
		builder.Append( this.itemNum3.ToString() );
		builder.Append( ", itemIdx3:" );
		builder.Append( this.itemIdx3.ToString() );
		builder.Append( ", oil:" );
		builder.Append( this.oil.ToString() );
		builder.Append( ", nextRecoveryOilTime:" );
		builder.Append( this.nextRecoveryOilTime.ToString() );
		builder.Append( ", userIdx1:" );
		builder.Append( this.userIdx1.ToString() );
		builder.Append( ", userId1:" );
		builder.Append( "\"" + this.userId1 + "\"" );
		builder.Append( ", userRank1:" );
		builder.Append( this.userRank1.ToString() );
		builder.Append( ", userName1:" );
		builder.Append( "\"" + this.userName1 + "\"" );
		builder.Append( ", userRecord1:" );
		builder.Append( this.userRecord1.ToString() );
		builder.Append( ", charItemIdx1:" );
		builder.Append( this.charItemIdx1.ToString() );
		builder.Append( ", kartItemIdx1:" );
		builder.Append( this.kartItemIdx1.ToString() );
		builder.Append( ", kartStar1:" );
		builder.Append( this.kartStar1.ToString() );
		builder.Append( ", userIdx2:" );
		builder.Append( this.userIdx2.ToString() );
		builder.Append( ", userId2:" );
		builder.Append( "\"" + this.userId2 + "\"" );
		builder.Append( ", userRank2:" );
		builder.Append( this.userRank2.ToString() );
		builder.Append( ", userName2:" );
		builder.Append( "\"" + this.userName2 + "\"" );
		builder.Append( ", userRecord2:" );
		builder.Append( this.userRecord2.ToString() );
		builder.Append( ", charItemIdx2:" );
		builder.Append( this.charItemIdx2.ToString() );
		builder.Append( ", kartItemIdx2:" );
		builder.Append( this.kartItemIdx2.ToString() );
		builder.Append( ", kartStar2:" );
		builder.Append( this.kartStar2.ToString() );
		builder.Append( ", userIdx3:" );
		builder.Append( this.userIdx3.ToString() );
		builder.Append( ", userId3:" );
		builder.Append( "\"" + this.userId3 + "\"" );
		builder.Append( ", userRank3:" );
		builder.Append( this.userRank3.ToString() );
		builder.Append( ", userName3:" );
		builder.Append( "\"" + this.userName3 + "\"" );
		builder.Append( ", userRecord3:" );
		builder.Append( this.userRecord3.ToString() );
		builder.Append( ", charItemIdx3:" );
		builder.Append( this.charItemIdx3.ToString() );
		builder.Append( ", kartItemIdx3:" );
		builder.Append( this.kartItemIdx3.ToString() );
		builder.Append( ", kartStar3:" );
		builder.Append( this.kartStar3.ToString() );
		builder.Append( ", userIdx4:" );
		builder.Append( this.userIdx4.ToString() );
		builder.Append( ", userId4:" );
		builder.Append( "\"" + this.userId4 + "\"" );
		builder.Append( ", userRank4:" );
		builder.Append( this.userRank4.ToString() );
		builder.Append( ", userName4:" );
		builder.Append( "\"" + this.userName4 + "\"" );
		builder.Append( ", userRecord4:" );
		builder.Append( this.userRecord4.ToString() );
		builder.Append( ", charItemIdx4:" );
		builder.Append( this.charItemIdx4.ToString() );
		builder.Append( ", kartItemIdx4:" );
		builder.Append( this.kartItemIdx4.ToString() );
		builder.Append( ", kartStar4:" );
		builder.Append( this.kartStar4.ToString() );
		builder.Append( ", addKartExp:" );
		builder.Append( this.addKartExp.ToString() );
		builder.Append( ", kartUserItem:" );
		builder.Append( "<UserItem>" );
		builder.Append( this.kartUserItem.ToString() );
		builder.Append( "</>" );
		builder.Append( ", addPvpPoint:" );
		builder.Append( this.addPvpPoint.ToString() );
		builder.Append( ", streakCount:" );
		builder.Append( this.streakCount.ToString() );
		builder.Append( ", lucciAddRate:" );
		builder.Append( this.lucciAddRate.ToString() );
		builder.Append( ", rushPointAddRate:" );
		builder.Append( this.rushPointAddRate.ToString() );
		builder.Append( " }" );
		return builder.ToString();
	}

	/// <summary>
	/// Renders the packet as one XML element named by name. Every scalar and string becomes an
	/// attribute in stream order, while the nested item's element from its own ToStringXml is
	/// gathered separately as child content. Two builders are needed because the child must follow
	/// the closed opening tag, even though kartUserItem sits between addKartExp and addPvpPoint in
	/// stream order.
	/// </summary>
	public string ToStringXml( string name ) {
		StringBuilder output = new StringBuilder();
		StringBuilder start = new StringBuilder();
		StringBuilder end = new StringBuilder();
		start.Append( " code=\"" );
		start.Append( this.code.ToString() );
		start.Append( "\"" );
		start.Append( " lucci=\"" );
		start.Append( this.lucci.ToString() );
		start.Append( "\"" );
		start.Append( " rushPoint=\"" );
		start.Append( this.rushPoint.ToString() );
		start.Append( "\"" );
		start.Append( " silver=\"" );
		start.Append( this.silver.ToString() );
		start.Append( "\"" );
		start.Append( " exchangeTicket=\"" );
		start.Append( this.exchangeTicket.ToString() );
		start.Append( "\"" );
		start.Append( " itemType1=\"" );
		start.Append( this.itemType1.ToString() );
		start.Append( "\"" );
		start.Append( " itemNum1=\"" );
		start.Append( this.itemNum1.ToString() );
		start.Append( "\"" );
		start.Append( " itemIdx1=\"" );
		start.Append( this.itemIdx1.ToString() );
		start.Append( "\"" );
		start.Append( " itemType2=\"" );
		start.Append( this.itemType2.ToString() );
		start.Append( "\"" );
		start.Append( " itemNum2=\"" );
		start.Append( this.itemNum2.ToString() );
		start.Append( "\"" );
		start.Append( " itemIdx2=\"" );
		start.Append( this.itemIdx2.ToString() );
		start.Append( "\"" );
		start.Append( " itemType3=\"" );
		start.Append( this.itemType3.ToString() );
		start.Append( "\"" );
		start.Append( " itemNum3=\"" );
		start.Append( this.itemNum3.ToString() );
		start.Append( "\"" );
		start.Append( " itemIdx3=\"" );
		start.Append( this.itemIdx3.ToString() );
		start.Append( "\"" );
		start.Append( " oil=\"" );
		start.Append( this.oil.ToString() );
		start.Append( "\"" );
		start.Append( " nextRecoveryOilTime=\"" );
		start.Append( this.nextRecoveryOilTime.ToString() );
		start.Append( "\"" );
		start.Append( " userIdx1=\"" );
		start.Append( this.userIdx1.ToString() );
		start.Append( "\"" );
		start.Append( " userId1=\"" );
		start.Append( this.userId1 );
		start.Append( "\"" );
		start.Append( " userRank1=\"" );
		start.Append( this.userRank1.ToString() );
		start.Append( "\"" );
		start.Append( " userName1=\"" );
		start.Append( this.userName1 );
		start.Append( "\"" );
		start.Append( " userRecord1=\"" );
		start.Append( this.userRecord1.ToString() );
		start.Append( "\"" );
		start.Append( " charItemIdx1=\"" );
		start.Append( this.charItemIdx1.ToString() );
		start.Append( "\"" );
		start.Append( " kartItemIdx1=\"" );
		start.Append( this.kartItemIdx1.ToString() );
		start.Append( "\"" );
		start.Append( " kartStar1=\"" );
		start.Append( this.kartStar1.ToString() );
		start.Append( "\"" );
		start.Append( " userIdx2=\"" );
		start.Append( this.userIdx2.ToString() );
		start.Append( "\"" );
		start.Append( " userId2=\"" );
		start.Append( this.userId2 );
		start.Append( "\"" );
		start.Append( " userRank2=\"" );
		start.Append( this.userRank2.ToString() );
		start.Append( "\"" );
		start.Append( " userName2=\"" );
		start.Append( this.userName2 );
		start.Append( "\"" );
		start.Append( " userRecord2=\"" );
		start.Append( this.userRecord2.ToString() );
		start.Append( "\"" );
		start.Append( " charItemIdx2=\"" );
		start.Append( this.charItemIdx2.ToString() );
		start.Append( "\"" );
		start.Append( " kartItemIdx2=\"" );
		start.Append( this.kartItemIdx2.ToString() );
		start.Append( "\"" );
		start.Append( " kartStar2=\"" );
		start.Append( this.kartStar2.ToString() );
		start.Append( "\"" );
		start.Append( " userIdx3=\"" );
		start.Append( this.userIdx3.ToString() );
		start.Append( "\"" );
		start.Append( " userId3=\"" );
		start.Append( this.userId3 );
		start.Append( "\"" );
		start.Append( " userRank3=\"" );
		start.Append( this.userRank3.ToString() );
		start.Append( "\"" );
		start.Append( " userName3=\"" );
		start.Append( this.userName3 );
		start.Append( "\"" );
		start.Append( " userRecord3=\"" );
		start.Append( this.userRecord3.ToString() );
		start.Append( "\"" );
		start.Append( " charItemIdx3=\"" );
		start.Append( this.charItemIdx3.ToString() );
		start.Append( "\"" );
		start.Append( " kartItemIdx3=\"" );
		start.Append( this.kartItemIdx3.ToString() );
		start.Append( "\"" );
		start.Append( " kartStar3=\"" );
		start.Append( this.kartStar3.ToString() );
		start.Append( "\"" );
		start.Append( " userIdx4=\"" );
		start.Append( this.userIdx4.ToString() );
		start.Append( "\"" );
		start.Append( " userId4=\"" );
		start.Append( this.userId4 );
		start.Append( "\"" );
		start.Append( " userRank4=\"" );
		start.Append( this.userRank4.ToString() );
		start.Append( "\"" );
		start.Append( " userName4=\"" );
		start.Append( this.userName4 );
		start.Append( "\"" );
		start.Append( " userRecord4=\"" );
		start.Append( this.userRecord4.ToString() );
		start.Append( "\"" );
		start.Append( " charItemIdx4=\"" );
		start.Append( this.charItemIdx4.ToString() );
		start.Append( "\"" );
		start.Append( " kartItemIdx4=\"" );
		start.Append( this.kartItemIdx4.ToString() );
		start.Append( "\"" );
		start.Append( " kartStar4=\"" );
		start.Append( this.kartStar4.ToString() );
		start.Append( "\"" );
		start.Append( " addKartExp=\"" );
		start.Append( this.addKartExp.ToString() );
		start.Append( "\"" );
		// Goes into end, not start, so it becomes element content, and the attribute list goes on
		// with addPvpPoint as if the item were not there.
		end.Append( this.kartUserItem.ToStringXml( "kartUserItem" ) );
		start.Append( " addPvpPoint=\"" );
		start.Append( this.addPvpPoint.ToString() );
		start.Append( "\"" );
		start.Append( " streakCount=\"" );
		start.Append( this.streakCount.ToString() );
		start.Append( "\"" );
		start.Append( " lucciAddRate=\"" );
		start.Append( this.lucciAddRate.ToString() );
		start.Append( "\"" );
		start.Append( " rushPointAddRate=\"" );
		start.Append( this.rushPointAddRate.ToString() );
		start.Append( "\"" );
		// name is inserted as given, and start already holds a leading space before each
		// attribute. With a name of "r" and default values, the output begins <r code="-1".
		output.Append( "<" );
		output.Append( name );
		output.Append( start );
		// The element is self-closing only when the nested item produced no text. Otherwise the
		// result takes the form <name attributes>child</name>.
		if( end.Length == 0 ) {
			output.Append( "/>" );
		} else {
			output.Append( ">" );
			output.Append( end );
			output.Append( "</" );
			output.Append( name );
			output.Append( ">" );
		}
		return output.ToString();
	}

	/// <summary>
	/// Writes the fields in exactly the order Read(BinaryReader) consumes them. The BinaryWriter
	/// overload is chosen by each field's static type: four bytes for int, one for sbyte, eight for
	/// long. Changing a field's C# type therefore changes its encoded width and moves every later
	/// field.
	/// </summary>
	public override RushPacket Write( BinaryWriter dest ) {
		dest.Write( code );
		dest.Write( lucci );
		dest.Write( rushPoint );
		dest.Write( silver );
		dest.Write( exchangeTicket );
		// itemType fields are sbyte, so BinaryWriter.Write(sbyte) emits a single byte here,
		// matching ReadSByte.
		dest.Write( itemType1 );
		dest.Write( itemNum1 );
		dest.Write( itemIdx1 );
		dest.Write( itemType2 );
		dest.Write( itemNum2 );
		dest.Write( itemIdx2 );
		dest.Write( itemType3 );
		dest.Write( itemNum3 );
		dest.Write( itemIdx3 );
		dest.Write( oil );
		dest.Write( nextRecoveryOilTime );
		dest.Write( userIdx1 );
		// The string is encoded once, so the same byte array supplies both the length prefix and
		// the payload. userId1.Length would count UTF-16 chars, which differs from the byte count
		// for non-ASCII text: two 'é' characters are 2 chars but 4 UTF-8 bytes.
		byte[] bytesUserId1 = System.Text.Encoding.UTF8.GetBytes( userId1 );
		dest.Write( bytesUserId1.Length );
		dest.Write( bytesUserId1 );
		dest.Write( userRank1 );
		byte[] bytesUserName1 = System.Text.Encoding.UTF8.GetBytes( userName1 );
		dest.Write( bytesUserName1.Length );
		dest.Write( bytesUserName1 );
		dest.Write( userRecord1 );
		dest.Write( charItemIdx1 );
		dest.Write( kartItemIdx1 );
		dest.Write( kartStar1 );
		dest.Write( userIdx2 );
		byte[] bytesUserId2 = System.Text.Encoding.UTF8.GetBytes( userId2 );
		dest.Write( bytesUserId2.Length );
		dest.Write( bytesUserId2 );
		dest.Write( userRank2 );
		byte[] bytesUserName2 = System.Text.Encoding.UTF8.GetBytes( userName2 );
		dest.Write( bytesUserName2.Length );
		dest.Write( bytesUserName2 );
		dest.Write( userRecord2 );
		dest.Write( charItemIdx2 );
		dest.Write( kartItemIdx2 );
		dest.Write( kartStar2 );
		dest.Write( userIdx3 );
		byte[] bytesUserId3 = System.Text.Encoding.UTF8.GetBytes( userId3 );
		dest.Write( bytesUserId3.Length );
		dest.Write( bytesUserId3 );
		dest.Write( userRank3 );
		byte[] bytesUserName3 = System.Text.Encoding.UTF8.GetBytes( userName3 );
		dest.Write( bytesUserName3.Length );
		dest.Write( bytesUserName3 );
		dest.Write( userRecord3 );
		dest.Write( charItemIdx3 );
		dest.Write( kartItemIdx3 );
		dest.Write( kartStar3 );
		dest.Write( userIdx4 );
		byte[] bytesUserId4 = System.Text.Encoding.UTF8.GetBytes( userId4 );
		dest.Write( bytesUserId4.Length );
		dest.Write( bytesUserId4 );
		dest.Write( userRank4 );
		byte[] bytesUserName4 = System.Text.Encoding.UTF8.GetBytes( userName4 );
		dest.Write( bytesUserName4.Length );
		dest.Write( bytesUserName4 );
		dest.Write( userRecord4 );
		dest.Write( charItemIdx4 );
		dest.Write( kartItemIdx4 );
		dest.Write( kartStar4 );
		dest.Write( addKartExp );
		// The nested item writes itself into the same writer between addKartExp and addPvpPoint,
		// at the same position where Read(BinaryReader) reads it.
		kartUserItem.Write( dest );
		dest.Write( addPvpPoint );
		dest.Write( streakCount );
		dest.Write( lucciAddRate );
		dest.Write( rushPointAddRate );
		return this;
	}

	/// <summary>
	/// Reads the same 54 fields in the same order as the BinaryReader overload. Strings come
	/// through ReadString16, and the nested item through its own SelriRex Read overload. Unlike the
	/// BinaryReader overload, this one logs twice: the code value as soon as it is read, and the
	/// whole packet once every field is filled.
	/// </summary>
	public override RushPacket Read( SelriRex.DataStreamReader from_ ) {
		code = from_.ReadInt32();
		// Logged before the rest is read, so the code reaches the log even if a later read throws.
		Log.Logger.Info( "{0}" , code );
		lucci = from_.ReadInt32();
		rushPoint = from_.ReadInt32();
		silver = from_.ReadInt32();
		exchangeTicket = from_.ReadInt32();
		itemType1 = from_.ReadSByte();
		itemNum1 = from_.ReadInt32();
		itemIdx1 = from_.ReadInt32();
		itemType2 = from_.ReadSByte();
		itemNum2 = from_.ReadInt32();
		itemIdx2 = from_.ReadInt32();
		itemType3 = from_.ReadSByte();
		itemNum3 = from_.ReadInt32();
		itemIdx3 = from_.ReadInt32();
		oil = from_.ReadInt32();
		nextRecoveryOilTime = from_.ReadInt32();
		userIdx1 = from_.ReadInt64();
		// Strings here go through ReadString16, which pairs with WriteString16 at the same
		// position in the SelriRex Write. No explicit length or encoding step appears in this
		// class for this stream type.
		userId1 = from_.ReadString16();
		userRank1 = from_.ReadSByte();
		userName1 = from_.ReadString16();
		userRecord1 = from_.ReadInt32();
		charItemIdx1 = from_.ReadInt32();
		kartItemIdx1 = from_.ReadInt32();
		kartStar1 = from_.ReadInt32();
		userIdx2 = from_.ReadInt64();
		userId2 = from_.ReadString16();
		userRank2 = from_.ReadSByte();
		userName2 = from_.ReadString16();
		userRecord2 = from_.ReadInt32();
		charItemIdx2 = from_.ReadInt32();
		kartItemIdx2 = from_.ReadInt32();
		kartStar2 = from_.ReadInt32();
		userIdx3 = from_.ReadInt64();
		userId3 = from_.ReadString16();
		userRank3 = from_.ReadSByte();
		userName3 = from_.ReadString16();
		userRecord3 = from_.ReadInt32();
		charItemIdx3 = from_.ReadInt32();
		kartItemIdx3 = from_.ReadInt32();
		kartStar3 = from_.ReadInt32();
		userIdx4 = from_.ReadInt64();
		userId4 = from_.ReadString16();
		userRank4 = from_.ReadSByte();
		userName4 = from_.ReadString16();
		userRecord4 = from_.ReadInt32();
		charItemIdx4 = from_.ReadInt32();
		kartItemIdx4 = from_.ReadInt32();
		kartStar4 = from_.ReadInt32();
		addKartExp = from_.ReadInt32();
		// The nested item is read through its SelriRex overload at position 49, as in the
		// BinaryReader format.
		kartUserItem.Read( from_ );
		addPvpPoint = from_.ReadInt32();
		streakCount = from_.ReadInt32();
		lucciAddRate = from_.ReadInt32();
		rushPointAddRate = from_.ReadInt32();
		// Called only after the last field is read, so the logged packet is complete; if any
		// earlier read throws, this step is skipped.
		WriteLogToFile.Instance.ReceiveMessage( this );
		return this;
	}

	/// <summary>
	/// Mirrors Read(SelriRex.DataStreamReader) field for field. A change to either order must be made
	/// in both.
	/// </summary>
	public override RushPacket Write( SelriRex.DataStreamWriter dest ) {
		dest.Write( code );
		dest.Write( lucci );
		dest.Write( rushPoint );
		dest.Write( silver );
		dest.Write( exchangeTicket );
		dest.Write( itemType1 );
		dest.Write( itemNum1 );
		dest.Write( itemIdx1 );
		dest.Write( itemType2 );
		dest.Write( itemNum2 );
		dest.Write( itemIdx2 );
		dest.Write( itemType3 );
		dest.Write( itemNum3 );
		dest.Write( itemIdx3 );
		dest.Write( oil );
		dest.Write( nextRecoveryOilTime );
		dest.Write( userIdx1 );
		dest.WriteString16( userId1 );
		dest.Write( userRank1 );
		dest.WriteString16( userName1 );
		dest.Write( userRecord1 );
		dest.Write( charItemIdx1 );
		dest.Write( kartItemIdx1 );
		dest.Write( kartStar1 );
		dest.Write( userIdx2 );
		dest.WriteString16( userId2 );
		dest.Write( userRank2 );
		dest.WriteString16( userName2 );
		dest.Write( userRecord2 );
		dest.Write( charItemIdx2 );
		dest.Write( kartItemIdx2 );
		dest.Write( kartStar2 );
		dest.Write( userIdx3 );
		dest.WriteString16( userId3 );
		dest.Write( userRank3 );
		dest.WriteString16( userName3 );
		dest.Write( userRecord3 );
		dest.Write( charItemIdx3 );
		dest.Write( kartItemIdx3 );
		dest.Write( kartStar3 );
		dest.Write( userIdx4 );
		dest.WriteString16( userId4 );
		dest.Write( userRank4 );
		dest.WriteString16( userName4 );
		dest.Write( userRecord4 );
		dest.Write( charItemIdx4 );
		dest.Write( kartItemIdx4 );
		dest.Write( kartStar4 );
		dest.Write( addKartExp );
		// The nested item uses its SelriRex Write overload here, so its bytes sit between
		// addKartExp and addPvpPoint exactly where the SelriRex Read expects them.
		kartUserItem.Write( dest );
		dest.Write( addPvpPoint );
		dest.Write( streakCount );
		dest.Write( lucciAddRate );
		dest.Write( rushPointAddRate );
		// Logged after the final field is written, as the send-side counterpart of ReceiveMessage
		// in the SelriRex Read. If any write throws, nothing is logged.
		WriteLogToFile.Instance.SendMessage( this );
		return this;
	}
}
}
