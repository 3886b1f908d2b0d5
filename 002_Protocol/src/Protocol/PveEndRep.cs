/*
 * Holds the result of a PvE battle as a fixed set of numeric fields, four item slots of type,
 * number and index, a nested UserItem and a list of ints, and moves them to and from binary
 * streams. Each field has a chaining getter and setter. The two Read and Write pairs, one for
 * BinaryReader and BinaryWriter and one for DataStreamReader and DataStreamWriter, handle the
 * fields in one fixed order, and that order is the wire layout. Copy fills an instance from
 * another, and Reuse resets it to its defaults in place. ToString and ToStringXml render the
 * fields as debug text.
 */
using System.Text;
using System.IO;
using System.Collections.Generic;
using Protocol;
using SelriRex;
namespace Protocol
{
    /// <summary>
    /// Represents a message for responding to querying the result of Pve battle
    /// </summary>
    public sealed class PveEndRep : RushPacket
    {
        #region properties
        /// <summary>
        /// Every int field starts at -1, and Reuse sets it back to -1, so -1 is what a field holds
        /// until a setter, Copy or Read changes it.
        /// </summary>
        private int code = -1;
        /// <summary>
        /// The attribute gives the wire type and a position. Positions 0 to 30 follow the order in
        /// which Read and Write handle the fields, so a new field keeps that match only if it takes
        /// the next position and is added at the same point in all four stream methods, in Copy, in
        /// Reuse and in both string methods.
        /// </summary>
        [Invar.InvarRule("int32","0")]
        public int GetCode()
        {
            return code;
        }
        /// <summary>
        /// Each setter returns the message itself so calls can be chained, as in new
        /// PveEndRep().SetCode(0).SetLucci(10).
        /// </summary>
        [Invar.InvarRule("int32","0")]
        public PveEndRep SetCode(int value)
        {
            code = value;
            return this;
        }
        private int lucci = -1;
        [Invar.InvarRule("int32","1")]
        public int GetLucci()
        {
            return lucci;
        }
        [Invar.InvarRule("int32","1")]
        public PveEndRep SetLucci(int value)
        {
            lucci = value;
            return this;
        }
        private int rushPoint = -1;
        [Invar.InvarRule("int32","2")]
        public int GetRushPoint()
        {
            return rushPoint;
        }
        [Invar.InvarRule("int32","2")]
        public PveEndRep SetRushPoint(int value)
        {
            rushPoint = value;
            return this;
        }
        private int silver = -1;
        [Invar.InvarRule("int32","3")]
        public int GetSilver()
        {
            return silver;
        }
        [Invar.InvarRule("int32","3")]
        public PveEndRep SetSilver(int value)
        {
            silver = value;
            return this;
        }
        /// <summary>
        /// Item type fields are bytes, with wire type int8, and default to 255 because a byte
        /// cannot hold -1. Each slot's type takes one byte on the wire and its number and index
        /// take four bytes each, so a slot is 9 bytes.
        /// </summary>
        private byte itemType1 = 255;
        [Invar.InvarRule("int8","4")]
        public byte GetItemType1()
        {
            return itemType1;
        }
        [Invar.InvarRule("int8","4")]
        public PveEndRep SetItemType1(byte value)
        {
            itemType1 = value;
            return this;
        }
        private int itemNum1 = -1;
        [Invar.InvarRule("int32","5")]
        public int GetItemNum1()
        {
            return itemNum1;
        }
        [Invar.InvarRule("int32","5")]
        public PveEndRep SetItemNum1(int value)
        {
            itemNum1 = value;
            return this;
        }
        private int itemIdx1 = -1;
        [Invar.InvarRule("int32","6")]
        public int GetItemIdx1()
        {
            return itemIdx1;
        }
        [Invar.InvarRule("int32","6")]
        public PveEndRep SetItemIdx1(int value)
        {
            itemIdx1 = value;
            return this;
        }
        /// <summary>
        /// This is the second of four slots with the same byte, int, int layout as the first, and
        /// it is read and written right after slot one.
        /// </summary>
        private byte itemType2 = 255;
        [Invar.InvarRule("int8","7")]
        public byte GetItemType2()
        {
            return itemType2;
        }
        [Invar.InvarRule("int8","7")]
        public PveEndRep SetItemType2(byte value)
        {
            itemType2 = value;
            return this;
        }
        private int itemNum2 = -1;
        [Invar.InvarRule("int32","8")]
        public int GetItemNum2()
        {
            return itemNum2;
        }
        [Invar.InvarRule("int32","8")]
        public PveEndRep SetItemNum2(int value)
        {
            itemNum2 = value;
            return this;
        }
        private int itemIdx2 = -1;
        [Invar.InvarRule("int32","9")]
        public int GetItemIdx2()
        {
            return itemIdx2;
        }
        [Invar.InvarRule("int32","9")]
        public PveEndRep SetItemIdx2(int value)
        {
            itemIdx2 = value;
            return this;
        }
        private byte itemType3 = 255;
        [Invar.InvarRule("int8","10")]
        public byte GetItemType3()
        {
            return itemType3;
        }
        [Invar.InvarRule("int8","10")]
        public PveEndRep SetItemType3(byte value)
        {
            itemType3 = value;
            return this;
        }
        private int itemNum3 = -1;
        [Invar.InvarRule("int32","11")]
        public int GetItemNum3()
        {
            return itemNum3;
        }
        [Invar.InvarRule("int32","11")]
        public PveEndRep SetItemNum3(int value)
        {
            itemNum3 = value;
            return this;
        }
        private int itemIdx3 = -1;
        [Invar.InvarRule("int32","12")]
        public int GetItemIdx3()
        {
            return itemIdx3;
        }
        [Invar.InvarRule("int32","12")]
        public PveEndRep SetItemIdx3(int value)
        {
            itemIdx3 = value;
            return this;
        }
        private byte itemType4 = 255;
        [Invar.InvarRule("int8","13")]
        public byte GetItemType4()
        {
            return itemType4;
        }
        [Invar.InvarRule("int8","13")]
        public PveEndRep SetItemType4(byte value)
        {
            itemType4 = value;
            return this;
        }
        private int itemNum4 = -1;
        [Invar.InvarRule("int32","14")]
        public int GetItemNum4()
        {
            return itemNum4;
        }
        [Invar.InvarRule("int32","14")]
        public PveEndRep SetItemNum4(int value)
        {
            itemNum4 = value;
            return this;
        }
        private int itemIdx4 = -1;
        [Invar.InvarRule("int32","15")]
        public int GetItemIdx4()
        {
            return itemIdx4;
        }
        [Invar.InvarRule("int32","15")]
        public PveEndRep SetItemIdx4(int value)
        {
            itemIdx4 = value;
            return this;
        }
        /// <summary>
        /// This is the only 64-bit field. It takes 8 bytes on the wire and is read with ReadInt64,
        /// so changing its type would change the layout both readers and writers expect.
        /// </summary>
        private long userItemIdx = -1;
        [Invar.InvarRule("int64","16")]
        public long GetUserItemIdx()
        {
            return userItemIdx;
        }
        [Invar.InvarRule("int64","16")]
        public PveEndRep SetUserItemIdx(long value)
        {
            userItemIdx = value;
            return this;
        }
        private int itemIdx = -1;
        [Invar.InvarRule("int32","17")]
        public int GetItemIdx()
        {
            return itemIdx;
        }
        [Invar.InvarRule("int32","17")]
        public PveEndRep SetItemIdx(int value)
        {
            itemIdx = value;
            return this;
        }
        private int skill1 = -1;
        [Invar.InvarRule("int32","18")]
        public int GetSkill1()
        {
            return skill1;
        }
        [Invar.InvarRule("int32","18")]
        public PveEndRep SetSkill1(int value)
        {
            skill1 = value;
            return this;
        }
        private int skill2 = -1;
        [Invar.InvarRule("int32","19")]
        public int GetSkill2()
        {
            return skill2;
        }
        [Invar.InvarRule("int32","19")]
        public PveEndRep SetSkill2(int value)
        {
            skill2 = value;
            return this;
        }
        private int skill3 = -1;
        [Invar.InvarRule("int32","20")]
        public int GetSkill3()
        {
            return skill3;
        }
        [Invar.InvarRule("int32","20")]
        public PveEndRep SetSkill3(int value)
        {
            skill3 = value;
            return this;
        }
        private int gem = -1;
        [Invar.InvarRule("int32","21")]
        public int GetGem()
        {
            return gem;
        }
        [Invar.InvarRule("int32","21")]
        public PveEndRep SetGem(int value)
        {
            gem = value;
            return this;
        }
        private int oil = -1;
        [Invar.InvarRule("int32","22")]
        public int GetOil()
        {
            return oil;
        }
        [Invar.InvarRule("int32","22")]
        public PveEndRep SetOil(int value)
        {
            oil = value;
            return this;
        }
        private int nextRecoveryOilTime = -1;
        [Invar.InvarRule("int32","23")]
        public int GetNextRecoveryOilTime()
        {
            return nextRecoveryOilTime;
        }
        [Invar.InvarRule("int32","23")]
        public PveEndRep SetNextRecoveryOilTime(int value)
        {
            nextRecoveryOilTime = value;
            return this;
        }
        private int addItemExp = -1;
        [Invar.InvarRule("int32","24")]
        public int GetAddItemExp()
        {
            return addItemExp;
        }
        [Invar.InvarRule("int32","24")]
        public PveEndRep SetAddItemExp(int value)
        {
            addItemExp = value;
            return this;
        }
        /// <summary>
        /// The nested item is created with the message, so Copy, Reuse, Read and Write call into it
        /// without a null check and act on whatever object it holds at the time.
        /// </summary>
        private UserItem kartUserItem = new UserItem();
        [Invar.InvarRule("Protocol.UserItem","25")]
        public UserItem GetKartUserItem()
        {
            return kartUserItem;
        }
        /// <summary>
        /// The given object is stored itself, not copied. Passing null breaks Copy, Reuse, Read and
        /// Write, which all call methods on this field unchecked.
        /// </summary>
        [Invar.InvarRule("Protocol.UserItem","25")]
        public PveEndRep SetKartUserItem(UserItem value)
        {
            kartUserItem = value;
            return this;
        }
        /// <summary>
        /// The list starts empty. Read, Copy and Reuse clear and refill this same list object
        /// rather than replacing it.
        /// </summary>
        private List<int> nextPveIdx = new List<int>();
        [Invar.InvarRule("vec<int32>","26")]
        public List<int> GetNextPveIdx()
        {
            return nextPveIdx;
        }
        /// <summary>
        /// The caller's list object is kept, so changes made through either reference show in both,
        /// and a later Reuse or Read on this message empties the caller's list as well.
        /// </summary>
        [Invar.InvarRule("vec<int32>","26")]
        public PveEndRep SetNextPveIdx(List<int> value)
        {
            nextPveIdx=value;
            return this;
        }
        /// <summary>
        /// The flag travels as a single byte. Unlike the int fields, its default and reset value is
        /// false.
        /// </summary>
        private bool isCostClearCount = false;
        [Invar.InvarRule("bool","27")]
        public bool GetIsCostClearCount()
        {
            return isCostClearCount;
        }
        [Invar.InvarRule("bool","27")]
        public PveEndRep SetIsCostClearCount(bool value)
        {
            isCostClearCount = value;
            return this;
        }
        private int lucciAddRate = -1;
        [Invar.InvarRule("int32","28")]
        public int GetLucciAddRate()
        {
            return lucciAddRate;
        }
        [Invar.InvarRule("int32","28")]
        public PveEndRep SetLucciAddRate(int value)
        {
            lucciAddRate = value;
            return this;
        }
        private int rushPointAddRate = -1;
        [Invar.InvarRule("int32","29")]
        public int GetRushPointAddRate()
        {
            return rushPointAddRate;
        }
        [Invar.InvarRule("int32","29")]
        public PveEndRep SetRushPointAddRate(int value)
        {
            rushPointAddRate = value;
            return this;
        }
        /// <summary>
        /// This is the last field in every stream method, so the wire layout ends with it.
        /// </summary>
        private int flushMark = -1;
        [Invar.InvarRule("int32","30")]
        public int GetFlushMark()
        {
            return flushMark;
        }
        [Invar.InvarRule("int32","30")]
        public PveEndRep SetFlushMark(int value)
        {
            flushMark = value;
            return this;
        }
        #endregion

