/*
 * Carries one result record as fifty fields: four leading numbers, three item slots of three
 * fields each, two more numbers, four repeated blocks of eight fields, two trailing numbers and a
 * nested UserItem between them. Numeric fields start at -1 and the four name strings at the empty
 * string, and Reuse restores those values so one instance can be filled again. Read fills the
 * fields from a DataStreamReader and Write sends them to a DataStreamWriter in one fixed order,
 * and each then passes the message to WriteLogToFile. Copy, the getters and the chaining setters
 * work on the same fields, while ToString and ToStringXml render them as text.
 */
namespace Protocol {
    using System.Text;
    using SelriRex;

    /// <summary>
    /// A sealed RushPacket whose Read and Write overrides fix the wire layout; the Invar attributes
    /// on its accessors number the same fifty fields 0 to 49 in that order.
    /// </summary>
    public sealed class PvpTeamResultRep : RushPacket {
        /// <summary>
        /// Each numeric field starts at -1, the same value Reuse writes back, so a fresh instance
        /// and a reused one hold the same scalar values before any setter or Read runs.
        /// </summary>
        private int code = (-1);
        private int lucci = (-1);
        private int rushPoint = (-1);
        private int silver = (-1);
        /// <summary>
        /// Three item slots follow, each a type held as sbyte plus two int values, in the order
        /// type, num, idx. Slot n starts at wire index 4 + 3 * (n - 1), so slot 2 starts at 7 and
        /// slot 3 at 10.
        /// </summary>
        private sbyte itemType1 = (-1);
        private int itemNum1 = (-1);
        private int itemIdx1 = (-1);
        private sbyte itemType2 = (-1);
        private int itemNum2 = (-1);
        private int itemIdx2 = (-1);
        private sbyte itemType3 = (-1);
        private int itemNum3 = (-1);
        private int itemIdx3 = (-1);
        /// <summary>
        /// Two int fields sit between the item slots and the first repeated block, at wire indexes
        /// 13 and 14.
        /// </summary>
        private int oil = (-1);
        private int nextRecoveryOilTime = (-1);
        /// <summary>
        /// Start of the first of four eight-field blocks: a long, an sbyte, a string, four ints and
        /// a closing sbyte. Block n starts at wire index 15 + 8 * (n - 1), so block 1 covers 15 to
        /// 22.
        /// </summary>
        private long userIdx1 = (-1);
        private sbyte userRank1 = (-1);
        /// <summary>
        /// The name strings start as the empty string, not null, so ToString and ToStringXml print
        /// an empty value until Read or a setter replaces it.
        /// </summary>
        private string userName1 = string.Empty;
        private int userRecord1 = (-1);
        private int charItemIdx1 = (-1);
        private int kartItemIdx1 = (-1);
        private int kartStar1 = (-1);
        private sbyte team1 = (-1);
        /// <summary>
        /// Block 2 repeats block 1's eight fields in the same order; by the formula above it covers
        /// wire indexes 23 to 30.
        /// </summary>
        private long userIdx2 = (-1);
        private sbyte userRank2 = (-1);
        private string userName2 = string.Empty;
        private int userRecord2 = (-1);
        private int charItemIdx2 = (-1);
        private int kartItemIdx2 = (-1);
        private int kartStar2 = (-1);
        private sbyte team2 = (-1);
        /// <summary>
        /// Block 3, same layout, covering wire indexes 31 to 38.
        /// </summary>
        private long userIdx3 = (-1);
        private sbyte userRank3 = (-1);
        private string userName3 = string.Empty;
        private int userRecord3 = (-1);
        private int charItemIdx3 = (-1);
        private int kartItemIdx3 = (-1);
        private int kartStar3 = (-1);
        private sbyte team3 = (-1);
        /// <summary>
        /// Block 4, the last repeated block, covering wire indexes 39 to 46. The four long fields
        /// in the class are the first field of each block.
        /// </summary>
        private long userIdx4 = (-1);
        private sbyte userRank4 = (-1);
        private string userName4 = string.Empty;
        private int userRecord4 = (-1);
        private int charItemIdx4 = (-1);
        private int kartItemIdx4 = (-1);
        private int kartStar4 = (-1);
        private sbyte team4 = (-1);
        /// <summary>
        /// Wire index 47. It is read and written just before the nested item, so its position in
        /// the stream does not depend on the item's own size.
        /// </summary>
        private int addKartExp = (-1);
        /// <summary>
        /// Created with the message and reset in place by Reuse, so Read, Write, Copy and the text
        /// methods can call into it without a null check. Only SetKartUserItem replaces this
        /// reference, so it stays non-null unless a caller passes null there.
        /// </summary>
        private UserItem kartUserItem = new UserItem();
        /// <summary>
        /// Wire index 49 and the last field in the stream. It comes after the nested item, so where
        /// it starts depends on how much UserItem.Read consumes.
        /// </summary>
        private int addPvpPoint = (-1);

        /// <summary>
        /// The first attribute argument names the wire type and the second is the field's position
        /// in the Read and Write order, here 0 for the first value. The matching setter carries the
        /// same pair, so an attribute has to change together with the stream order and with both
        /// accessors.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int
        GetCode()
        {
            return this.code;
        }

