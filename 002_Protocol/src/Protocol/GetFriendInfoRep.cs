// The file is automatically generated, please do not modify it.

using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Reply with an int32 code and a FriendInfo record that is always present. There is no
    /// presence flag: the record's own encoding follows the code directly, and Read fills the
    /// existing record in place.
    /// </summary>
    public sealed class GetFriendInfoRep : RushPacket
    {
        private int code = -1;
        /// <summary>
        /// Starts as an empty FriendInfo rather than null, so Read, Write, Copy and Reuse can call
        /// into it directly. SetFriendData replaces it with the argument.
        /// </summary>
        private FriendInfo friendData = new FriendInfo();

        public GetFriendInfoRep()
        {

        }

        /// <summary>
        /// The friend record is copied into this reply's own object, so the copy and the source do
        /// not share it.
        /// </summary>
        public GetFriendInfoRep Copy(GetFriendInfoRep from)
        {
            if (this != from && from != null)
            {
                code = from.code;
                friendData.Copy(from.friendData);

            }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode()
        {
            return code;
        }

        [Invar.InvarRule("Protocol.FriendInfo", "1")]
        public FriendInfo GetFriendData()
        {
            return friendData;
        }

        /// <summary>
        /// Reads the code, then lets the record read its own fields; the order must match Write.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            friendData.Read(from_);
            return this;
        }

        /// <summary>
        /// The record is fully read before ReceiveMessage is called with the packet.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            friendData.Read(from_);
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Resets the record through its own Reuse instead of replacing it with a new object.
        /// </summary>
        public GetFriendInfoRep Reuse()
        {
            code = -1;
            friendData.Reuse();
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public GetFriendInfoRep SetCode(int value)
        {
            code = value;
            return this;
        }

        [Invar.InvarRule("Protocol.FriendInfo", "1")]
        public GetFriendInfoRep SetFriendData(FriendInfo value)
        {
            friendData = value;
            return this;
        }

        /// <summary>
        /// Prints the fixed placeholder "&lt;FriendInfo&gt;" rather than the record's contents;
        /// ToStringXml shows the record.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.Append("{ ");
            tmp.Append(GetType().ToString());
            tmp.Append(", code:");
            tmp.Append(code.ToString());
            tmp.Append(", friendData:");
            tmp.Append("<FriendInfo>");
            tmp.Append(" }");
            return tmp.ToString();
        }

        /// <summary>
        /// The record is always appended as a friendData child. Whether the outer tag self-closes
        /// depends on what FriendInfo.ToStringXml returns.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder tmpRet = new StringBuilder();
            StringBuilder tmpAttr = new StringBuilder();
            StringBuilder tmpElem = new StringBuilder();
            tmpAttr.Append(" code=\"");
            tmpAttr.Append(code.ToString());
            tmpAttr.Append("\"");
            tmpElem.Append(friendData.ToStringXml("friendData"));
            tmpRet.Append("<");
            tmpRet.Append(name);
            tmpRet.Append(tmpAttr);
            if (tmpElem.Length == 0)
            {
                tmpRet.Append("/>");
            }
            else
            {
                tmpRet.Append(">");
                tmpRet.Append(tmpElem);
                tmpRet.Append("</" + name + ">");
            }
            return tmpRet.ToString();
        }

        /// <summary>
        /// Code first, then the record's binary encoding, matching the BinaryReader overload of
        /// Read.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            friendData.Write(dest);
            return this;
        }

        /// <summary>
        /// SendMessage is called only after both parts have been written.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            friendData.Write(dest);
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
    }
}