        /// <summary>
        /// The constructor leaves every field at its initializer value: -1, 255, false, an empty
        /// list and a new UserItem. These are the same values Reuse restores.
        /// </summary>
        public PveEndRep()
        {
        }

        // copy from message;
        public PveEndRep Copy(PveEndRep from)
        {
            // Copying from null or from itself does nothing and just returns this. A self-copy
            // therefore never clears nextPveIdx before reading from it.
            if(this != from && from != null)
            {
                // The int, byte, long and bool fields are plain values, so assigning them gives
                // this message independent copies.
                code = from.code;
                lucci = from.lucci;
                rushPoint = from.rushPoint;
                silver = from.silver;
                itemType1 = from.itemType1;
                itemNum1 = from.itemNum1;
                itemIdx1 = from.itemIdx1;
                itemType2 = from.itemType2;
                itemNum2 = from.itemNum2;
                itemIdx2 = from.itemIdx2;
                itemType3 = from.itemType3;
                itemNum3 = from.itemNum3;
                itemIdx3 = from.itemIdx3;
                itemType4 = from.itemType4;
                itemNum4 = from.itemNum4;
                itemIdx4 = from.itemIdx4;
                userItemIdx = from.userItemIdx;
                itemIdx = from.itemIdx;
                skill1 = from.skill1;
                skill2 = from.skill2;
                skill3 = from.skill3;
                gem = from.gem;
                oil = from.oil;
                nextRecoveryOilTime = from.nextRecoveryOilTime;
                addItemExp = from.addItemExp;
                // The kart item is copied into this message's own UserItem, so each message keeps a
                // separate one.
                kartUserItem.Copy(from.kartUserItem);
                // The list is cleared and refilled instead of assigned, so this message keeps its
                // own list object. For example, a source holding {3, 8} leaves this list as {3, 8}
                // whatever it held before, and later changes to the source's list do not show
                // here.
                nextPveIdx.Clear();
                nextPveIdx.AddRange(from.nextPveIdx);
                isCostClearCount = from.isCostClearCount;
                lucciAddRate = from.lucciAddRate;
                rushPointAddRate = from.rushPointAddRate;
                flushMark = from.flushMark;
            }
            // Returns this in both cases, so a call chain continues even when nothing was copied.
            return this;
        }

