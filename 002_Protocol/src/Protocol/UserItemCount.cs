/*
 * Holds a key and an itemCount, both 32-bit, and writes and reads them in that order through
 * either System.IO binary streams or SelriRex data streams, with no flags or length prefixes.
 */
namespace Protocol
{
    public sealed class UserItemCount : RushPacket
    {
        /// <summary>
        /// Both fields start at -1 and Reuse restores -1. Unlike the key in UserItem, this key is
        /// 32-bit.
        /// </summary>
        private int key = -1;
        private int itemCount = -1;

        public UserItemCount()
        {
        }

        /// <summary>
        /// Copies both fields from the source and returns this; a self-copy or a null source
        /// changes nothing.
        /// </summary>
        public UserItemCount Copy(UserItemCount from)
        {
            if (this != from && from != null)
            {
                key = from.key;
                itemCount = from.itemCount;
            }

            return this;
        }

        [Invar.InvarRule("int32", "1")]
        public int GetItemCount()
        {
            return itemCount;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetKey()
        {
            return key;
        }

        /// <summary>
        /// Reads key then itemCount, 8 bytes with BinaryReader. If the stream ends after key,
        /// ReadInt32 throws EndOfStreamException with key already overwritten.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_)
        {
            key = from_.ReadInt32();
            itemCount = from_.ReadInt32();
            return this;
        }

        public UserItemCount Reuse()
        {
            key = -1;
            itemCount = -1;
            return this;
        }

        [Invar.InvarRule("int32", "1")]
        public UserItemCount SetItemCount(int value)
        {
            itemCount = value;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public UserItemCount SetKey(int value)
        {
            key = value;
            return this;
        }

        public override string ToString()
        {
            System.Text.StringBuilder to_ = new System.Text.StringBuilder();
            to_.Append("{ ");
            to_.Append(GetType().ToString());
            to_.Append(", key:");
            to_.Append(key.ToString());
            to_.Append(", itemCount:");
            to_.Append(itemCount.ToString());
            to_.Append(" }");
            return to_.ToString();
        }

        /// <summary>
        /// Produces a self-closing element; for example, name c on a fresh instance gives &lt;c
        /// key="-1" itemCount="-1"/&gt;. tagBody stays empty, so the closing-tag branch does not
        /// run.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            System.Text.StringBuilder tagValue = new System.Text.StringBuilder();
            System.Text.StringBuilder tagBody = new System.Text.StringBuilder();
            tagValue.Append(" key=\"");
            tagValue.Append(key.ToString());
            tagValue.Append("\"");
            tagValue.Append(" itemCount=\"");
            tagValue.Append(itemCount.ToString());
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
        /// Key first, then itemCount, the order both Read overloads expect.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest)
        {
            dest.Write(key);
            dest.Write(itemCount);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            key = from_.ReadInt32();
            itemCount = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(key);
            dest.Write(itemCount);
            return this;
        }
    }
}