        /// <summary>
        /// Overwrites every field of this message with the values from another one and returns this
        /// message for chaining. Scalars are copied by value. Strings share the same immutable
        /// instances. The nested item is copied member by member instead of being aliased.
        /// </summary>
        public PvpTeamResultRep
        Copy(PvpTeamResultRep from)
        {
            // Passing null or this same instance leaves every field as it was. Copying an instance
            // onto itself would change nothing, and the null check keeps from.code and later reads
            // from throwing.
            if(this != from && from != null)
            {
                // Assignment follows the declaration order, which is also the wire order, so the
                // list can be checked against Read and Write line by line when a field is added.
                this.code = from.code;
                this.lucci = from.lucci;
                this.rushPoint = from.rushPoint;
                this.silver = from.silver;
                this.itemType1 = from.itemType1;
                this.itemNum1 = from.itemNum1;
                this.itemIdx1 = from.itemIdx1;
                this.itemType2 = from.itemType2;
                this.itemNum2 = from.itemNum2;
                this.itemIdx2 = from.itemIdx2;
                this.itemType3 = from.itemType3;
                this.itemNum3 = from.itemNum3;
                this.itemIdx3 = from.itemIdx3;
                this.oil = from.oil;
                this.nextRecoveryOilTime = from.nextRecoveryOilTime;
                this.userIdx1 = from.userIdx1;
                this.userRank1 = from.userRank1;
                this.userName1 = from.userName1;
                this.userRecord1 = from.userRecord1;
                this.charItemIdx1 = from.charItemIdx1;
                this.kartItemIdx1 = from.kartItemIdx1;
                this.kartStar1 = from.kartStar1;
                this.team1 = from.team1;
                this.userIdx2 = from.userIdx2;
                this.userRank2 = from.userRank2;
                this.userName2 = from.userName2;
                this.userRecord2 = from.userRecord2;
                this.charItemIdx2 = from.charItemIdx2;
                this.kartItemIdx2 = from.kartItemIdx2;
                this.kartStar2 = from.kartStar2;
                this.team2 = from.team2;
                this.userIdx3 = from.userIdx3;
                this.userRank3 = from.userRank3;
                this.userName3 = from.userName3;
                this.userRecord3 = from.userRecord3;
                this.charItemIdx3 = from.charItemIdx3;
                this.kartItemIdx3 = from.kartItemIdx3;
                this.kartStar3 = from.kartStar3;
                this.team3 = from.team3;
                this.userIdx4 = from.userIdx4;
                this.userRank4 = from.userRank4;
                this.userName4 = from.userName4;
                this.userRecord4 = from.userRecord4;
                this.charItemIdx4 = from.charItemIdx4;
                this.kartItemIdx4 = from.kartItemIdx4;
                this.kartStar4 = from.kartStar4;
                this.team4 = from.team4;
                this.addKartExp = from.addKartExp;
                // The nested item is copied into this message's own object, so a later Reuse or
                // Read on either message does not change what the other sees.
                this.kartUserItem.Copy(from.kartUserItem);
                this.addPvpPoint = from.addPvpPoint;
            }
            // Returns this whether or not anything was copied, so a caller cannot tell from the
            // result that a null argument was ignored.
            return this;
        }

        [Invar.InvarRule("int32", "1")]
        public int
        GetLucci()
        {
            return this.lucci;
        }

        [Invar.InvarRule("int32", "2")]
        public int
        GetRushPoint()
        {
            return this.rushPoint;
        }

        [Invar.InvarRule("int32", "3")]
        public int
        GetSilver()
        {
            return this.silver;
        }

        /// <summary>
        /// An int8 field exposed as sbyte, so its range is -128 to 127, and -1 is the value after
        /// construction or Reuse.
        /// </summary>
        [Invar.InvarRule("int8", "4")]
        public sbyte
        GetItemType1()
        {
            return this.itemType1;
        }

        [Invar.InvarRule("int32", "5")]
        public int
        GetItemNum1()
        {
            return this.itemNum1;
        }

        [Invar.InvarRule("int32", "6")]
        public int
        GetItemIdx1()
        {
            return this.itemIdx1;
        }

        [Invar.InvarRule("int8", "7")]
        public sbyte
        GetItemType2()
        {
            return this.itemType2;
        }

        [Invar.InvarRule("int32", "8")]
        public int
        GetItemNum2()
        {
            return this.itemNum2;
        }

        [Invar.InvarRule("int32", "9")]
        public int
        GetItemIdx2()
        {
            return this.itemIdx2;
        }

        [Invar.InvarRule("int8", "10")]
        public sbyte
        GetItemType3()
        {
            return this.itemType3;
        }

        [Invar.InvarRule("int32", "11")]
        public int
        GetItemNum3()
        {
            return this.itemNum3;
        }

        [Invar.InvarRule("int32", "12")]
        public int
        GetItemIdx3()
        {
            return this.itemIdx3;
        }

        [Invar.InvarRule("int32", "13")]
        public int
        GetOil()
        {
            return this.oil;
        }

        [Invar.InvarRule("int32", "14")]
        public int
        GetNextRecoveryOilTime()
        {
            return this.nextRecoveryOilTime;
        }

        /// <summary>
        /// One of the four int64 fields, each the first field of a repeated block.
        /// </summary>
        [Invar.InvarRule("int64", "15")]
        public long
        GetUserIdx1()
        {
            return this.userIdx1;
        }

        [Invar.InvarRule("int8", "16")]
        public sbyte
        GetUserRank1()
        {
            return this.userRank1;
        }

        /// <summary>
        /// Returns the stored reference as is: the empty string by default, whatever Read produced,
        /// or a null if a setter stored one.
        /// </summary>
        [Invar.InvarRule("string", "17")]
        public string
        GetUserName1()
        {
            return this.userName1;
        }

        [Invar.InvarRule("int32", "18")]
        public int
        GetUserRecord1()
        {
            return this.userRecord1;
        }

        [Invar.InvarRule("int32", "19")]
        public int
        GetCharItemIdx1()
        {
            return this.charItemIdx1;
        }

        [Invar.InvarRule("int32", "20")]
        public int
        GetKartItemIdx1()
        {
            return this.kartItemIdx1;
        }

        [Invar.InvarRule("int32", "21")]
        public int
        GetKartStar1()
        {
            return this.kartStar1;
        }

        [Invar.InvarRule("int8", "22")]
        public sbyte
        GetTeam1()
        {
            return this.team1;
        }

        /// <summary>
        /// Block 2 getters mirror block 1's and differ only in the field they return and the wire
        /// index, which here is 23.
        /// </summary>
        [Invar.InvarRule("int64", "23")]
        public long
        GetUserIdx2()
        {
            return this.userIdx2;
        }