        // reset member variables;
        public PveEndRep Reuse()
        {
            // Puts each field back to its constructor value in place. The nested UserItem and the
            // list keep their objects and are emptied through their own methods, so references
            // held elsewhere see the reset.
            code = -1;
            lucci = -1;
            rushPoint = -1;
            silver = -1;
            itemType1 = 255;
            itemNum1 = -1;
            itemIdx1 = -1;
            itemType2 = 255;
            itemNum2 = -1;
            itemIdx2 = -1;
            itemType3 = 255;
            itemNum3 = -1;
            itemIdx3 = -1;
            itemType4 = 255;
            itemNum4 = -1;
            itemIdx4 = -1;
            userItemIdx = -1;
            itemIdx = -1;
            skill1 = -1;
            skill2 = -1;
            skill3 = -1;
            gem = -1;
            oil = -1;
            nextRecoveryOilTime = -1;
            addItemExp = -1;
            kartUserItem.Reuse();
            nextPveIdx.Clear();
            isCostClearCount = false;
            lucciAddRate = -1;
            rushPointAddRate = -1;
            flushMark = -1;
            return this;
        }

        // read from binary reader;
        public override RushPacket Read(BinaryReader from_)
        {
            // Fields are read in exactly the order Write(BinaryWriter) writes them, in
            // BinaryReader's little-endian form. The fixed part before kartUserItem is 92 bytes:
            // four ints make 16, four slots of 9 make 36, one long makes 8, and eight ints make
            // 32.
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            rushPoint = from_.ReadInt32();
            silver = from_.ReadInt32();
            itemType1 = from_.ReadByte();
            itemNum1 = from_.ReadInt32();
            itemIdx1 = from_.ReadInt32();
            itemType2 = from_.ReadByte();
            itemNum2 = from_.ReadInt32();
            itemIdx2 = from_.ReadInt32();
            itemType3 = from_.ReadByte();
            itemNum3 = from_.ReadInt32();
            itemIdx3 = from_.ReadInt32();
            itemType4 = from_.ReadByte();
            itemNum4 = from_.ReadInt32();
            itemIdx4 = from_.ReadInt32();
            userItemIdx = from_.ReadInt64();
            itemIdx = from_.ReadInt32();
            skill1 = from_.ReadInt32();
            skill2 = from_.ReadInt32();
            skill3 = from_.ReadInt32();
            gem = from_.ReadInt32();
            oil = from_.ReadInt32();
            nextRecoveryOilTime = from_.ReadInt32();
            addItemExp = from_.ReadInt32();
            // The nested item reads its own bytes from the same reader, so its data sits between
            // addItemExp and the list count, and UserItem decides its length.
            kartUserItem.Read(from_);
            // The count is read as an unsigned 32-bit value while the writers emit a signed int,
            // and for any count from 0 up these are the same 4 bytes. With a count of 2, the list
            // part is 4 + 2×4 = 12 bytes.
            uint nextPveIdxSize = from_.ReadUInt32();
            // The list is cleared before filling, so elements from an earlier Read or setter do
            // not stay ahead of the new ones.
            nextPveIdx.Clear();
            for (uint nextPveIdxI = 0; nextPveIdxI < nextPveIdxSize; nextPveIdxI++)
            {
                int nextPveIdxElement = from_.ReadInt32();
                nextPveIdx.Add(nextPveIdxElement);
            }
            // The tail after the list is 13 bytes: one byte for the bool and three 4-byte ints. If
            // the stream ends early, BinaryReader throws EndOfStreamException, and the fields read
            // so far stay overwritten while the rest keep their old values.
            isCostClearCount = from_.ReadBoolean();
            lucciAddRate = from_.ReadInt32();
            rushPointAddRate = from_.ReadInt32();
            flushMark = from_.ReadInt32();
            return this;
        }

