/*
 * Holds three 32-bit integers, key, goodsIdx and buyCount, and moves them to and from System.IO
 * binary streams or SelriRex data streams in that fixed order. With BinaryWriter they take 12
 * bytes. Copy, Reuse and the chaining setters manage the same three fields. Only the BinaryReader
 * Read reports the decoded values, through Logger.Error.
 */
using Log;

namespace Protocol
{
    public sealed class UserMall : RushPacket
    {
        /// <summary>
        /// All three fields start at -1, the value Reuse puts back.
        /// </summary>
        private int key = -1;
        private int goodsIdx = -1;
        private int buyCount = -1;

        public UserMall()
        {
        }

        /// <summary>
        /// Copies all three fields and returns this; copying from itself or from null does nothing.
        /// </summary>
        public UserMall Copy(UserMall from)
        {
            if (this != from && from != null)
            {
                key = from.key;
                goodsIdx = from.goodsIdx;
                buyCount = from.buyCount;
            }

            return this;
        }

        /// <summary>
        /// InvarRule indices 0 to 2 follow the wire order key, goodsIdx, buyCount.
        /// </summary>
        [Invar.InvarRule("int32", "2")]
        public int GetBuyCount()
        {
            return buyCount;
        }

        [Invar.InvarRule("int32", "1")]
        public int GetGoodsIdx()
        {
            return goodsIdx;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetKey()
        {
            return key;
        }

        /// <summary>
        /// Reads key, goodsIdx and buyCount in the order Write sends them, 4 bytes each.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_)
        {
            key = from_.ReadInt32();
            goodsIdx = from_.ReadInt32();
            buyCount = from_.ReadInt32();
            
            // Runs after all three reads, so the ToString text passed to Logger.Error shows the
            // new values. The data-stream Read has no such call.
            Logger.Error("{0}","this.ToString()____UserMall__" + ToString());
            
            return this;
        }

        /// <summary>
        /// Puts the instance back to its initial -1 values for refilling and returns this.
        /// </summary>
        public UserMall Reuse()
        {
            key = -1;
            goodsIdx = -1;
            buyCount = -1;
            return this;
        }

        [Invar.InvarRule("int32", "2")]
        public UserMall SetBuyCount(int value)
        {
            buyCount = value;
            return this;
        }

        [Invar.InvarRule("int32", "1")]
        public UserMall SetGoodsIdx(int value)
        {
            goodsIdx = value;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public UserMall SetKey(int value)
        {
            key = value;
            return this;
        }

        /// <summary>
        /// Debug text in wire order; for example, a fresh instance gives { Protocol.UserMall,
        /// key:-1, goodsIdx:-1, buyCount:-1 }.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder to_ = new System.Text.StringBuilder();
            to_.Append("{ ");
            to_.Append(GetType().ToString());
            to_.Append(", key:");
            to_.Append(key.ToString());
            to_.Append(", goodsIdx:");
            to_.Append(goodsIdx.ToString());
            to_.Append(", buyCount:");
            to_.Append(buyCount.ToString());
            to_.Append(" }");
            return to_.ToString();
        }

        /// <summary>
        /// Self-closing element with the three fields as attributes. tagBody is never filled, so
        /// the result always ends with /&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            System.Text.StringBuilder tagValue = new System.Text.StringBuilder();
            System.Text.StringBuilder tagBody = new System.Text.StringBuilder();
            tagValue.Append(" key=\"");
            tagValue.Append(key.ToString());
            tagValue.Append("\"");
            tagValue.Append(" goodsIdx=\"");
            tagValue.Append(goodsIdx.ToString());
            tagValue.Append("\"");
            tagValue.Append(" buyCount=\"");
            tagValue.Append(buyCount.ToString());
            tagValue.Append("\"");
            builder.Append("<");
            builder.Append(name);
            builder.Append(tagValue);
            if (tagBody.Length == 0)
            {
                builder.Append("/>");
            }
            else
            {
                builder.Append(">");
                builder.Append(tagBody);
                builder.Append("</");
                builder.Append(name);
                builder.Append(">");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Writes the three ints in the order both Read overloads expect.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest)
        {
            dest.Write(key);
            dest.Write(goodsIdx);
            dest.Write(buyCount);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            key = from_.ReadInt32();
            goodsIdx = from_.ReadInt32();
            buyCount = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(key);
            dest.Write(goodsIdx);
            dest.Write(buyCount);
            return this;
        }
    }
}