        [Invar.InvarRule("int8", "24")]
        public sbyte
        GetUserRank2()
        {
            return this.userRank2;
        }

        [Invar.InvarRule("string", "25")]
        public string
        GetUserName2()
        {
            return this.userName2;
        }

        [Invar.InvarRule("int32", "26")]
        public int
        GetUserRecord2()
        {
            return this.userRecord2;
        }

        [Invar.InvarRule("int32", "27")]
        public int
        GetCharItemIdx2()
        {
            return this.charItemIdx2;
        }

        [Invar.InvarRule("int32", "28")]
        public int
        GetKartItemIdx2()
        {
            return this.kartItemIdx2;
        }

        [Invar.InvarRule("int32", "29")]
        public int
        GetKartStar2()
        {
            return this.kartStar2;
        }

        [Invar.InvarRule("int8", "30")]
        public sbyte
        GetTeam2()
        {
            return this.team2;
        }

        /// <summary>
        /// First field of block 3, wire index 31, following the same 15 + 8 * (n - 1) rule as the
        /// other blocks.
        /// </summary>
        [Invar.InvarRule("int64", "31")]
        public long
        GetUserIdx3()
        {
            return this.userIdx3;
        }

        [Invar.InvarRule("int8", "32")]
        public sbyte
        GetUserRank3()
        {
            return this.userRank3;
        }

        [Invar.InvarRule("string", "33")]
        public string
        GetUserName3()
        {
            return this.userName3;
        }

        [Invar.InvarRule("int32", "34")]
        public int
        GetUserRecord3()
        {
            return this.userRecord3;
        }

        [Invar.InvarRule("int32", "35")]
        public int
        GetCharItemIdx3()
        {
            return this.charItemIdx3;
        }

        [Invar.InvarRule("int32", "36")]
        public int
        GetKartItemIdx3()
        {
            return this.kartItemIdx3;
        }

        [Invar.InvarRule("int32", "37")]
        public int
        GetKartStar3()
        {
            return this.kartStar3;
        }

        [Invar.InvarRule("int8", "38")]
        public sbyte
        GetTeam3()
        {
            return this.team3;
        }

        /// <summary>
        /// First field of block 4, wire index 39.
        /// </summary>
        [Invar.InvarRule("int64", "39")]
        public long
        GetUserIdx4()
        {
            return this.userIdx4;
        }

        [Invar.InvarRule("int8", "40")]
        public sbyte
        GetUserRank4()
        {
            return this.userRank4;
        }

        [Invar.InvarRule("string", "41")]
        public string
        GetUserName4()
        {
            return this.userName4;
        }

        [Invar.InvarRule("int32", "42")]
        public int
        GetUserRecord4()
        {
            return this.userRecord4;
        }

        [Invar.InvarRule("int32", "43")]
        public int
        GetCharItemIdx4()
        {
            return this.charItemIdx4;
        }

        [Invar.InvarRule("int32", "44")]
        public int
        GetKartItemIdx4()
        {
            return this.kartItemIdx4;
        }

        [Invar.InvarRule("int32", "45")]
        public int
        GetKartStar4()
        {
            return this.kartStar4;
        }

        [Invar.InvarRule("int8", "46")]
        public sbyte
        GetTeam4()
        {
            return this.team4;
        }

        [Invar.InvarRule("int32", "47")]
        public int
        GetAddKartExp()
        {
            return this.addKartExp;
        }

        /// <summary>
        /// Returns the live nested object, not a copy, so changes a caller makes through it show up
        /// in this message's next Write, ToString or Copy.
        /// </summary>
        [Invar.InvarRule("Protocol.UserItem", "48")]
        public UserItem
        GetKartUserItem()
        {
            return this.kartUserItem;
        }

        [Invar.InvarRule("int32", "49")]
        public int
        GetAddPvpPoint()
        {
            return this.addPvpPoint;
        }

        /// <summary>
        /// Setters store the value unchecked and return this, so calls can chain, for example new
        /// PvpTeamResultRep().SetCode(0).SetLucci(10). No range check is made, and the stored value
        /// goes to the stream unchanged on the next Write.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public PvpTeamResultRep
        SetCode(int value)
        {
            this.code = value;
            return this;
        }

        [Invar.InvarRule("int32", "1")]
        public PvpTeamResultRep
        SetLucci(int value)
        {
            this.lucci = value;
            return this;
        }

        [Invar.InvarRule("int32", "2")]
        public PvpTeamResultRep
        SetRushPoint(int value)
        {
            this.rushPoint = value;
            return this;
        }

        [Invar.InvarRule("int32", "3")]
        public PvpTeamResultRep
        SetSilver(int value)
        {
            this.silver = value;
            return this;
        }

        /// <summary>
        /// Takes sbyte to match the int8 wire type, so a caller holding an int has to cast it, and
        /// values outside -128 to 127 wrap at that cast rather than here.
        /// </summary>
        [Invar.InvarRule("int8", "4")]
        public PvpTeamResultRep
        SetItemType1(sbyte value)
        {
            this.itemType1 = value;
            return this;
        }

        [Invar.InvarRule("int32", "5")]
        public PvpTeamResultRep
        SetItemNum1(int value)
        {
            this.itemNum1 = value;
            return this;
        }

        [Invar.InvarRule("int32", "6")]
        public PvpTeamResultRep
        SetItemIdx1(int value)
        {
            this.itemIdx1 = value;
            return this;
        }

        [Invar.InvarRule("int8", "7")]
        public PvpTeamResultRep
        SetItemType2(sbyte value)
        {
            this.itemType2 = value;
            return this;
        }

        [Invar.InvarRule("int32", "8")]
        public PvpTeamResultRep
        SetItemNum2(int value)
        {
            this.itemNum2 = value;
            return this;
        }

        [Invar.InvarRule("int32", "9")]
        public PvpTeamResultRep
        SetItemIdx2(int value)
        {
            this.itemIdx2 = value;
            return this;
        }