        // write to binary writer;
        public override RushPacket Write(BinaryWriter dest)
        {
            // Writes the 31 fields in the order Read expects. Write(byte) emits one byte for each
            // item type and Write(long) eight bytes for userItemIdx, so the C# field types fix the
            // wire sizes.
            dest.Write(code);
            dest.Write(lucci);
            dest.Write(rushPoint);
            dest.Write(silver);
            dest.Write(itemType1);
            dest.Write(itemNum1);
            dest.Write(itemIdx1);
            dest.Write(itemType2);
            dest.Write(itemNum2);
            dest.Write(itemIdx2);
            dest.Write(itemType3);
            dest.Write(itemNum3);
            dest.Write(itemIdx3);
            dest.Write(itemType4);
            dest.Write(itemNum4);
            dest.Write(itemIdx4);
            dest.Write(userItemIdx);
            dest.Write(itemIdx);
            dest.Write(skill1);
            dest.Write(skill2);
            dest.Write(skill3);
            dest.Write(gem);
            dest.Write(oil);
            dest.Write(nextRecoveryOilTime);
            dest.Write(addItemExp);
            // The nested item writes itself into the same writer at this point, matching where the
            // readers call kartUserItem.Read.
            kartUserItem.Write(dest);
            // Count is an int, so a 4-byte signed length comes before the elements. An empty list
            // writes only this 4-byte zero.
            dest.Write(nextPveIdx.Count);
            foreach(int nextPveIdxElement in nextPveIdx)
            {
                dest.Write(nextPveIdxElement);
            }
            // Write(bool) emits one byte, 1 for true and 0 for false, which ReadBoolean turns back
            // into the flag.
            dest.Write(isCostClearCount);
            dest.Write(lucciAddRate);
            dest.Write(rushPointAddRate);
            dest.Write(flushMark);
            return this;
        }

