/*
 * Carries a reply of seven Int32 values followed by two lists: one of Int32 and one of
 * t_conf_pve_ai records. It converts the reply to and from bytes through matching Read/Write
 * overloads for BinaryReader/BinaryWriter and DataStreamReader/DataStreamWriter. Each list goes on
 * the wire as a four-byte count followed by its elements, and each t_conf_pve_ai reads and writes
 * itself. Unlike the request classes beside it, neither DataStream overload here passes the packet
 * to WriteLogToFile. Setters return this for chaining, and Reuse resets the scalars to -1 and
 * empties both lists in place.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using SelriRex;
namespace Protocol
{
    public sealed class PveBeginRep : RushPacket
    {
        public PveBeginRep()
        {
        }
        /// <summary>
        /// Self or null returns unchanged. Both lists are cleared and refilled with AddRange, so
        /// this instance keeps its own list objects. A later change to which items the source lists
        /// hold does not show here.
        /// </summary>
        public PveBeginRep Copy(PveBeginRep from)
        {
            if (this == from || from == null)
            {
                return this;
            }
            code = from.code;
            lucci = from.lucci;
            oil = from.oil;
            nextRecoveryOilTime = from.nextRecoveryOilTime;
            gameItemIdx1 = from.gameItemIdx1;
            gameItemIdx2 = from.gameItemIdx2;
            pvePointIdx = from.pvePointIdx;
            oneTimeItemList.Clear();
            oneTimeItemList.AddRange(from.oneTimeItemList);
            partnerConfig.Clear();
            partnerConfig.AddRange(from.partnerConfig);
            return this;
        }
        /// <summary>
        /// The second InvarRule argument matches the field's position in the Read/Write order: code
        /// 0, lucci 1, oil 2, nextRecoveryOilTime 3, gameItemIdx1 4, gameItemIdx2 5, pvePointIdx 6,
        /// oneTimeItemList 7, partnerConfig 8.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetCode()
        {
            return code;
        }
        [Invar.InvarRule("int32", "4")]
        public int GetGameItemIdx1()
        {
            return gameItemIdx1;
        }
        [Invar.InvarRule("int32", "5")]
        public int GetGameItemIdx2()
        {
            return gameItemIdx2;
        }
        [Invar.InvarRule("int32", "1")]
        public int GetLucci()
        {
            return lucci;
        }
        [Invar.InvarRule("int32", "3")]
        public int GetNextRecoveryOilTime()
        {
            return nextRecoveryOilTime;
        }
        [Invar.InvarRule("int32", "2")]
        public int GetOil()
        {
            return oil;
        }
        /// <summary>
        /// Returns the live list, not a copy, so adding or removing items through it changes what
        /// the next Write sends.
        /// </summary>
        [Invar.InvarRule("vec<int32>", "7")]
        public List<int> GetOneTimeItemList()
        {
            return oneTimeItemList;
        }
        /// <summary>
        /// Returns the live list as well; edits to it change the next Write and the counts shown by
        /// ToString.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_pve_ai>", "8")]
        public List<t_conf_pve_ai> GetPartnerConfig()
        {
            return partnerConfig;
        }
        [Invar.InvarRule("int32", "6")]
        public int GetPvePointIdx()
        {
            return pvePointIdx;
        }
        /// <summary>
        /// Reads in Write order. Each list is cleared first so a reused instance does not append to
        /// old contents. The count is read as UInt32, which gives the same number that BinaryWriter
        /// wrote from the non-negative Int32 Count. Example: count 2 followed by 5 and 9 leaves
        /// oneTimeItemList as [5, 9]. Each t_conf_pve_ai is a new instance filled by its own Read.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            oil = from_.ReadInt32();
            nextRecoveryOilTime = from_.ReadInt32();
            gameItemIdx1 = from_.ReadInt32();
            gameItemIdx2 = from_.ReadInt32();
            pvePointIdx = from_.ReadInt32();
            oneTimeItemList.Clear();
            for (uint size_ = from_.ReadUInt32(), i_ = 0; i_ < size_; ++i_)
            {
                int e_ = from_.ReadInt32();
                oneTimeItemList.Add(e_);
            }
            partnerConfig.Clear();
            for (uint size_ = from_.ReadUInt32(), i_ = 0; i_ < size_; ++i_)
            {
                t_conf_pve_ai e_ = new t_conf_pve_ai();
                e_.Read(from_);
                partnerConfig.Add(e_);
            }
            return this;
        }
        /// <summary>
        /// Lists are emptied in place. A list passed in through SetOneTimeItemList or
        /// SetPartnerConfig is that same object, so the caller's list is emptied too.
        /// </summary>
        public PveBeginRep Reuse()
        {
            code = -1;
            lucci = -1;
            oil = -1;
            nextRecoveryOilTime = -1;
            gameItemIdx1 = -1;
            gameItemIdx2 = -1;
            pvePointIdx = -1;
            oneTimeItemList.Clear();
            partnerConfig.Clear();
            return this;
        }
        [Invar.InvarRule("int32", "0")]
        public PveBeginRep SetCode(int value)
        {
            code = value;
            return this;
        }
        [Invar.InvarRule("int32", "4")]
        public PveBeginRep SetGameItemIdx1(int value)
        {
            gameItemIdx1 = value;
            return this;
        }
        [Invar.InvarRule("int32", "5")]
        public PveBeginRep SetGameItemIdx2(int value)
        {
            gameItemIdx2 = value;
            return this;
        }
        [Invar.InvarRule("int32", "1")]
        public PveBeginRep SetLucci(int value)
        {
            lucci = value;
            return this;
        }
        [Invar.InvarRule("int32", "3")]
        public PveBeginRep SetNextRecoveryOilTime(int value)
        {
            nextRecoveryOilTime = value;
            return this;
        }
        [Invar.InvarRule("int32", "2")]
        public PveBeginRep SetOil(int value)
        {
            oil = value;
            return this;
        }
        /// <summary>
        /// Stores the caller's list itself, not a copy. It must not be null, because Write,
        /// ToString, ToStringXml, Read and Reuse use it directly.
        /// </summary>
        [Invar.InvarRule("vec<int32>", "7")]
        public PveBeginRep SetOneTimeItemList(List<int> value)
        {
            oneTimeItemList = value;
            return this;
        }
        /// <summary>
        /// Same rule as SetOneTimeItemList: the caller's list is kept and must not be null. Read
        /// and Copy will clear and refill it.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_pve_ai>", "8")]
        public PveBeginRep SetPartnerConfig(List<t_conf_pve_ai> value)
        {
            partnerConfig = value;
            return this;
        }
        [Invar.InvarRule("int32", "6")]
        public PveBeginRep SetPvePointIdx(int value)
        {
            pvePointIdx = value;
            return this;
        }
        /// <summary>
        /// Lists appear only as counts, e.g. oneTimeItemList:(2), not as their contents.
        /// </summary>
        public override string ToString()
        {
            StringBuilder inspect_ = new StringBuilder();
            inspect_.Append("{ ");
            inspect_.Append(GetType().ToString());
            inspect_.Append(", code:");
            inspect_.Append(code.ToString());
            inspect_.Append(", lucci:");
            inspect_.Append(lucci.ToString());
            inspect_.Append(", oil:");
            inspect_.Append(oil.ToString());
            inspect_.Append(", nextRecoveryOilTime:");
            inspect_.Append(nextRecoveryOilTime.ToString());
            inspect_.Append(", gameItemIdx1:");
            inspect_.Append(gameItemIdx1.ToString());
            inspect_.Append(", gameItemIdx2:");
            inspect_.Append(gameItemIdx2.ToString());
            inspect_.Append(", pvePointIdx:");
            inspect_.Append(pvePointIdx.ToString());
            inspect_.Append(", oneTimeItemList:");
            inspect_.Append("(" + oneTimeItemList.Count + ")");
            inspect_.Append(", partnerConfig:");
            inspect_.Append("(" + partnerConfig.Count + ")");
            inspect_.Append(" }");
            return inspect_.ToString();
        }
        /// <summary>
        /// Scalars become attributes. A list adds child content only when it is non-empty. Each int
        /// becomes an n1 element with a value attribute, and each t_conf_pve_ai is written through
        /// its own ToStringXml("n1"). With both lists empty, the element is self-closing.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder tag_ = new StringBuilder();
            StringBuilder attr_ = new StringBuilder();
            StringBuilder elem_ = new StringBuilder();
            attr_.Append(" code=\"");
            attr_.Append(code.ToString());
            attr_.Append("\"");
            attr_.Append(" lucci=\"");
            attr_.Append(lucci.ToString());
            attr_.Append("\"");
            attr_.Append(" oil=\"");
            attr_.Append(oil.ToString());
            attr_.Append("\"");
            attr_.Append(" nextRecoveryOilTime=\"");
            attr_.Append(nextRecoveryOilTime.ToString());
            attr_.Append("\"");
            attr_.Append(" gameItemIdx1=\"");
            attr_.Append(gameItemIdx1.ToString());
            attr_.Append("\"");
            attr_.Append(" gameItemIdx2=\"");
            attr_.Append(gameItemIdx2.ToString());
            attr_.Append("\"");
            attr_.Append(" pvePointIdx=\"");
            attr_.Append(pvePointIdx.ToString());
            attr_.Append("\"");
            if (oneTimeItemList.Count > 0)
            {
                elem_.Append("<oneTimeItemList>");
                foreach (int item_ in oneTimeItemList)
                {
                    elem_.Append("<n1 value=\"");
                    elem_.Append(item_.ToString());
                    elem_.Append("\">");
                }
                elem_.Append("</oneTimeItemList>");
            }
            if (partnerConfig.Count > 0)
            {
                elem_.Append("<partnerConfig>");
                foreach (t_conf_pve_ai item_ in partnerConfig)
                {
                    elem_.Append(item_.ToStringXml("n1"));
                }
                elem_.Append("</partnerConfig>");
            }
            tag_.Append("<");
            tag_.Append(name);
            tag_.Append(attr_);
            if (elem_.Length == 0)
            {
                tag_.Append("/>");
            }
            else
            {
                tag_.Append(">");
                tag_.Append(elem_);
                tag_.Append("</");
                tag_.Append(name);
                tag_.Append(">");
            }
            return tag_.ToString();
        }
        /// <summary>
        /// The seven Int32 values take 28 bytes, then each list follows as its Int32 Count and
        /// elements. With oneTimeItemList [5, 9] and an empty partnerConfig, the output is 28 + 4 +
        /// 8 + 4 = 44 bytes.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            dest.Write(lucci);
            dest.Write(oil);
            dest.Write(nextRecoveryOilTime);
            dest.Write(gameItemIdx1);
            dest.Write(gameItemIdx2);
            dest.Write(pvePointIdx);
            dest.Write(oneTimeItemList.Count);
            foreach (int item_ in oneTimeItemList)
            {
                dest.Write(item_);
            }
            dest.Write(partnerConfig.Count);
            foreach (t_conf_pve_ai item_ in partnerConfig)
            {
                item_.Write(dest);
            }
            return this;
        }
        /// <summary>
        /// Every scalar starts at -1, the same value Reuse restores.
        /// </summary>
        private int code = -1;
        private int lucci = -1;
        private int oil = -1;
        private int nextRecoveryOilTime = -1;
        private int gameItemIdx1 = -1;
        private int gameItemIdx2 = -1;
        private int pvePointIdx = -1;
        /// <summary>
        /// Outside the two setters, these lists are only cleared and refilled, never replaced, by
        /// Copy, Read and Reuse.
        /// </summary>
        private List<int> oneTimeItemList = new List<int>();
        private List<t_conf_pve_ai> partnerConfig = new List<t_conf_pve_ai>();
        /// <summary>
        /// Same layout as the BinaryReader overload. No logging call follows the read, so a nested
        /// read from PveBeginReq is not reported twice.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            oil = from_.ReadInt32();
            nextRecoveryOilTime = from_.ReadInt32();
            gameItemIdx1 = from_.ReadInt32();
            gameItemIdx2 = from_.ReadInt32();
            pvePointIdx = from_.ReadInt32();
            oneTimeItemList.Clear();
            for (uint size_ = from_.ReadUInt32(), i_ = 0; i_ < size_; ++i_)
            {
                int e_ = from_.ReadInt32();
                oneTimeItemList.Add(e_);
            }
            partnerConfig.Clear();
            for (uint size_ = from_.ReadUInt32(), i_ = 0; i_ < size_; ++i_)
            {
                t_conf_pve_ai e_ = new t_conf_pve_ai();
                e_.Read(from_);
                partnerConfig.Add(e_);
            }
            return this;
        }
        /// <summary>
        /// Same layout as the BinaryWriter overload. Each t_conf_pve_ai is written through its
        /// DataStreamWriter overload.
        /// </summary>
        public override RushPacket Write(DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(lucci);
            dest.Write(oil);
            dest.Write(nextRecoveryOilTime);
            dest.Write(gameItemIdx1);
            dest.Write(gameItemIdx2);
            dest.Write(pvePointIdx);
            dest.Write(oneTimeItemList.Count);
            foreach (int item_ in oneTimeItemList)
            {
                dest.Write(item_);
            }
            dest.Write(partnerConfig.Count);
            foreach (t_conf_pve_ai item_ in partnerConfig)
            {
                item_.Write(dest);
            }
            return this;
        }
    }
}