        [Invar.InvarRule("int8", "10")]
        public PvpTeamResultRep
        SetItemType3(sbyte value)
        {
            this.itemType3 = value;
            return this;
        }

        [Invar.InvarRule("int32", "11")]
        public PvpTeamResultRep
        SetItemNum3(int value)
        {
            this.itemNum3 = value;
            return this;
        }

        [Invar.InvarRule("int32", "12")]
        public PvpTeamResultRep
        SetItemIdx3(int value)
        {
            this.itemIdx3 = value;
            return this;
        }

        [Invar.InvarRule("int32", "13")]
        public PvpTeamResultRep
        SetOil(int value)
        {
            this.oil = value;
            return this;
        }

        [Invar.InvarRule("int32", "14")]
        public PvpTeamResultRep
        SetNextRecoveryOilTime(int value)
        {
            this.nextRecoveryOilTime = value;
            return this;
        }

        /// <summary>
        /// Takes a long because this field is int64 on the wire. It is the only kind of field in a
        /// block wider than int.
        /// </summary>
        [Invar.InvarRule("int64", "15")]
        public PvpTeamResultRep
        SetUserIdx1(long value)
        {
            this.userIdx1 = value;
            return this;
        }

        [Invar.InvarRule("int8", "16")]
        public PvpTeamResultRep
        SetUserRank1(sbyte value)
        {
            this.userRank1 = value;
            return this;
        }

        /// <summary>
        /// Stores the reference without checking it, including null. What a null then turns into is
        /// decided by WriteString16 on Write and by the plain concatenation in the text methods.
        /// </summary>
        [Invar.InvarRule("string", "17")]
        public PvpTeamResultRep
        SetUserName1(string value)
        {
            this.userName1 = value;
            return this;
        }

        [Invar.InvarRule("int32", "18")]
        public PvpTeamResultRep
        SetUserRecord1(int value)
        {
            this.userRecord1 = value;
            return this;
        }

        [Invar.InvarRule("int32", "19")]
        public PvpTeamResultRep
        SetCharItemIdx1(int value)
        {
            this.charItemIdx1 = value;
            return this;
        }

        [Invar.InvarRule("int32", "20")]
        public PvpTeamResultRep
        SetKartItemIdx1(int value)
        {
            this.kartItemIdx1 = value;
            return this;
        }

        [Invar.InvarRule("int32", "21")]
        public PvpTeamResultRep
        SetKartStar1(int value)
        {
            this.kartStar1 = value;
            return this;
        }

        [Invar.InvarRule("int8", "22")]
        public PvpTeamResultRep
        SetTeam1(sbyte value)
        {
            this.team1 = value;
            return this;
        }

        [Invar.InvarRule("int64", "23")]
        public PvpTeamResultRep
        SetUserIdx2(long value)
        {
            this.userIdx2 = value;
            return this;
        }

        [Invar.InvarRule("int8", "24")]
        public PvpTeamResultRep
        SetUserRank2(sbyte value)
        {
            this.userRank2 = value;
            return this;
        }

        [Invar.InvarRule("string", "25")]
        public PvpTeamResultRep
        SetUserName2(string value)
        {
            this.userName2 = value;
            return this;
        }

        [Invar.InvarRule("int32", "26")]
        public PvpTeamResultRep
        SetUserRecord2(int value)
        {
            this.userRecord2 = value;
            return this;
        }

        [Invar.InvarRule("int32", "27")]
        public PvpTeamResultRep
        SetCharItemIdx2(int value)
        {
            this.charItemIdx2 = value;
            return this;
        }

        [Invar.InvarRule("int32", "28")]
        public PvpTeamResultRep
        SetKartItemIdx2(int value)
        {
            this.kartItemIdx2 = value;
            return this;
        }

        [Invar.InvarRule("int32", "29")]
        public PvpTeamResultRep
        SetKartStar2(int value)
        {
            this.kartStar2 = value;
            return this;
        }

        [Invar.InvarRule("int8", "30")]
        public PvpTeamResultRep
        SetTeam2(sbyte value)
        {
            this.team2 = value;
            return this;
        }

        [Invar.InvarRule("int64", "31")]
        public PvpTeamResultRep
        SetUserIdx3(long value)
        {
            this.userIdx3 = value;
            return this;
        }

        [Invar.InvarRule("int8", "32")]
        public PvpTeamResultRep
        SetUserRank3(sbyte value)
        {
            this.userRank3 = value;
            return this;
        }

        [Invar.InvarRule("string", "33")]
        public PvpTeamResultRep
        SetUserName3(string value)
        {
            this.userName3 = value;
            return this;
        }

        [Invar.InvarRule("int32", "34")]
        public PvpTeamResultRep
        SetUserRecord3(int value)
        {
            this.userRecord3 = value;
            return this;
        }

        [Invar.InvarRule("int32", "35")]
        public PvpTeamResultRep
        SetCharItemIdx3(int value)
        {
            this.charItemIdx3 = value;
            return this;
        }

        [Invar.InvarRule("int32", "36")]
        public PvpTeamResultRep
        SetKartItemIdx3(int value)
        {
            this.kartItemIdx3 = value;
            return this;
        }

        [Invar.InvarRule("int32", "37")]
        public PvpTeamResultRep
        SetKartStar3(int value)
        {
            this.kartStar3 = value;
            return this;
        }

        [Invar.InvarRule("int8", "38")]
        public PvpTeamResultRep
        SetTeam3(sbyte value)
        {
            this.team3 = value;
            return this;
        }

        [Invar.InvarRule("int64", "39")]
        public PvpTeamResultRep
        SetUserIdx4(long value)
        {
            this.userIdx4 = value;
            return this;
        }

        [Invar.InvarRule("int8", "40")]
        public PvpTeamResultRep
        SetUserRank4(sbyte value)
        {
            this.userRank4 = value;
            return this;
        }