        // read from native reader;
        public override RushPacket Read(DataStreamReader from_)
        {
            // Uses the same field order as the BinaryReader version, so data from
            // Write(DataStreamWriter) is read back field for field. DataStreamReader decides the
            // byte form of each value.
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            rushPoint = from_.ReadInt32();
            silver = from_.ReadInt32();
            itemType1 = from_.ReadByte();
            itemNum1 = from_.ReadInt32();
            itemIdx1 = from_.ReadInt32();
            itemType2 = from_.ReadByte();
            itemNum2 = from_.ReadInt32();
            itemIdx2 = from_.ReadInt32();
            itemType3 = from_.ReadByte();
            itemNum3 = from_.ReadInt32();
            itemIdx3 = from_.ReadInt32();
            itemType4 = from_.ReadByte();
            itemNum4 = from_.ReadInt32();
            itemIdx4 = from_.ReadInt32();
            userItemIdx = from_.ReadInt64();
            itemIdx = from_.ReadInt32();
            skill1 = from_.ReadInt32();
            skill2 = from_.ReadInt32();
            skill3 = from_.ReadInt32();
            gem = from_.ReadInt32();
            oil = from_.ReadInt32();
            nextRecoveryOilTime = from_.ReadInt32();
            addItemExp = from_.ReadInt32();
            kartUserItem.Read(from_);
            // Here the count is a signed int, so a zero or negative count leaves the list empty
            // because the loop never runs.
            int nextPveIdxSize = from_.ReadInt32();
            nextPveIdx.Clear();
            for (int nextPveIdxI = 0; nextPveIdxI < nextPveIdxSize; nextPveIdxI++)
            {
                int nextPveIdxElement = from_.ReadInt32();
                nextPveIdx.Add(nextPveIdxElement);
            }
            isCostClearCount = from_.ReadBoolean();
            lucciAddRate = from_.ReadInt32();
            rushPointAddRate = from_.ReadInt32();
            flushMark = from_.ReadInt32();
            return this;
        }

