/*
 * Holds one reply record of forty-four numbered values and moves it between memory and a binary
 * stream. The values are scalar numbers and flags, two UTF-8 strings and five keyed maps. Read
 * fills an existing instance in one fixed slot order, and Write emits that same order. Each has a
 * BinaryReader/BinaryWriter overload and a SelriRex stream overload, and the pair in use must
 * agree byte for byte. Copy and Reuse let one instance be refilled rather than reallocated, and
 * ToString and ToStringXml render the current values as text. The BinaryReader Read writes a log
 * line through ToString each time it finishes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using SelriRex;


namespace Protocol {
    /// <summary>
    /// Packet type whose fields carry InvarRule slot numbers 0 to 43. The slot number equals the
    /// field's position in Read and Write, so the attribute list is also a map of the wire layout.
    /// Getters and setters add no checks: any value the declared type allows, negatives and null
    /// references included, is stored and later written or rendered as it is.
    /// </summary>
    public sealed class GetInfoRep : RushPacket {
        /// <summary>
        /// The first InvarRule argument names the wire type and the second the slot. Slot 0 is an
        /// int32, read with ReadInt32 and written as four bytes, so code occupies the first four
        /// bytes of every message.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetCode() {
            return code;
        }
        [Invar.InvarRule("int32", "1")]
        public int GetRushPoint() {
            return rushPoint;
        }
        [Invar.InvarRule("int32", "2")]
        public int GetLucci() {
            return lucci;
        }
        [Invar.InvarRule("int32", "3")]
        public int GetWin() {
            return win;
        }
        [Invar.InvarRule("int32", "4")]
        public int GetLose() {
            return lose;
        }
        [Invar.InvarRule("int32", "5")]
        public int GetLastMessageNum() {
            return lastMessageNum;
        }
        /// <summary>
        /// Returns the text decoded from the length-prefixed UTF-8 block in slot 6. It is empty
        /// before any Read, and also after a Read whose length prefix was zero.
        /// </summary>
        [Invar.InvarRule("string", "6")]
        public string GetName() {
            return name;
        }
        [Invar.InvarRule("int32", "7")]
        public int GetVipLevel() {
            return vipLevel;
        }
        [Invar.InvarRule("int32", "8")]
        public int GetSilverRechargeTotalNum() {
            return silverRechargeTotalNum;
        }
        /// <summary>
        /// Returns the live dictionary, not a snapshot, so edits by the caller change what the next
        /// Write sends. Read, Copy and Reuse clear and refill this same object, so a reference held
        /// across those calls sees its contents replaced.
        /// </summary>
        [Invar.InvarRule("map<int64,Protocol.UserItem>", "9")]
        public System.Collections.Generic.Dictionary<long, UserItem> GetUserItemDic() {
            return userItemDic;
        }
        [Invar.InvarRule("int32", "10")]
        public int GetUserIdx() {
            return userIdx;
        }
        [Invar.InvarRule("int32", "11")]
        public int GetSilver() {
            return silver;
        }
        /// <summary>
        /// Slot 12 is int16, so it is held as short and takes two bytes on the wire; values above
        /// 32767 cannot be carried.
        /// </summary>
        [Invar.InvarRule("int16", "12")]
        public short GetFriendLimit() {
            return friendLimit;
        }
        [Invar.InvarRule("string", "13")]
        public string GetChargeNotifyIP() {
            return chargeNotifyIP;
        }
        [Invar.InvarRule("int32", "14")]
        public int GetChargeNotifyPort() {
            return chargeNotifyPort;
        }
        /// <summary>
        /// Slot 15 is tagged int8 but held as an unsigned byte, so it stores 0 to 255 and takes one
        /// byte on the wire. Slots 17 and 20 follow the same rule.
        /// </summary>
        [Invar.InvarRule("int8", "15")]
        public byte GetCyletixMobilePlatformStatus() {
            return cyletixMobilePlatformStatus;
        }
        [Invar.InvarRule("int64", "16")]
        public long GetFaceImgIdx() {
            return faceImgIdx;
        }
        [Invar.InvarRule("int8", "17")]
        public byte GetPower() {
            return power;
        }
        [Invar.InvarRule("int32", "18")]
        public int GetPoint() {
            return point;
        }
        [Invar.InvarRule("int32", "19")]
        public int GetBuyPowerCount() {
            return buyPowerCount;
        }
        [Invar.InvarRule("int8", "20")]
        public byte GetBuyFriendCount() {
            return buyFriendCount;
        }
        [Invar.InvarRule("int32", "21")]
        public int GetOil() {
            return oil;
        }
        [Invar.InvarRule("int32", "22")]
        public int GetNextRecoveryOilTime() {
            return nextRecoveryOilTime;
        }
        /// <summary>
        /// Slots 23 to 26 are int64, eight bytes each on the wire. Like the int32 slots they start
        /// at -1 until a Read or setter changes them.
        /// </summary>
        [Invar.InvarRule("int64", "23")]
        public long GetItemChar() {
            return itemChar;
        }
        [Invar.InvarRule("int64", "24")]
        public long GetItemKart() {
            return itemKart;
        }
        [Invar.InvarRule("int64", "25")]
        public long GetItemEngine() {
            return itemEngine;
        }
        [Invar.InvarRule("int64", "26")]
        public long GetItemType() {
            return itemType;
        }
        /// <summary>
        /// Slots 27 to 29 are int16 and use two bytes each, the same as slot 12.
        /// </summary>
        [Invar.InvarRule("int16", "27")]
        public short GetActive() {
            return active;
        }
        [Invar.InvarRule("int16", "28")]
        public short GetItemCharLimit() {
            return itemCharLimit;
        }
        [Invar.InvarRule("int16", "29")]
        public short GetItemKartLimit() {
            return itemKartLimit;
        }
        [Invar.InvarRule("int32", "30")]
        public int GetGem() {
            return gem;
        }
        [Invar.InvarRule("int32", "31")]
        public int GetExchange_ticket() {
            return exchange_ticket;
        }
        /// <summary>
        /// Unlike slot 9, whose keys are int64, this map and slots 34, 35 and 42 use int32 keys of
        /// four bytes each.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.UserItemCount>", "32")]
        public System.Collections.Generic.Dictionary<int, UserItemCount> GetUserItemCountDic() {
            return userItemCountDic;
        }
        [Invar.InvarRule("int32", "33")]
        public int GetReputation() {
            return reputation;
        }
        [Invar.InvarRule("map<int32,Protocol.UserPves>", "34")]
        public System.Collections.Generic.Dictionary<int, UserPves> GetUserPveDic() {
            return userPveDic;
        }
        [Invar.InvarRule("map<int32,Protocol.UserPveDetail>", "35")]
        public System.Collections.Generic.Dictionary<int, UserPveDetail> GetUserPveDetailDic() {
            return userPveDetailDic;
        }
        [Invar.InvarRule("int32", "36")]
        public int GetGameItemIdx1() {
            return gameItemIdx1;
        }
        [Invar.InvarRule("int32", "37")]
        public int GetGameItemIdx2() {
            return gameItemIdx2;
        }
        /// <summary>
        /// A bool slot takes one byte on the wire. BinaryReader.ReadBoolean returns true for any
        /// non-zero byte, so only 0 reads back as false.
        /// </summary>
        [Invar.InvarRule("bool", "38")]
        public bool GetCanMark() {
            return canMark;
        }
        [Invar.InvarRule("int32", "39")]
        public int GetMarkNum() {
            return markNum;
        }
        [Invar.InvarRule("int32", "40")]
        public int GetMonthCardLeftSeconds() {
            return monthCardLeftSeconds;
        }
        [Invar.InvarRule("bool", "41")]
        public bool GetIsForeverCardUser() {
            return isForeverCardUser;
        }
        [Invar.InvarRule("map<int32,Protocol.UserMall>", "42")]
        public System.Collections.Generic.Dictionary<int, UserMall> GetUserMallDic() {
            return userMallDic;
        }
        [Invar.InvarRule("int32", "43")]
        public int GetFace() {
            // Slot 43 is the last value in the stream; Read and Write both end on it.
            return face;
        }
        
        
        [Invar.InvarRule("int32", "0")]
        public GetInfoRep SetCode(int value) {
            code = value;
            return this;
        }
        [Invar.InvarRule("int32", "1")]
        public GetInfoRep SetRushPoint(int value) {
            rushPoint = value;
            return this;
        }
        [Invar.InvarRule("int32", "2")]
        public GetInfoRep SetLucci(int value) {
            lucci = value;
            return this;
        }
        [Invar.InvarRule("int32", "3")]
        public GetInfoRep SetWin(int value) {
            win = value;
            return this;
        }
        [Invar.InvarRule("int32", "4")]
        public GetInfoRep SetLose(int value) {
            lose = value;
            return this;
        }
        [Invar.InvarRule("int32", "5")]
        public GetInfoRep SetLastMessageNum(int value) {
            lastMessageNum = value;
            return this;
        }
        [Invar.InvarRule("string", "6")]
        public GetInfoRep SetName(string value) {
            // Write passes name to Encoding.UTF8.GetBytes, which throws ArgumentNullException on
            // null, so a null set here fails at the next Write. An empty string is written as a
            // zero length with no bytes after it.
            name = value;
            return this;
        }
        [Invar.InvarRule("int32", "7")]
        public GetInfoRep SetVipLevel(int value) {
            vipLevel = value;
            return this;
        }
        [Invar.InvarRule("int32", "8")]
        public GetInfoRep SetSilverRechargeTotalNum(int value) {
            silverRechargeTotalNum = value;
            return this;
        }
        [Invar.InvarRule("map<int64,Protocol.UserItem>", "9")]
        public GetInfoRep SetUserItemDic(System.Collections.Generic.Dictionary<long, UserItem> value) {
            userItemDic = value;
            return this;
        }
        [Invar.InvarRule("int32", "10")]
        public GetInfoRep SetUserIdx(int value) {
            userIdx = value;
            return this;
        }
        [Invar.InvarRule("int32", "11")]
        public GetInfoRep SetSilver(int value) {
            silver = value;
            return this;
        }
        [Invar.InvarRule("int16", "12")]
        public GetInfoRep SetFriendLimit(short value) {
            friendLimit = value;
            return this;
        }
        [Invar.InvarRule("string", "13")]
        public GetInfoRep SetChargeNotifyIP(string value) {
            // The same null rule as SetName applies, because Write encodes this string the same
            // way.
            chargeNotifyIP = value;
            return this;
        }
        [Invar.InvarRule("int32", "14")]
        public GetInfoRep SetChargeNotifyPort(int value) {
            chargeNotifyPort = value;
            return this;
        }
        [Invar.InvarRule("int8", "15")]
        public GetInfoRep SetCyletixMobilePlatformStatus(byte value) {
            // Takes a byte, so a caller holding an int must cast it, and values above 255 wrap in
            // the cast before they ever reach the packet.
            cyletixMobilePlatformStatus = value;
            return this;
        }
        [Invar.InvarRule("int64", "16")]
        public GetInfoRep SetFaceImgIdx(long value) {
            faceImgIdx = value;
            return this;
        }
        [Invar.InvarRule("int8", "17")]
        public GetInfoRep SetPower(byte value) {
            power = value;
            return this;
        }
        [Invar.InvarRule("int32", "18")]
        public GetInfoRep SetPoint(int value) {
            point = value;
            return this;
        }
        [Invar.InvarRule("int32", "19")]
        public GetInfoRep SetBuyPowerCount(int value) {
            buyPowerCount = value;
            return this;
        }
        [Invar.InvarRule("int8", "20")]
        public GetInfoRep SetBuyFriendCount(byte value) {
            buyFriendCount = value;
            return this;
        }
        [Invar.InvarRule("int32", "21")]
        public GetInfoRep SetOil(int value) {
            oil = value;
            return this;
        }
        [Invar.InvarRule("int32", "22")]
        public GetInfoRep SetNextRecoveryOilTime(int value) {
            nextRecoveryOilTime = value;
            return this;
        }
        [Invar.InvarRule("int64", "23")]
        public GetInfoRep SetItemChar(long value) {
            itemChar = value;
            return this;
        }
        [Invar.InvarRule("int64", "24")]
        public GetInfoRep SetItemKart(long value) {
            itemKart = value;
            return this;
        }
        [Invar.InvarRule("int64", "25")]
        public GetInfoRep SetItemEngine(long value) {
            itemEngine = value;
            return this;
        }
        [Invar.InvarRule("int64", "26")]
        public GetInfoRep SetItemType(long value) {
            itemType = value;
            return this;
        }
        [Invar.InvarRule("int16", "27")]
        public GetInfoRep SetActive(short value) {
            active = value;
            return this;
        }
        [Invar.InvarRule("int16", "28")]
        public GetInfoRep SetItemCharLimit(short value) {
            itemCharLimit = value;
            return this;
        }
        [Invar.InvarRule("int16", "29")]
        public GetInfoRep SetItemKartLimit(short value) {
            itemKartLimit = value;
            return this;
        }
        [Invar.InvarRule("int32", "30")]
        public GetInfoRep SetGem(int value) {
            gem = value;
            return this;
        }
        [Invar.InvarRule("int32", "31")]
        public GetInfoRep SetExchange_ticket(int value) {
            exchange_ticket = value;
            return this;
        }
        [Invar.InvarRule("map<int32,Protocol.UserItemCount>", "32")]
        public GetInfoRep SetUserItemCountDic(System.Collections.Generic.Dictionary<int, UserItemCount> value) {
            // The same reference rule as SetUserItemDic holds for this map and for the three map
            // setters below it.
            userItemCountDic = value;
            return this;
        }
        [Invar.InvarRule("int32", "33")]
        public GetInfoRep SetReputation(int value) {
            reputation = value;
            return this;
        }
        [Invar.InvarRule("map<int32,Protocol.UserPves>", "34")]
        public GetInfoRep SetUserPveDic(System.Collections.Generic.Dictionary<int, UserPves> value) {
            userPveDic = value;
            return this;
        }
        [Invar.InvarRule("map<int32,Protocol.UserPveDetail>", "35")]
        public GetInfoRep SetUserPveDetailDic(System.Collections.Generic.Dictionary<int, UserPveDetail> value) {
            userPveDetailDic = value;
            return this;
        }
        [Invar.InvarRule("int32", "36")]
        public GetInfoRep SetGameItemIdx1(int value) {
            gameItemIdx1 = value;
            return this;
        }
        [Invar.InvarRule("int32", "37")]
        public GetInfoRep SetGameItemIdx2(int value) {
            gameItemIdx2 = value;
            return this;
        }
        [Invar.InvarRule("bool", "38")]
        public GetInfoRep SetCanMark(bool value) {
            canMark = value;
            return this;
        }
        [Invar.InvarRule("int32", "39")]
        public GetInfoRep SetMarkNum(int value) {
            markNum = value;
            return this;
        }
        [Invar.InvarRule("int32", "40")]
        public GetInfoRep SetMonthCardLeftSeconds(int value) {
            monthCardLeftSeconds = value;
            return this;
        }
        [Invar.InvarRule("bool", "41")]
        public GetInfoRep SetIsForeverCardUser(bool value) {
            isForeverCardUser = value;
            return this;
        }
        [Invar.InvarRule("map<int32,Protocol.UserMall>", "42")]
        public GetInfoRep SetUserMallDic(System.Collections.Generic.Dictionary<int, UserMall> value) {
            userMallDic = value;
            return this;
        }
        [Invar.InvarRule("int32", "43")]
        public GetInfoRep SetFace(int value) {
            face = value;
            return this;
        }
        
        
        
        /// <summary>
        /// Integer fields default to -1, which marks "not received yet". The byte fields
        /// (cyletixMobilePlatformStatus, power, buyFriendCount) default to 0 because a byte cannot
        /// hold -1. Reuse must reset every field to these same defaults.
        /// </summary>
        private int code = -1;
        private int rushPoint = -1;
        private int lucci = -1;
        private int win = -1;
        private int lose = -1;
        private int lastMessageNum = -1;
        /// <summary>
        /// Starting at string.Empty rather than null lets Write and both ToString methods run on a
        /// freshly constructed instance.
        /// </summary>
        private string name = string.Empty;
        private int vipLevel = -1;
        private int silverRechargeTotalNum = -1;
        /// <summary>
        /// The five dictionaries are created once per instance and replaced only by their setters.
        /// Read, Copy and Reuse only clear and refill them.
        /// </summary>
        private System.Collections.Generic.Dictionary<long, UserItem> userItemDic = new System.Collections.Generic.Dictionary<long, UserItem>();
        private int userIdx = -1;
        private int silver = -1;
        private short friendLimit = -1;
        private string chargeNotifyIP = string.Empty;
        private int chargeNotifyPort = -1;
        private byte cyletixMobilePlatformStatus = 0;
        private long faceImgIdx = -1;
        private byte power = 0;
        private int point = -1;
        private int buyPowerCount = -1;
        private byte buyFriendCount = 0;
        private int oil = -1;
        private int nextRecoveryOilTime = -1;
        private long itemChar = -1;
        private long itemKart = -1;
        private long itemEngine = -1;
        private long itemType = -1;
        private short active = -1;
        private short itemCharLimit = -1;
        private short itemKartLimit = -1;
        private int gem = -1;
        private int exchange_ticket = -1;
        private System.Collections.Generic.Dictionary<int, UserItemCount> userItemCountDic = new System.Collections.Generic.Dictionary<int, UserItemCount>();
        private int reputation = -1;
        private System.Collections.Generic.Dictionary<int, UserPves> userPveDic = new System.Collections.Generic.Dictionary<int, UserPves>();
        private System.Collections.Generic.Dictionary<int, UserPveDetail> userPveDetailDic = new System.Collections.Generic.Dictionary<int, UserPveDetail>();
        private int gameItemIdx1 = -1;
        private int gameItemIdx2 = -1;
        private bool canMark = false;
        private int markNum = -1;
        private int monthCardLeftSeconds = -1;
        private bool isForeverCardUser = false;
        private System.Collections.Generic.Dictionary<int, UserMall> userMallDic = new System.Collections.Generic.Dictionary<int, UserMall>();
        private int face = -1;
        
        
        
        
        /// <summary>
        /// Nothing to do here: every field already has its starting value from its initializer.
        /// </summary>
        public GetInfoRep() {
        }
        /// <summary>
        /// Overwrites every slot of this instance from the source and returns this. Scalars and
        /// strings are assigned directly. Each of the five dictionaries is cleared and refilled key
        /// by key, so this instance keeps its own dictionary objects, while the entry values are
        /// added as they are, with no Copy called on them.
        /// </summary>
        public GetInfoRep Copy(GetInfoRep from) {
            // Copying onto itself returns early. Without this check, userItemDic.Clear() would
            // also empty from.userItemDic, since both are the same object, and the loop would add
            // nothing back, losing every entry.
            if (this == from)
                return this;
            // A null source leaves every slot unchanged and returns this instead of throwing.
            if (from == null)
                return this;
            code = from.code;
            rushPoint = from.rushPoint;
            lucci = from.lucci;
            win = from.win;
            lose = from.lose;
            lastMessageNum = from.lastMessageNum;
            name = from.name;
            vipLevel = from.vipLevel;
            silverRechargeTotalNum = from.silverRechargeTotalNum;
            // Cleared first because Dictionary.Add throws ArgumentException on a key that is
            // already present. Keys in the source are unique, so an empty target accepts all of
            // them.
            userItemDic.Clear();
            foreach (KeyValuePair<long, UserItem> _kvp in from.userItemDic) {
                userItemDic.Add(_kvp.Key, _kvp.Value);
            }
            userIdx = from.userIdx;
            silver = from.silver;
            friendLimit = from.friendLimit;
            chargeNotifyIP = from.chargeNotifyIP;
            chargeNotifyPort = from.chargeNotifyPort;
            cyletixMobilePlatformStatus = from.cyletixMobilePlatformStatus;
            faceImgIdx = from.faceImgIdx;
            power = from.power;
            point = from.point;
            buyPowerCount = from.buyPowerCount;
            buyFriendCount = from.buyFriendCount;
            oil = from.oil;
            nextRecoveryOilTime = from.nextRecoveryOilTime;
            itemChar = from.itemChar;
            itemKart = from.itemKart;
            itemEngine = from.itemEngine;
            itemType = from.itemType;
            active = from.active;
            itemCharLimit = from.itemCharLimit;
            itemKartLimit = from.itemKartLimit;
            gem = from.gem;
            exchange_ticket = from.exchange_ticket;
            // This map and the three below follow the same clear-then-add pattern, each in its own
            // slot position.
            userItemCountDic.Clear();
            foreach (KeyValuePair<int, UserItemCount> _kvp in from.userItemCountDic) {
                userItemCountDic.Add(_kvp.Key, _kvp.Value);
            }
            reputation = from.reputation;
            userPveDic.Clear();
            foreach (KeyValuePair<int, UserPves> _kvp in from.userPveDic) {
                userPveDic.Add(_kvp.Key, _kvp.Value);
            }
            userPveDetailDic.Clear();
            foreach (KeyValuePair<int, UserPveDetail> _kvp in from.userPveDetailDic) {
                userPveDetailDic.Add(_kvp.Key, _kvp.Value);
            }
            gameItemIdx1 = from.gameItemIdx1;
            gameItemIdx2 = from.gameItemIdx2;
            canMark = from.canMark;
            markNum = from.markNum;
            monthCardLeftSeconds = from.monthCardLeftSeconds;
            isForeverCardUser = from.isForeverCardUser;
            userMallDic.Clear();
            foreach (KeyValuePair<int, UserMall> _kvp in from.userMallDic) {
                userMallDic.Add(_kvp.Key, _kvp.Value);
            }
            face = from.face;
            return this;
        }
        /// <summary>
        /// Fills this instance from the stream in slot order 0 to 43 and returns it. Scalars are
        /// overwritten directly. A string is an int32 byte count followed by that many UTF-8 bytes.
        /// A map is a four-byte count followed by that many key/value pairs, and each value parses
        /// itself through its own Read. If the stream ends early, the reader throws
        /// EndOfStreamException: slots already assigned keep their new values and later slots keep
        /// their old ones.
        /// </summary>
        public override RushPacket Read(BinaryReader from_) {
            code = from_.ReadInt32();
            rushPoint = from_.ReadInt32();
            lucci = from_.ReadInt32();
            win = from_.ReadInt32();
            lose = from_.ReadInt32();
            lastMessageNum = from_.ReadInt32();
            {
                // Length comes first, then exactly that many bytes are decoded. Example: "Ab"
                // arrives as the int32 2 followed by two bytes; a length of 0 yields an empty
                // string and consumes nothing more.
                int _objlen = from_.ReadInt32();
                name = Encoding.UTF8.GetString(from_.ReadBytes(_objlen));
            }
            vipLevel = from_.ReadInt32();
            silverRechargeTotalNum = from_.ReadInt32();
            // Cleared before the count is read, so entries from an earlier Read or setter never
            // survive into this message.
            userItemDic.Clear();
            {
                // The count is read as uint while Write emits Dictionary.Count as an int. Both
                // take four bytes, so a count of 3 written as int reads back as 3u.
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    long key = from_.ReadInt64();
                    // A fresh value object is made for each entry and parsed from the same stream.
                    // The next key is read from wherever that value's Read leaves the stream, so a
                    // nested layout change shifts every slot after it.
                    UserItem value = new UserItem();
                    value.Read(from_);
                    // A repeated key overwrites the earlier entry. Example: keys 7 then 7 carrying
                    // A then B leave one entry holding B. Write then emits a count of 1, so
                    // writing the packet back produces fewer bytes than were read.
                    if (!userItemDic.ContainsKey(key))
                        userItemDic.Add(key, value);
                    else
                        userItemDic[key] = value;
                }
            }
            userIdx = from_.ReadInt32();
            silver = from_.ReadInt32();
            // Two bytes for the int16 slot, then the second length-prefixed string.
            friendLimit = from_.ReadInt16();
            {
                int _objlen = from_.ReadInt32();
                chargeNotifyIP = Encoding.UTF8.GetString(from_.ReadBytes(_objlen));
            }
            chargeNotifyPort = from_.ReadInt32();
            // Single-byte reads. Because slots 15, 17 and 20 are unsigned, a wire byte of 255
            // stays 255 and does not become -1.
            cyletixMobilePlatformStatus = from_.ReadByte();
            faceImgIdx = from_.ReadInt64();
            power = from_.ReadByte();
            point = from_.ReadInt32();
            buyPowerCount = from_.ReadInt32();
            buyFriendCount = from_.ReadByte();
            oil = from_.ReadInt32();
            nextRecoveryOilTime = from_.ReadInt32();
            itemChar = from_.ReadInt64();
            itemKart = from_.ReadInt64();
            itemEngine = from_.ReadInt64();
            itemType = from_.ReadInt64();
            active = from_.ReadInt16();
            itemCharLimit = from_.ReadInt16();
            itemKartLimit = from_.ReadInt16();
            gem = from_.ReadInt32();
            exchange_ticket = from_.ReadInt32();
            // Same parse as the first map, but keys are int32, four bytes each.
            userItemCountDic.Clear();
            {
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    int key = from_.ReadInt32();
                    UserItemCount value = new UserItemCount();
                    value.Read(from_);
                    if (!userItemCountDic.ContainsKey(key))
                        userItemCountDic.Add(key, value);
                    else
                        userItemCountDic[key] = value;
                }
            }
            // Slot 33 sits between the two maps, so its four bytes must be read before the
            // userPveDic count.
            reputation = from_.ReadInt32();
            userPveDic.Clear();
            {
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    int key = from_.ReadInt32();
                    UserPves value = new UserPves();
                    value.Read(from_);
                    if (!userPveDic.ContainsKey(key))
                        userPveDic.Add(key, value);
                    else
                        userPveDic[key] = value;
                }
            }
            // Slots 34 and 35 are two maps with no scalar between them; the second count directly
            // follows the last value of the first map.
            userPveDetailDic.Clear();
            {
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    int key = from_.ReadInt32();
                    UserPveDetail value = new UserPveDetail();
                    value.Read(from_);
                    if (!userPveDetailDic.ContainsKey(key))
                        userPveDetailDic.Add(key, value);
                    else
                        userPveDetailDic[key] = value;
                }
            }
            gameItemIdx1 = from_.ReadInt32();
            gameItemIdx2 = from_.ReadInt32();
            // ReadBoolean consumes one byte and returns true for any non-zero value.
            canMark = from_.ReadBoolean();
            markNum = from_.ReadInt32();
            monthCardLeftSeconds = from_.ReadInt32();
            isForeverCardUser = from_.ReadBoolean();
            // The last map, slot 42, comes after both bool slots and before the final int32.
            userMallDic.Clear();
            {
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    int key = from_.ReadInt32();
                    UserMall value = new UserMall();
                    value.Read(from_);
                    if (!userMallDic.ContainsKey(key))
                        userMallDic.Add(key, value);
                    else
                        userMallDic[key] = value;
                }
            }
            face = from_.ReadInt32();
            // The whole message is logged once every slot is in. Map entries never reach this log
            // line, because ToString reduces each map to its count.
            Log.Logger.Info("{0}", this.ToString());
            return this;
        }
                                               /// <summary>
                                               /// Restores every slot to its initializer value and
                                               /// returns this, so a pooled instance behaves as if
                                               /// newly constructed. The dictionary objects
                                               /// themselves are kept and emptied, so a caller still
                                               /// holding one from a getter or setter sees it become
                                               /// empty.
                                               /// </summary>
                                               public GetInfoRep Reuse() {
            code = -1;
            rushPoint = -1;
            lucci = -1;
            win = -1;
            lose = -1;
            lastMessageNum = -1;
            name = string.Empty;
            vipLevel = -1;
            silverRechargeTotalNum = -1;
            userItemDic.Clear();
            userIdx = -1;
            silver = -1;
            friendLimit = -1;
            chargeNotifyIP = string.Empty;
            chargeNotifyPort = -1;
            cyletixMobilePlatformStatus = 0;
            faceImgIdx = -1;
            power = 0;
            point = -1;
            buyPowerCount = -1;
            buyFriendCount = 0;
            oil = -1;
            nextRecoveryOilTime = -1;
            itemChar = -1;
            itemKart = -1;
            itemEngine = -1;
            itemType = -1;
            active = -1;
            itemCharLimit = -1;
            itemKartLimit = -1;
            gem = -1;
            exchange_ticket = -1;
            userItemCountDic.Clear();
            reputation = -1;
            userPveDic.Clear();
            userPveDetailDic.Clear();
            gameItemIdx1 = -1;
            gameItemIdx2 = -1;
            canMark = false;
            markNum = -1;
            monthCardLeftSeconds = -1;
            isForeverCardUser = false;
            userMallDic.Clear();
            face = -1;
            return this;
        }
        /// <summary>
        /// Emits the slots in the same order Read consumes them and returns this. With a
        /// BinaryWriter, ints take four little-endian bytes, longs eight, shorts two, and byte and
        /// bool slots one each. Example: the first six int32 slots take 24 bytes before the name's
        /// length prefix.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest) {
            dest.Write(code);
            dest.Write(rushPoint);
            dest.Write(lucci);
            dest.Write(win);
            dest.Write(lose);
            dest.Write(lastMessageNum);
            {
                // The prefix is the byte count, not the character count: two Greek letters give a
                // prefix of 4. Read depends on this byte count to know where the next slot starts.
                byte[] _obj = Encoding.UTF8.GetBytes(name);
                dest.Write(_obj.Length);
                dest.Write(_obj);
            }
            dest.Write(vipLevel);
            dest.Write(silverRechargeTotalNum);
            // Count goes out as an int, and Read takes the same four bytes as uint. Pair order on
            // the wire follows dictionary enumeration, which Read does not depend on because it
            // stores entries by key.
            dest.Write(userItemDic.Count);
            foreach (KeyValuePair<long, UserItem> _kvp in userItemDic) {
                long key = _kvp.Key;
                dest.Write(key);
                // Each value writes its own bytes right after its key, mirroring how Read parses a
                // value straight after reading its key.
                _kvp.Value.Write(dest);
            }
            dest.Write(userIdx);
            dest.Write(silver);
            // Written as two bytes because friendLimit is a short; changing its type would change
            // the write width and shift every later slot.
            dest.Write(friendLimit);
            {
                byte[] _obj = Encoding.UTF8.GetBytes(chargeNotifyIP);
                dest.Write(_obj.Length);
                dest.Write(_obj);
            }
            dest.Write(chargeNotifyPort);
            // These three slots are bytes and take one byte each; their order here must match Read
            // exactly.
            dest.Write(cyletixMobilePlatformStatus);
            dest.Write(faceImgIdx);
            dest.Write(power);
            dest.Write(point);
            dest.Write(buyPowerCount);
            dest.Write(buyFriendCount);
            dest.Write(oil);
            dest.Write(nextRecoveryOilTime);
            dest.Write(itemChar);
            dest.Write(itemKart);
            dest.Write(itemEngine);
            dest.Write(itemType);
            dest.Write(active);
            dest.Write(itemCharLimit);
            dest.Write(itemKartLimit);
            dest.Write(gem);
            dest.Write(exchange_ticket);
            // Key then value for each entry, the same pattern for all four remaining maps; only
            // the key width differs from slot 9.
            dest.Write(userItemCountDic.Count);
            foreach (KeyValuePair<int, UserItemCount> _kvp in userItemCountDic) {
                int key = _kvp.Key;
                dest.Write(key);
                _kvp.Value.Write(dest);
            }
            dest.Write(reputation);
            // reputation is written between the two maps, matching its slot 33 position in Read.
            dest.Write(userPveDic.Count);
            foreach (KeyValuePair<int, UserPves> _kvp in userPveDic) {
                int key = _kvp.Key;
                dest.Write(key);
                _kvp.Value.Write(dest);
            }
            // The second map's count follows the last value of userPveDic directly.
            dest.Write(userPveDetailDic.Count);
            foreach (KeyValuePair<int, UserPveDetail> _kvp in userPveDetailDic) {
                int key = _kvp.Key;
                dest.Write(key);
                _kvp.Value.Write(dest);
            }
            dest.Write(gameItemIdx1);
            dest.Write(gameItemIdx2);
            // With a BinaryWriter a bool is one byte, 1 for true and 0 for false.
            dest.Write(canMark);
            dest.Write(markNum);
            dest.Write(monthCardLeftSeconds);
            dest.Write(isForeverCardUser);
            // The last map comes before the final int32 slot.
            dest.Write(userMallDic.Count);
            foreach (KeyValuePair<int, UserMall> _kvp in userMallDic) {
                int key = _kvp.Key;
                dest.Write(key);
                _kvp.Value.Write(dest);
            }
            // The message ends after slot 43, with no trailer or total length; the reader must
            // know where the message ends by other means.
            dest.Write(face);
            return this;
        }
        /// <summary>
        /// Same layout and duplicate-key rule as the BinaryReader overload, reading through the
        /// SelriRex stream reader. The two overloads must be kept identical field for field.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            code = from_.ReadInt32();
            rushPoint = from_.ReadInt32();
            lucci = from_.ReadInt32();
            win = from_.ReadInt32();
            lose = from_.ReadInt32();
            lastMessageNum = from_.ReadInt32();
            {
                // Same length-then-UTF-8 string layout as the BinaryReader overload, read through
                // the SelriRex reader.
                int _objlen = from_.ReadInt32();
                name = Encoding.UTF8.GetString(from_.ReadBytes(_objlen));
            }
            vipLevel = from_.ReadInt32();
            silverRechargeTotalNum = from_.ReadInt32();
            userItemDic.Clear();
            {
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    long key = from_.ReadInt64();
                    UserItem value = new UserItem();
                    // The value parses through the DataStreamReader overload of its own Read, so
                    // nested entries use the same stream type as this packet.
                    value.Read(from_);
                    if (!userItemDic.ContainsKey(key))
                        userItemDic.Add(key, value);
                    else
                        userItemDic[key] = value;
                }
            }
            userIdx = from_.ReadInt32();
            silver = from_.ReadInt32();
            friendLimit = from_.ReadInt16();
            {
                int _objlen = from_.ReadInt32();
                chargeNotifyIP = Encoding.UTF8.GetString(from_.ReadBytes(_objlen));
            }
            chargeNotifyPort = from_.ReadInt32();
            cyletixMobilePlatformStatus = from_.ReadByte();
            faceImgIdx = from_.ReadInt64();
            power = from_.ReadByte();
            point = from_.ReadInt32();
            buyPowerCount = from_.ReadInt32();
            buyFriendCount = from_.ReadByte();
            oil = from_.ReadInt32();
            nextRecoveryOilTime = from_.ReadInt32();
            itemChar = from_.ReadInt64();
            itemKart = from_.ReadInt64();
            itemEngine = from_.ReadInt64();
            itemType = from_.ReadInt64();
            active = from_.ReadInt16();
            itemCharLimit = from_.ReadInt16();
            itemKartLimit = from_.ReadInt16();
            gem = from_.ReadInt32();
            exchange_ticket = from_.ReadInt32();
            userItemCountDic.Clear();
            {
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    int key = from_.ReadInt32();
                    UserItemCount value = new UserItemCount();
                    value.Read(from_);
                    if (!userItemCountDic.ContainsKey(key))
                        userItemCountDic.Add(key, value);
                    else
                        userItemCountDic[key] = value;
                }
            }
            reputation = from_.ReadInt32();
            userPveDic.Clear();
            {
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    int key = from_.ReadInt32();
                    UserPves value = new UserPves();
                    value.Read(from_);
                    if (!userPveDic.ContainsKey(key))
                        userPveDic.Add(key, value);
                    else
                        userPveDic[key] = value;
                }
            }
            userPveDetailDic.Clear();
            {
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    int key = from_.ReadInt32();
                    UserPveDetail value = new UserPveDetail();
                    value.Read(from_);
                    if (!userPveDetailDic.ContainsKey(key))
                        userPveDetailDic.Add(key, value);
                    else
                        userPveDetailDic[key] = value;
                }
            }
            gameItemIdx1 = from_.ReadInt32();
            gameItemIdx2 = from_.ReadInt32();
            canMark = from_.ReadBoolean();
            markNum = from_.ReadInt32();
            monthCardLeftSeconds = from_.ReadInt32();
            isForeverCardUser = from_.ReadBoolean();
            userMallDic.Clear();
            {
                uint _objlen1 = from_.ReadUInt32();
                for (uint _idx = 0; _idx < _objlen1; ++ _idx) {
                    int key = from_.ReadInt32();
                    UserMall value = new UserMall();
                    value.Read(from_);
                    if (!userMallDic.ContainsKey(key))
                        userMallDic.Add(key, value);
                    else
                        userMallDic[key] = value;
                }
            }
            face = from_.ReadInt32();
            // This overload returns without the log call that the BinaryReader overload makes.
            return this;
        }
        /// <summary>
        /// Mirror of the BinaryWriter overload for the SelriRex stream writer. Any change to field
        /// order must be applied to both.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest) {
            dest.Write(code);
            dest.Write(rushPoint);
            dest.Write(lucci);
            dest.Write(win);
            dest.Write(lose);
            dest.Write(lastMessageNum);
            {
                byte[] _obj = Encoding.UTF8.GetBytes(name);
                dest.Write(_obj.Length);
                dest.Write(_obj);
            }
            dest.Write(vipLevel);
            dest.Write(silverRechargeTotalNum);
            dest.Write(userItemDic.Count);
            foreach (KeyValuePair<long, UserItem> _kvp in userItemDic) {
                long key = _kvp.Key;
                dest.Write(key);
                // Nested values write through their own DataStreamWriter overload, so the whole
                // message goes through one writer type.
                _kvp.Value.Write(dest);
            }
            dest.Write(userIdx);
            dest.Write(silver);
            dest.Write(friendLimit);
            {
                byte[] _obj = Encoding.UTF8.GetBytes(chargeNotifyIP);
                dest.Write(_obj.Length);
                dest.Write(_obj);
            }
            dest.Write(chargeNotifyPort);
            dest.Write(cyletixMobilePlatformStatus);
            dest.Write(faceImgIdx);
            dest.Write(power);
            dest.Write(point);
            dest.Write(buyPowerCount);
            dest.Write(buyFriendCount);
            dest.Write(oil);
            dest.Write(nextRecoveryOilTime);
            dest.Write(itemChar);
            dest.Write(itemKart);
            dest.Write(itemEngine);
            dest.Write(itemType);
            dest.Write(active);
            dest.Write(itemCharLimit);
            dest.Write(itemKartLimit);
            dest.Write(gem);
            dest.Write(exchange_ticket);
            dest.Write(userItemCountDic.Count);
            foreach (KeyValuePair<int, UserItemCount> _kvp in userItemCountDic) {
                int key = _kvp.Key;
                dest.Write(key);
                _kvp.Value.Write(dest);
            }
            dest.Write(reputation);
            dest.Write(userPveDic.Count);
            foreach (KeyValuePair<int, UserPves> _kvp in userPveDic) {
                int key = _kvp.Key;
                dest.Write(key);
                _kvp.Value.Write(dest);
            }
            dest.Write(userPveDetailDic.Count);
            foreach (KeyValuePair<int, UserPveDetail> _kvp in userPveDetailDic) {
                int key = _kvp.Key;
                dest.Write(key);
                _kvp.Value.Write(dest);
            }
            dest.Write(gameItemIdx1);
            dest.Write(gameItemIdx2);
            dest.Write(canMark);
            dest.Write(markNum);
            dest.Write(monthCardLeftSeconds);
            dest.Write(isForeverCardUser);
            dest.Write(userMallDic.Count);
            foreach (KeyValuePair<int, UserMall> _kvp in userMallDic) {
                int key = _kvp.Key;
                dest.Write(key);
                _kvp.Value.Write(dest);
            }
            dest.Write(face);
            return this;
        }
        /// <summary>
        /// Builds one line of the form { Protocol.GetInfoRep, code:0, rushPoint:-1, ... } with
        /// every slot in wire order. Type.ToString supplies the namespace-qualified type name at
        /// the start.
        /// </summary>
        public override string ToString() {
            StringBuilder sb_ = new StringBuilder();
            sb_.Append("{ ");
            sb_.Append(this.GetType().ToString());
            sb_.Append(", code:");
            sb_.Append(code.ToString());
            sb_.Append(", rushPoint:");
            sb_.Append(rushPoint.ToString());
            sb_.Append(", lucci:");
            sb_.Append(lucci.ToString());
            sb_.Append(", win:");
            sb_.Append(win.ToString());
            sb_.Append(", lose:");
            sb_.Append(lose.ToString());
            sb_.Append(", lastMessageNum:");
            sb_.Append(lastMessageNum.ToString());
            sb_.Append(", name:");
            // Strings are wrapped in double quotes as they are, with no escaping of quotes inside
            // them.
            sb_.Append("\"" + name + "\"");
            sb_.Append(", vipLevel:");
            sb_.Append(vipLevel.ToString());
            sb_.Append(", silverRechargeTotalNum:");
            sb_.Append(silverRechargeTotalNum.ToString());
            sb_.Append(", userItemDic:");
            // Maps show only their entry count. Example: three items render as userItemDic:[3],
            // and their contents are left out.
            sb_.Append("[" + userItemDic.Count + "]");
            sb_.Append(", userIdx:");
            sb_.Append(userIdx.ToString());
            sb_.Append(", silver:");
            sb_.Append(silver.ToString());
            sb_.Append(", friendLimit:");
            sb_.Append(friendLimit.ToString());
            sb_.Append(", chargeNotifyIP:");
            sb_.Append("\"" + chargeNotifyIP + "\"");
            sb_.Append(", chargeNotifyPort:");
            sb_.Append(chargeNotifyPort.ToString());
            sb_.Append(", cyletixMobilePlatformStatus:");
            sb_.Append(cyletixMobilePlatformStatus.ToString());
            sb_.Append(", faceImgIdx:");
            sb_.Append(faceImgIdx.ToString());
            sb_.Append(", power:");
            sb_.Append(power.ToString());
            sb_.Append(", point:");
            sb_.Append(point.ToString());
            sb_.Append(", buyPowerCount:");
            sb_.Append(buyPowerCount.ToString());
            sb_.Append(", buyFriendCount:");
            sb_.Append(buyFriendCount.ToString());
            sb_.Append(", oil:");
            sb_.Append(oil.ToString());
            sb_.Append(", nextRecoveryOilTime:");
            sb_.Append(nextRecoveryOilTime.ToString());
            sb_.Append(", itemChar:");
            sb_.Append(itemChar.ToString());
            sb_.Append(", itemKart:");
            sb_.Append(itemKart.ToString());
            sb_.Append(", itemEngine:");
            sb_.Append(itemEngine.ToString());
            sb_.Append(", itemType:");
            sb_.Append(itemType.ToString());
            sb_.Append(", active:");
            sb_.Append(active.ToString());
            sb_.Append(", itemCharLimit:");
            sb_.Append(itemCharLimit.ToString());
            sb_.Append(", itemKartLimit:");
            sb_.Append(itemKartLimit.ToString());
            sb_.Append(", gem:");
            sb_.Append(gem.ToString());
            sb_.Append(", exchange_ticket:");
            sb_.Append(exchange_ticket.ToString());
            sb_.Append(", userItemCountDic:");
            sb_.Append("[" + userItemCountDic.Count + "]");
            sb_.Append(", reputation:");
            sb_.Append(reputation.ToString());
            sb_.Append(", userPveDic:");
            sb_.Append("[" + userPveDic.Count + "]");
            sb_.Append(", userPveDetailDic:");
            sb_.Append("[" + userPveDetailDic.Count + "]");
            sb_.Append(", gameItemIdx1:");
            sb_.Append(gameItemIdx1.ToString());
            sb_.Append(", gameItemIdx2:");
            sb_.Append(gameItemIdx2.ToString());
            sb_.Append(", canMark:");
            sb_.Append(canMark.ToString());
            sb_.Append(", markNum:");
            sb_.Append(markNum.ToString());
            sb_.Append(", monthCardLeftSeconds:");
            sb_.Append(monthCardLeftSeconds.ToString());
            sb_.Append(", isForeverCardUser:");
            sb_.Append(isForeverCardUser.ToString());
            sb_.Append(", userMallDic:");
            sb_.Append("[" + userMallDic.Count + "]");
            sb_.Append(", face:");
            sb_.Append(face.ToString());
            // The closing brace is preceded by a space, matching the "{ " that opened the line.
            sb_.Append(" }");
            return sb_.ToString();
        }
        /// <summary>
        /// Renders one XML element whose tag is the name argument. Every scalar and string slot
        /// becomes an attribute, and every non-empty map becomes a child element. Attributes and
        /// children are gathered in two separate builders and joined at the end, so the children
        /// follow the opening tag even though the code produces them between attributes.
        /// </summary>
        public string ToStringXml(string name) {
            StringBuilder sb_ = new StringBuilder();
            StringBuilder attr_ = new StringBuilder();
            StringBuilder elem_ = new StringBuilder();
            attr_.Append(" code=\"");
            attr_.Append(code.ToString());
            attr_.Append("\"");
            attr_.Append(" rushPoint=\"");
            attr_.Append(rushPoint.ToString());
            attr_.Append("\"");
            attr_.Append(" lucci=\"");
            attr_.Append(lucci.ToString());
            attr_.Append("\"");
            attr_.Append(" win=\"");
            attr_.Append(win.ToString());
            attr_.Append("\"");
            attr_.Append(" lose=\"");
            attr_.Append(lose.ToString());
            attr_.Append("\"");
            attr_.Append(" lastMessageNum=\"");
            attr_.Append(lastMessageNum.ToString());
            attr_.Append("\"");
            attr_.Append(" name=\"");
            // this.name is needed here because the parameter hides the field; a bare name would
            // put the tag argument into the attribute instead of the stored string.
            attr_.Append(this.name);
            attr_.Append("\"");
            attr_.Append(" vipLevel=\"");
            attr_.Append(vipLevel.ToString());
            attr_.Append("\"");
            attr_.Append(" silverRechargeTotalNum=\"");
            attr_.Append(silverRechargeTotalNum.ToString());
            attr_.Append("\"");
            // An empty map adds nothing, not even an empty wrapper element. That is how a packet
            // with all five maps empty ends up as a self-closing tag.
            if (userItemDic.Count > 0) {
                elem_.Append("<userItemDic>");
                foreach (KeyValuePair<long, UserItem> _kvp in userItemDic) {
                    long k1 = _kvp.Key;
                    // Each entry adds a k1 element carrying the key in its value attribute,
                    // followed by the value's own XML under the tag v1.
                    elem_.Append("<k1 value=\"");
                    elem_.Append(k1.ToString());
                    elem_.Append("\">");
                    UserItem v1 = _kvp.Value;
                    elem_.Append(v1.ToStringXml("v1"));
                }
                elem_.Append("</userItemDic>");
            }
            attr_.Append(" userIdx=\"");
            attr_.Append(userIdx.ToString());
            attr_.Append("\"");
            attr_.Append(" silver=\"");
            attr_.Append(silver.ToString());
            attr_.Append("\"");
            attr_.Append(" friendLimit=\"");
            attr_.Append(friendLimit.ToString());
            attr_.Append("\"");
            attr_.Append(" chargeNotifyIP=\"");
            // The string is inserted between the quotes as it is, like the name attribute above.
            attr_.Append(chargeNotifyIP);
            attr_.Append("\"");
            attr_.Append(" chargeNotifyPort=\"");
            attr_.Append(chargeNotifyPort.ToString());
            attr_.Append("\"");
            attr_.Append(" cyletixMobilePlatformStatus=\"");
            attr_.Append(cyletixMobilePlatformStatus.ToString());
            attr_.Append("\"");
            attr_.Append(" faceImgIdx=\"");
            attr_.Append(faceImgIdx.ToString());
            attr_.Append("\"");
            attr_.Append(" power=\"");
            attr_.Append(power.ToString());
            attr_.Append("\"");
            attr_.Append(" point=\"");
            attr_.Append(point.ToString());
            attr_.Append("\"");
            attr_.Append(" buyPowerCount=\"");
            attr_.Append(buyPowerCount.ToString());
            attr_.Append("\"");
            attr_.Append(" buyFriendCount=\"");
            attr_.Append(buyFriendCount.ToString());
            attr_.Append("\"");
            attr_.Append(" oil=\"");
            attr_.Append(oil.ToString());
            attr_.Append("\"");
            attr_.Append(" nextRecoveryOilTime=\"");
            attr_.Append(nextRecoveryOilTime.ToString());
            attr_.Append("\"");
            attr_.Append(" itemChar=\"");
            attr_.Append(itemChar.ToString());
            attr_.Append("\"");
            attr_.Append(" itemKart=\"");
            attr_.Append(itemKart.ToString());
            attr_.Append("\"");
            attr_.Append(" itemEngine=\"");
            attr_.Append(itemEngine.ToString());
            attr_.Append("\"");
            attr_.Append(" itemType=\"");
            attr_.Append(itemType.ToString());
            attr_.Append("\"");
            attr_.Append(" active=\"");
            attr_.Append(active.ToString());
            attr_.Append("\"");
            attr_.Append(" itemCharLimit=\"");
            attr_.Append(itemCharLimit.ToString());
            attr_.Append("\"");
            attr_.Append(" itemKartLimit=\"");
            attr_.Append(itemKartLimit.ToString());
            attr_.Append("\"");
            attr_.Append(" gem=\"");
            attr_.Append(gem.ToString());
            attr_.Append("\"");
            attr_.Append(" exchange_ticket=\"");
            attr_.Append(exchange_ticket.ToString());
            attr_.Append("\"");
            // The same entry rendering as slot 9, with int32 keys.
            if (userItemCountDic.Count > 0) {
                elem_.Append("<userItemCountDic>");
                foreach (KeyValuePair<int, UserItemCount> _kvp in userItemCountDic) {
                    int k1 = _kvp.Key;
                    elem_.Append("<k1 value=\"");
                    elem_.Append(k1.ToString());
                    elem_.Append("\">");
                    UserItemCount v1 = _kvp.Value;
                    elem_.Append(v1.ToStringXml("v1"));
                }
                elem_.Append("</userItemCountDic>");
            }
            attr_.Append(" reputation=\"");
            attr_.Append(reputation.ToString());
            attr_.Append("\"");
            // The two PVE maps are rendered one after the other, each only when it has entries.
            if (userPveDic.Count > 0) {
                elem_.Append("<userPveDic>");
                foreach (KeyValuePair<int, UserPves> _kvp in userPveDic) {
                    int k1 = _kvp.Key;
                    elem_.Append("<k1 value=\"");
                    elem_.Append(k1.ToString());
                    elem_.Append("\">");
                    UserPves v1 = _kvp.Value;
                    elem_.Append(v1.ToStringXml("v1"));
                }
                elem_.Append("</userPveDic>");
            }
            if (userPveDetailDic.Count > 0) {
                elem_.Append("<userPveDetailDic>");
                foreach (KeyValuePair<int, UserPveDetail> _kvp in userPveDetailDic) {
                    int k1 = _kvp.Key;
                    elem_.Append("<k1 value=\"");
                    elem_.Append(k1.ToString());
                    elem_.Append("\">");
                    UserPveDetail v1 = _kvp.Value;
                    elem_.Append(v1.ToStringXml("v1"));
                }
                elem_.Append("</userPveDetailDic>");
            }
            attr_.Append(" gameItemIdx1=\"");
            attr_.Append(gameItemIdx1.ToString());
            attr_.Append("\"");
            attr_.Append(" gameItemIdx2=\"");
            attr_.Append(gameItemIdx2.ToString());
            attr_.Append("\"");
            attr_.Append(" canMark=\"");
            // bool.ToString yields "True" or "False" with a capital first letter;
            // isForeverCardUser below renders the same way.
            attr_.Append(canMark.ToString());
            attr_.Append("\"");
            attr_.Append(" markNum=\"");
            attr_.Append(markNum.ToString());
            attr_.Append("\"");
            attr_.Append(" monthCardLeftSeconds=\"");
            attr_.Append(monthCardLeftSeconds.ToString());
            attr_.Append("\"");
            attr_.Append(" isForeverCardUser=\"");
            attr_.Append(isForeverCardUser.ToString());
            attr_.Append("\"");
            // The last possible child element; after it only the face attribute remains to be
            // added.
            if (userMallDic.Count > 0) {
                elem_.Append("<userMallDic>");
                foreach (KeyValuePair<int, UserMall> _kvp in userMallDic) {
                    int k1 = _kvp.Key;
                    elem_.Append("<k1 value=\"");
                    elem_.Append(k1.ToString());
                    elem_.Append("\">");
                    UserMall v1 = _kvp.Value;
                    elem_.Append(v1.ToStringXml("v1"));
                }
                elem_.Append("</userMallDic>");
            }
            attr_.Append(" face=\"");
            attr_.Append(face.ToString());
            attr_.Append("\"");
            // The opening tag takes the name argument followed by all gathered attributes, which
            // always include all thirty-nine non-map slots.
            sb_.Append("<");
            sb_.Append(name);
            sb_.Append(attr_);
            // If no map had entries, elem_ is empty and the element closes itself as <tag .../>.
            // Otherwise the children go between <tag ...> and </tag>. Example: ToStringXml("info")
            // with only userMallDic filled gives <info code=...
            // face=...><userMallDic>...</userMallDic></info>.
            if (elem_.Length == 0)
                sb_.Append("/>");
            else {
                sb_.Append(">");
                sb_.Append(elem_);
                sb_.Append("</");
                sb_.Append(name);
                sb_.Append(">");
            }
            // Nothing is written to any stream or log here; the caller decides what to do with the
            // returned string.
            return sb_.ToString();
        }
    }
    
}