        [Invar.InvarRule("string", "41")]
        public PvpTeamResultRep
        SetUserName4(string value)
        {
            this.userName4 = value;
            return this;
        }

        [Invar.InvarRule("int32", "42")]
        public PvpTeamResultRep
        SetUserRecord4(int value)
        {
            this.userRecord4 = value;
            return this;
        }

        [Invar.InvarRule("int32", "43")]
        public PvpTeamResultRep
        SetCharItemIdx4(int value)
        {
            this.charItemIdx4 = value;
            return this;
        }

        [Invar.InvarRule("int32", "44")]
        public PvpTeamResultRep
        SetKartItemIdx4(int value)
        {
            this.kartItemIdx4 = value;
            return this;
        }

        [Invar.InvarRule("int32", "45")]
        public PvpTeamResultRep
        SetKartStar4(int value)
        {
            this.kartStar4 = value;
            return this;
        }

        [Invar.InvarRule("int8", "46")]
        public PvpTeamResultRep
        SetTeam4(sbyte value)
        {
            this.team4 = value;
            return this;
        }

        [Invar.InvarRule("int32", "47")]
        public PvpTeamResultRep
        SetAddKartExp(int value)
        {
            this.addKartExp = value;
            return this;
        }

        /// <summary>
        /// Stores the caller's object itself. Later changes the caller makes to it, or a Reuse or
        /// Read on this message, are seen on both sides, unlike Copy, which copies into the
        /// existing object. Passing null leaves Read, Write, Reuse, Copy and ToString calling
        /// methods on a null reference.
        /// </summary>
        [Invar.InvarRule("Protocol.UserItem", "48")]
        public PvpTeamResultRep
        SetKartUserItem(UserItem value)
        {
            this.kartUserItem = value;
            return this;
        }

        /// <summary>
        /// Sets the last field on the wire, index 49.
        /// </summary>
        [Invar.InvarRule("int32", "49")]
        public PvpTeamResultRep
        SetAddPvpPoint(int value)
        {
            this.addPvpPoint = value;
            return this;
        }

        /// <summary>
        /// Resets every field to its construction-time value and returns this message, so a single
        /// instance can be reused for the next Read without being reallocated. Each field Read
        /// assigns is also reset here, in the same order.
        /// </summary>
        public PvpTeamResultRep
        Reuse()
        {
            this.code = (-1);
            this.lucci = (-1);
            this.rushPoint = (-1);
            this.silver = (-1);
            this.itemType1 = (-1);
            this.itemNum1 = (-1);
            this.itemIdx1 = (-1);
            this.itemType2 = (-1);
            this.itemNum2 = (-1);
            this.itemIdx2 = (-1);
            this.itemType3 = (-1);
            this.itemNum3 = (-1);
            this.itemIdx3 = (-1);
            this.oil = (-1);
            this.nextRecoveryOilTime = (-1);
            this.userIdx1 = (-1);
            this.userRank1 = (-1);
            // Names go back to the empty string, matching their initializers, not to null.
            this.userName1 = string.Empty;
            this.userRecord1 = (-1);
            this.charItemIdx1 = (-1);
            this.kartItemIdx1 = (-1);
            this.kartStar1 = (-1);
            this.team1 = (-1);
            this.userIdx2 = (-1);
            this.userRank2 = (-1);
            this.userName2 = string.Empty;
            this.userRecord2 = (-1);
            this.charItemIdx2 = (-1);
            this.kartItemIdx2 = (-1);
            this.kartStar2 = (-1);
            this.team2 = (-1);
            this.userIdx3 = (-1);
            this.userRank3 = (-1);
            this.userName3 = string.Empty;
            this.userRecord3 = (-1);
            this.charItemIdx3 = (-1);
            this.kartItemIdx3 = (-1);
            this.kartStar3 = (-1);
            this.team3 = (-1);
            this.userIdx4 = (-1);
            this.userRank4 = (-1);
            this.userName4 = string.Empty;
            this.userRecord4 = (-1);
            this.charItemIdx4 = (-1);
            this.kartItemIdx4 = (-1);
            this.kartStar4 = (-1);
            this.team4 = (-1);
            this.addKartExp = (-1);
            // The nested item is reset in place rather than replaced. Any reference a caller got
            // from GetKartUserItem, or passed to SetKartUserItem, is reset as well and stays
            // attached to this message.
            this.kartUserItem.Reuse();
            this.addPvpPoint = (-1);
            return this;
        }