        // write to native writer;
        public override RushPacket Write(DataStreamWriter dest)
        {
            // Mirrors Write(BinaryWriter) field for field, so both writer kinds put the fields in
            // one order, and each must stay paired with its own reader.
            dest.Write(code);
            dest.Write(lucci);
            dest.Write(rushPoint);
            dest.Write(silver);
            dest.Write(itemType1);
            dest.Write(itemNum1);
            dest.Write(itemIdx1);
            dest.Write(itemType2);
            dest.Write(itemNum2);
            dest.Write(itemIdx2);
            dest.Write(itemType3);
            dest.Write(itemNum3);
            dest.Write(itemIdx3);
            dest.Write(itemType4);
            dest.Write(itemNum4);
            dest.Write(itemIdx4);
            dest.Write(userItemIdx);
            dest.Write(itemIdx);
            dest.Write(skill1);
            dest.Write(skill2);
            dest.Write(skill3);
            dest.Write(gem);
            dest.Write(oil);
            dest.Write(nextRecoveryOilTime);
            dest.Write(addItemExp);
            kartUserItem.Write(dest);
            // The list length is written as an int before the elements, which
            // Read(DataStreamReader) takes back with ReadInt32.
            dest.Write(nextPveIdx.Count);
            foreach(int nextPveIdxElement in nextPveIdx)
            {
                dest.Write(nextPveIdxElement);
            }
            dest.Write(isCostClearCount);
            dest.Write(lucciAddRate);
            dest.Write(rushPointAddRate);
            dest.Write(flushMark);
            return this;
        }


        // convert to string (just for debug);
        public override string ToString()
        {
            // Produces debug text listing each scalar field by name and value. Byte fields print
            // as plain numbers, such as 255 for an unset item type.
            StringBuilder builder_ = new StringBuilder();
            builder_.Append("{ ");
            // GetType gives the runtime type, so the text starts with the full type name,
            // Protocol.PveEndRep.
            builder_.Append(this.GetType().ToString());
            builder_.Append(", code:");
            builder_.Append(code.ToString());
            builder_.Append(", lucci:");
            builder_.Append(lucci.ToString());
            builder_.Append(", rushPoint:");
            builder_.Append(rushPoint.ToString());
            builder_.Append(", silver:");
            builder_.Append(silver.ToString());
            builder_.Append(", itemType1:");
            builder_.Append(itemType1.ToString());
            builder_.Append(", itemNum1:");
            builder_.Append(itemNum1.ToString());
            builder_.Append(", itemIdx1:");
            builder_.Append(itemIdx1.ToString());
            builder_.Append(", itemType2:");
            builder_.Append(itemType2.ToString());
            builder_.Append(", itemNum2:");
            builder_.Append(itemNum2.ToString());
            builder_.Append(", itemIdx2:");
            builder_.Append(itemIdx2.ToString());
            builder_.Append(", itemType3:");
            builder_.Append(itemType3.ToString());
            builder_.Append(", itemNum3:");
            builder_.Append(itemNum3.ToString());
            builder_.Append(", itemIdx3:");
            builder_.Append(itemIdx3.ToString());
            builder_.Append(", itemType4:");
            builder_.Append(itemType4.ToString());
            builder_.Append(", itemNum4:");
            builder_.Append(itemNum4.ToString());
            builder_.Append(", itemIdx4:");
            builder_.Append(itemIdx4.ToString());
            builder_.Append(", userItemIdx:");
            builder_.Append(userItemIdx.ToString());
            builder_.Append(", itemIdx:");
            builder_.Append(itemIdx.ToString());
            builder_.Append(", skill1:");
            builder_.Append(skill1.ToString());
            builder_.Append(", skill2:");
            builder_.Append(skill2.ToString());
            builder_.Append(", skill3:");
            builder_.Append(skill3.ToString());
            builder_.Append(", gem:");
            builder_.Append(gem.ToString());
            builder_.Append(", oil:");
            builder_.Append(oil.ToString());
            builder_.Append(", nextRecoveryOilTime:");
            builder_.Append(nextRecoveryOilTime.ToString());
            builder_.Append(", addItemExp:");
            builder_.Append(addItemExp.ToString());
            builder_.Append(", kartUserItem:");
            // The nested item appears only as a fixed placeholder, not its contents. ToStringXml
            // does include it.
            builder_.Append("<UserItem>");
            builder_.Append(", nextPveIdx:");
            // Only the list's length is printed, in parentheses, such as (3) for three entries;
            // the values themselves are not shown.
            builder_.Append("("+nextPveIdx.Count+")");
            builder_.Append(", isCostClearCount:");
            builder_.Append(isCostClearCount.ToString());
            builder_.Append(", lucciAddRate:");
            builder_.Append(lucciAddRate.ToString());
            builder_.Append(", rushPointAddRate:");
            builder_.Append(rushPointAddRate.ToString());
            builder_.Append(", flushMark:");
            builder_.Append(flushMark.ToString());
            builder_.Append(" }");
            return builder_.ToString();
        }