        /// <summary>
        /// Fills every field from the stream in the one fixed order and returns this message typed
        /// as RushPacket. The order and each field's type must match Write exactly. Reading one
        /// field with the wrong width or out of place shifts every later field, and a short stream
        /// fails partway with the earlier fields already overwritten.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            // The first four values are int32 values, at wire indexes 0 to 3.
            this.code = from_.ReadInt32();
            this.lucci = from_.ReadInt32();
            this.rushPoint = from_.ReadInt32();
            this.silver = from_.ReadInt32();
            // Item types are read as single signed bytes, matching the sbyte fields and the int8
            // attribute type.
            this.itemType1 = from_.ReadSByte();
            this.itemNum1 = from_.ReadInt32();
            this.itemIdx1 = from_.ReadInt32();
            this.itemType2 = from_.ReadSByte();
            this.itemNum2 = from_.ReadInt32();
            this.itemIdx2 = from_.ReadInt32();
            this.itemType3 = from_.ReadSByte();
            this.itemNum3 = from_.ReadInt32();
            this.itemIdx3 = from_.ReadInt32();
            this.oil = from_.ReadInt32();
            this.nextRecoveryOilTime = from_.ReadInt32();
            // Each block starts with an int64 read, then an sbyte, a length-prefixed-style string
            // read by ReadString16, four int32 values and a closing sbyte.
            this.userIdx1 = from_.ReadInt64();
            this.userRank1 = from_.ReadSByte();
            // ReadString16 is paired with WriteString16 in Write, so both sides agree on how the
            // string's length and text are laid out.
            this.userName1 = from_.ReadString16();
            this.userRecord1 = from_.ReadInt32();
            this.charItemIdx1 = from_.ReadInt32();
            this.kartItemIdx1 = from_.ReadInt32();
            this.kartStar1 = from_.ReadInt32();
            this.team1 = from_.ReadSByte();
            this.userIdx2 = from_.ReadInt64();
            this.userRank2 = from_.ReadSByte();
            this.userName2 = from_.ReadString16();
            this.userRecord2 = from_.ReadInt32();
            this.charItemIdx2 = from_.ReadInt32();
            this.kartItemIdx2 = from_.ReadInt32();
            this.kartStar2 = from_.ReadInt32();
            this.team2 = from_.ReadSByte();
            this.userIdx3 = from_.ReadInt64();
            this.userRank3 = from_.ReadSByte();
            this.userName3 = from_.ReadString16();
            this.userRecord3 = from_.ReadInt32();
            this.charItemIdx3 = from_.ReadInt32();
            this.kartItemIdx3 = from_.ReadInt32();
            this.kartStar3 = from_.ReadInt32();
            this.team3 = from_.ReadSByte();
            this.userIdx4 = from_.ReadInt64();
            this.userRank4 = from_.ReadSByte();
            this.userName4 = from_.ReadString16();
            this.userRecord4 = from_.ReadInt32();
            this.charItemIdx4 = from_.ReadInt32();
            this.kartItemIdx4 = from_.ReadInt32();
            this.kartStar4 = from_.ReadInt32();
            this.team4 = from_.ReadSByte();
            this.addKartExp = from_.ReadInt32();
            // The nested item reads its own fields from the same reader at this point. How many it
            // consumes sets where the final int32 starts, so UserItem's Read and Write have to
            // stay in step with each other as well.
            this.kartUserItem.Read(from_);
            this.addPvpPoint = from_.ReadInt32();
            // The logger is called only after every field, including the nested item, has been
            // read, so it receives the fully filled message.
            WriteLogToFile.Instance.ReceiveMessage(this);
            // Returning this lets the caller keep working on the same instance it passed in.
            return this;
        }

        /// <summary>
        /// Writes every field to the stream in the same order Read uses and returns this message.
        /// Each dest.Write call is chosen by the field's declared type, so changing a field's type
        /// also changes which overload writes it and has to be matched in Read.
        /// </summary>
        public override RushPacket Write(DataStreamWriter dest)
        {
            // Wire indexes 0 to 3 go out first, in the order of the attributes on their accessors.
            dest.Write(this.code);
            dest.Write(this.lucci);
            dest.Write(this.rushPoint);
            dest.Write(this.silver);
            // The sbyte field picks the writer's overload for its type, matching ReadSByte on the
            // reading side.
            dest.Write(this.itemType1);
            dest.Write(this.itemNum1);
            dest.Write(this.itemIdx1);
            dest.Write(this.itemType2);
            dest.Write(this.itemNum2);
            dest.Write(this.itemIdx2);
            dest.Write(this.itemType3);
            dest.Write(this.itemNum3);
            dest.Write(this.itemIdx3);
            dest.Write(this.oil);
            dest.Write(this.nextRecoveryOilTime);
            dest.Write(this.userIdx1);
            dest.Write(this.userRank1);
            // Names go through WriteString16 rather than Write so the reader's ReadString16 can
            // find where each string ends.
            dest.WriteString16(this.userName1);
            dest.Write(this.userRecord1);
            dest.Write(this.charItemIdx1);
            dest.Write(this.kartItemIdx1);
            dest.Write(this.kartStar1);
            dest.Write(this.team1);
            dest.Write(this.userIdx2);
            dest.Write(this.userRank2);
            dest.WriteString16(this.userName2);
            dest.Write(this.userRecord2);
            dest.Write(this.charItemIdx2);
            dest.Write(this.kartItemIdx2);
            dest.Write(this.kartStar2);
            dest.Write(this.team2);
            dest.Write(this.userIdx3);
            dest.Write(this.userRank3);
            dest.WriteString16(this.userName3);
            dest.Write(this.userRecord3);
            dest.Write(this.charItemIdx3);
            dest.Write(this.kartItemIdx3);
            dest.Write(this.kartStar3);
            dest.Write(this.team3);
            dest.Write(this.userIdx4);
            dest.Write(this.userRank4);
            dest.WriteString16(this.userName4);
            dest.Write(this.userRecord4);
            dest.Write(this.charItemIdx4);
            dest.Write(this.kartItemIdx4);
            dest.Write(this.kartStar4);
            dest.Write(this.team4);
            dest.Write(this.addKartExp);
            // The nested item writes itself at the same position Read expects it, between wire
            // indexes 47 and 49.
            this.kartUserItem.Write(dest);
            dest.Write(this.addPvpPoint);
            // The send log is called after the last field is written, mirroring the receive log in
            // Read.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        /// <summary>
        /// Builds a one-line text form of the form "{ Protocol.PvpTeamResultRep, code:-1, lucci:-1,
        /// ... }" with the fields in wire order. Names are wrapped in double quotes, and the nested
        /// item is wrapped in "&lt;UserItem&gt;" and "&lt;/&gt;" markers around its own ToString.
        /// </summary>
        public override string
        ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ");
            // GetType().ToString() gives the namespace-qualified type name, here
            // Protocol.PvpTeamResultRep.
            b.Append(this.GetType().ToString());
            b.Append(", " + "code:");
            b.Append(this.code.ToString());
            b.Append(", " + "lucci:");
            b.Append(this.lucci.ToString());
            b.Append(", " + "rushPoint:");
            b.Append(this.rushPoint.ToString());
            b.Append(", " + "silver:");
            b.Append(this.silver.ToString());
            b.Append(", " + "itemType1:");
            b.Append(this.itemType1.ToString());
            b.Append(", " + "itemNum1:");
            b.Append(this.itemNum1.ToString());
            b.Append(", " + "itemIdx1:");
            b.Append(this.itemIdx1.ToString());
            b.Append(", " + "itemType2:");
            b.Append(this.itemType2.ToString());
            b.Append(", " + "itemNum2:");
            b.Append(this.itemNum2.ToString());
            b.Append(", " + "itemIdx2:");
            b.Append(this.itemIdx2.ToString());
            b.Append(", " + "itemType3:");
            b.Append(this.itemType3.ToString());
            b.Append(", " + "itemNum3:");
            b.Append(this.itemNum3.ToString());
            b.Append(", " + "itemIdx3:");
            b.Append(this.itemIdx3.ToString());
            b.Append(", " + "oil:");
            b.Append(this.oil.ToString());
            b.Append(", " + "nextRecoveryOilTime:");
            b.Append(this.nextRecoveryOilTime.ToString());
            b.Append(", " + "userIdx1:");
            b.Append(this.userIdx1.ToString());
            b.Append(", " + "userRank1:");
            b.Append(this.userRank1.ToString());
            b.Append(", " + "userName1:");
            // Concatenation turns a null name into nothing, so it prints as userName1:"", the same
            // as the empty default.
            b.Append("\""+this.userName1+"\"");
            b.Append(", " + "userRecord1:");
            b.Append(this.userRecord1.ToString());
            b.Append(", " + "charItemIdx1:");
            b.Append(this.charItemIdx1.ToString());
            b.Append(", " + "kartItemIdx1:");
            b.Append(this.kartItemIdx1.ToString());
            b.Append(", " + "kartStar1:");
            b.Append(this.kartStar1.ToString());
            b.Append(", " + "team1:");
            b.Append(this.team1.ToString());
            b.Append(", " + "userIdx2:");
            b.Append(this.userIdx2.ToString());
            b.Append(", " + "userRank2:");
            b.Append(this.userRank2.ToString());
            b.Append(", " + "userName2:");
            b.Append("\""+this.userName2+"\"");
            b.Append(", " + "userRecord2:");
            b.Append(this.userRecord2.ToString());
            b.Append(", " + "charItemIdx2:");
            b.Append(this.charItemIdx2.ToString());
            b.Append(", " + "kartItemIdx2:");
            b.Append(this.kartItemIdx2.ToString());
            b.Append(", " + "kartStar2:");
            b.Append(this.kartStar2.ToString());
            b.Append(", " + "team2:");
            b.Append(this.team2.ToString());
            b.Append(", " + "userIdx3:");
            b.Append(this.userIdx3.ToString());
            b.Append(", " + "userRank3:");
            b.Append(this.userRank3.ToString());
            b.Append(", " + "userName3:");
            b.Append("\""+this.userName3+"\"");
            b.Append(", " + "userRecord3:");
            b.Append(this.userRecord3.ToString());
            b.Append(", " + "charItemIdx3:");
            b.Append(this.charItemIdx3.ToString());
            b.Append(", " + "kartItemIdx3:");
            b.Append(this.kartItemIdx3.ToString());
            b.Append(", " + "kartStar3:");
            b.Append(this.kartStar3.ToString());
            b.Append(", " + "team3:");
            b.Append(this.team3.ToString());
            b.Append(", " + "userIdx4:");
            b.Append(this.userIdx4.ToString());
            b.Append(", " + "userRank4:");
            b.Append(this.userRank4.ToString());
            b.Append(", " + "userName4:");
            b.Append("\""+this.userName4+"\"");
            b.Append(", " + "userRecord4:");
            b.Append(this.userRecord4.ToString());
            b.Append(", " + "charItemIdx4:");
            b.Append(this.charItemIdx4.ToString());
            b.Append(", " + "kartItemIdx4:");
            b.Append(this.kartItemIdx4.ToString());
            b.Append(", " + "kartStar4:");
            b.Append(this.kartStar4.ToString());
            b.Append(", " + "team4:");
            b.Append(this.team4.ToString());
            b.Append(", " + "addKartExp:");
            b.Append(this.addKartExp.ToString());
            b.Append(", " + "kartUserItem:");
            // The markers set off the nested item's own text, whose format comes from
            // UserItem.ToString, from the surrounding comma-separated fields.
            b.Append("<UserItem>");
            b.Append(this.kartUserItem.ToString());
            b.Append("</>");
            b.Append(", " + "addPvpPoint:");
            b.Append(this.addPvpPoint.ToString());
            // The closing brace is preceded by a space to match the "{ " that opens the text.
            b.Append(" }");
            return b.ToString();
        }