        // convert to xml element (just for debug);
        public string ToStringXml(string name)
        {
            // Attributes and child elements go into separate builders, so scalar fields appended
            // after the children, such as isCostClearCount, still end up in the opening tag.
            StringBuilder element_ = new StringBuilder();
            StringBuilder attributes_ = new StringBuilder();
            StringBuilder children_ = new StringBuilder();
            attributes_.Append(" code=\"");
            attributes_.Append(code.ToString());
            attributes_.Append("\"");
            attributes_.Append(" lucci=\"");
            attributes_.Append(lucci.ToString());
            attributes_.Append("\"");
            attributes_.Append(" rushPoint=\"");
            attributes_.Append(rushPoint.ToString());
            attributes_.Append("\"");
            attributes_.Append(" silver=\"");
            attributes_.Append(silver.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemType1=\"");
            attributes_.Append(itemType1.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemNum1=\"");
            attributes_.Append(itemNum1.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemIdx1=\"");
            attributes_.Append(itemIdx1.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemType2=\"");
            attributes_.Append(itemType2.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemNum2=\"");
            attributes_.Append(itemNum2.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemIdx2=\"");
            attributes_.Append(itemIdx2.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemType3=\"");
            attributes_.Append(itemType3.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemNum3=\"");
            attributes_.Append(itemNum3.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemIdx3=\"");
            attributes_.Append(itemIdx3.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemType4=\"");
            attributes_.Append(itemType4.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemNum4=\"");
            attributes_.Append(itemNum4.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemIdx4=\"");
            attributes_.Append(itemIdx4.ToString());
            attributes_.Append("\"");
            attributes_.Append(" userItemIdx=\"");
            attributes_.Append(userItemIdx.ToString());
            attributes_.Append("\"");
            attributes_.Append(" itemIdx=\"");
            attributes_.Append(itemIdx.ToString());
            attributes_.Append("\"");
            attributes_.Append(" skill1=\"");
            attributes_.Append(skill1.ToString());
            attributes_.Append("\"");
            attributes_.Append(" skill2=\"");
            attributes_.Append(skill2.ToString());
            attributes_.Append("\"");
            attributes_.Append(" skill3=\"");
            attributes_.Append(skill3.ToString());
            attributes_.Append("\"");
            attributes_.Append(" gem=\"");
            attributes_.Append(gem.ToString());
            attributes_.Append("\"");
            attributes_.Append(" oil=\"");
            attributes_.Append(oil.ToString());
            attributes_.Append("\"");
            attributes_.Append(" nextRecoveryOilTime=\"");
            attributes_.Append(nextRecoveryOilTime.ToString());
            attributes_.Append("\"");
            attributes_.Append(" addItemExp=\"");
            attributes_.Append(addItemExp.ToString());
            attributes_.Append("\"");
            // The nested item renders its own element, named kartUserItem, which goes inside this
            // element.
            children_.Append(kartUserItem.ToStringXml("kartUserItem"));
            // An empty list adds no element at all. A list of {5, 7} adds <nextPveIdx><n1
            // value="5"/><n1 value="7"/></nextPveIdx>.
            if (nextPveIdx.Count > 0)
            {
                children_.Append("<nextPveIdx>");
                foreach(int nextPveIdxElement in nextPveIdx)
                {
                    children_.Append("<n1 value=\"");
                    children_.Append(nextPveIdxElement.ToString());
                    children_.Append("\"/>");
                }
                children_.Append("</nextPveIdx>");
            }
            attributes_.Append(" isCostClearCount=\"");
            // Booleans print as True or False in the attribute.
            attributes_.Append(isCostClearCount.ToString());
            attributes_.Append("\"");
            attributes_.Append(" lucciAddRate=\"");
            attributes_.Append(lucciAddRate.ToString());
            attributes_.Append("\"");
            attributes_.Append(" rushPointAddRate=\"");
            attributes_.Append(rushPointAddRate.ToString());
            attributes_.Append("\"");
            attributes_.Append(" flushMark=\"");
            attributes_.Append(flushMark.ToString());
            attributes_.Append("\"");
            element_.Append("<");
            // The name is inserted as given, so it becomes the tag on both the opening and the
            // closing tag and must already be a usable tag name.
            element_.Append(name);
            element_.Append(attributes_);
            // With no children, the element closes itself as <name .../>. Otherwise the children
            // go between an opening tag and a matching closing tag.
            if (children_.Length == 0)
            {
                element_.Append("/>");
            }
            else
            {
                element_.Append(">");
                element_.Append(children_);
                element_.Append("</");
                element_.Append(name);
                element_.Append(">");
            }
            return element_.ToString();
        }
    }
}