        /// <summary>
        /// Renders the message as one XML element named by the argument. Scalars become attributes
        /// in wire order, and the nested item's XML becomes child content. With name "rep" and an
        /// item that renders as an empty string, the result is &lt;rep code="-1" ...
        /// addPvpPoint="-1"/&gt;. Otherwise it is &lt;rep ...&gt;item xml&lt;/rep&gt;.
        /// </summary>
        public string
        ToStringXml(string name)
        {
            // a collects the finished element, b the attribute text and tmp the child content, so
            // attributes and child can be built in field order and joined only at the end.
            StringBuilder a = new StringBuilder();
            StringBuilder b = new StringBuilder();
            StringBuilder tmp = new StringBuilder();
            // Each attribute is written as a leading space, name, =" and the value followed by a
            // closing quote, so b can be appended straight after the element name.
            b.Append(" code=\"");
            b.Append(this.code.ToString());
            b.Append("\"");
            b.Append(" lucci=\"");
            b.Append(this.lucci.ToString());
            b.Append("\"");
            b.Append(" rushPoint=\"");
            b.Append(this.rushPoint.ToString());
            b.Append("\"");
            b.Append(" silver=\"");
            b.Append(this.silver.ToString());
            b.Append("\"");
            b.Append(" itemType1=\"");
            b.Append(this.itemType1.ToString());
            b.Append("\"");
            b.Append(" itemNum1=\"");
            b.Append(this.itemNum1.ToString());
            b.Append("\"");
            b.Append(" itemIdx1=\"");
            b.Append(this.itemIdx1.ToString());
            b.Append("\"");
            b.Append(" itemType2=\"");
            b.Append(this.itemType2.ToString());
            b.Append("\"");
            b.Append(" itemNum2=\"");
            b.Append(this.itemNum2.ToString());
            b.Append("\"");
            b.Append(" itemIdx2=\"");
            b.Append(this.itemIdx2.ToString());
            b.Append("\"");
            b.Append(" itemType3=\"");
            b.Append(this.itemType3.ToString());
            b.Append("\"");
            b.Append(" itemNum3=\"");
            b.Append(this.itemNum3.ToString());
            b.Append("\"");
            b.Append(" itemIdx3=\"");
            b.Append(this.itemIdx3.ToString());
            b.Append("\"");
            b.Append(" oil=\"");
            b.Append(this.oil.ToString());
            b.Append("\"");
            b.Append(" nextRecoveryOilTime=\"");
            b.Append(this.nextRecoveryOilTime.ToString());
            b.Append("\"");
            b.Append(" userIdx1=\"");
            b.Append(this.userIdx1.ToString());
            b.Append("\"");
            b.Append(" userRank1=\"");
            b.Append(this.userRank1.ToString());
            b.Append("\"");
            b.Append(" userName1=\"");
            // Names are appended as they are, without the ToString call the numeric fields use, so
            // a null name renders as an empty attribute value.
            b.Append(this.userName1);
            b.Append("\"");
            b.Append(" userRecord1=\"");
            b.Append(this.userRecord1.ToString());
            b.Append("\"");
            b.Append(" charItemIdx1=\"");
            b.Append(this.charItemIdx1.ToString());
            b.Append("\"");
            b.Append(" kartItemIdx1=\"");
            b.Append(this.kartItemIdx1.ToString());
            b.Append("\"");
            b.Append(" kartStar1=\"");
            b.Append(this.kartStar1.ToString());
            b.Append("\"");
            b.Append(" team1=\"");
            b.Append(this.team1.ToString());
            b.Append("\"");
            b.Append(" userIdx2=\"");
            b.Append(this.userIdx2.ToString());
            b.Append("\"");
            b.Append(" userRank2=\"");
            b.Append(this.userRank2.ToString());
            b.Append("\"");
            b.Append(" userName2=\"");
            b.Append(this.userName2);
            b.Append("\"");
            b.Append(" userRecord2=\"");
            b.Append(this.userRecord2.ToString());
            b.Append("\"");
            b.Append(" charItemIdx2=\"");
            b.Append(this.charItemIdx2.ToString());
            b.Append("\"");
            b.Append(" kartItemIdx2=\"");
            b.Append(this.kartItemIdx2.ToString());
            b.Append("\"");
            b.Append(" kartStar2=\"");
            b.Append(this.kartStar2.ToString());
            b.Append("\"");
            b.Append(" team2=\"");
            b.Append(this.team2.ToString());
            b.Append("\"");
            b.Append(" userIdx3=\"");
            b.Append(this.userIdx3.ToString());
            b.Append("\"");
            b.Append(" userRank3=\"");
            b.Append(this.userRank3.ToString());
            b.Append("\"");
            b.Append(" userName3=\"");
            b.Append(this.userName3);
            b.Append("\"");
            b.Append(" userRecord3=\"");
            b.Append(this.userRecord3.ToString());
            b.Append("\"");
            b.Append(" charItemIdx3=\"");
            b.Append(this.charItemIdx3.ToString());
            b.Append("\"");
            b.Append(" kartItemIdx3=\"");
            b.Append(this.kartItemIdx3.ToString());
            b.Append("\"");
            b.Append(" kartStar3=\"");
            b.Append(this.kartStar3.ToString());
            b.Append("\"");
            b.Append(" team3=\"");
            b.Append(this.team3.ToString());
            b.Append("\"");
            b.Append(" userIdx4=\"");
            b.Append(this.userIdx4.ToString());
            b.Append("\"");
            b.Append(" userRank4=\"");
            b.Append(this.userRank4.ToString());
            b.Append("\"");
            b.Append(" userName4=\"");
            b.Append(this.userName4);
            b.Append("\"");
            b.Append(" userRecord4=\"");
            b.Append(this.userRecord4.ToString());
            b.Append("\"");
            b.Append(" charItemIdx4=\"");
            b.Append(this.charItemIdx4.ToString());
            b.Append("\"");
            b.Append(" kartItemIdx4=\"");
            b.Append(this.kartItemIdx4.ToString());
            b.Append("\"");
            b.Append(" kartStar4=\"");
            b.Append(this.kartStar4.ToString());
            b.Append("\"");
            b.Append(" team4=\"");
            b.Append(this.team4.ToString());
            b.Append("\"");
            b.Append(" addKartExp=\"");
            b.Append(this.addKartExp.ToString());
            b.Append("\"");
            // The nested item is rendered as an element named kartUserItem into tmp rather than
            // into b. That keeps it out of the attribute list while the addPvpPoint attribute that
            // follows still lands in b.
            tmp.Append(this.kartUserItem.ToStringXml("kartUserItem"));
            b.Append(" addPvpPoint=\"");
            b.Append(this.addPvpPoint.ToString());
            b.Append("\"");
            // The opening tag is the given name followed directly by the attribute text, which
            // already starts with a space.
            a.Append("<");
            a.Append(name);
            a.Append(b);
            // Whether the element self-closes depends only on the nested item's output. An empty
            // string gives "/>", and anything else gives a full open and close pair around it.
            if (tmp.Length == 0)
            {
                a.Append("/>");
            }
            else
            {
                a.Append(">");
                a.Append(tmp);
                a.Append("</");
                a.Append(name);
                a.Append(">");
            }
            // Returns the assembled element. The builders are local, so each call starts with
            // empty ones.
            return a.ToString();
        }
    }
}
