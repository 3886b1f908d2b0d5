/*
 * Carries one mail record and serializes it in a fixed order. First come five int32 values and the
 * sender name, then subject, body and send time as length-prefixed UTF-8 strings. These are
 * followed by an int32, a one-byte bool, and four int32 amounts. Last come two dictionaries, each
 * sent as an int32 count followed by key/value pairs whose values read and write themselves.
 * Neither stream pair logs anything. ToString gives a one-line summary showing only dictionary
 * sizes, while ToStringXml writes out every entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// One mail as the mail box lists it: sender, subject and body, when it was sent, whether it was read,
    /// and its attachments (power, money, diamonds, tickets, items).
    /// </summary>
    public sealed class MailInfo : RushPacket
    {
        /// <summary>
        /// Numbers start at -1, strings at empty and isRead at false; Reuse restores exactly these
        /// values.
        /// </summary>
        private int key = -1;
        private int senderIdx = -1;
        private string name = string.Empty;
        private int face = -1;
        private int vip = -1;
        private int type = -1;
        private string subject = string.Empty;
        private string body = string.Empty;
        private string sendTime = string.Empty;
        private int daysBetween = -1;
        private bool isRead = false;
        private int power = -1;
        private int lucci = -1;
        private int silver = -1;
        private int exchange_ticket = -1;
        /// <summary>
        /// Keyed by int64 on the wire. This one dictionary instance is cleared and refilled by
        /// Reuse, Copy and Read rather than replaced, so a reference obtained from GetUserItemDic
        /// sees later changes.
        /// </summary>
        private Dictionary<long, UserItem> userItemDic = new Dictionary<long, UserItem>();
        /// <summary>
        /// Keyed by int32 on the wire; otherwise handled the same way as userItemDic.
        /// </summary>
        private Dictionary<int, UserItemCount> userItemCountDic = new Dictionary<int, UserItemCount>();

        public MailInfo() {}

        /// <summary>
        /// Both dictionaries are emptied in place instead of being reallocated.
        /// </summary>
        public MailInfo Reuse()
        {
            key = -1;
            senderIdx = -1;
            name = string.Empty;
            face = -1;
            vip = -1;
            type = -1;
            subject = string.Empty;
            body = string.Empty;
            sendTime = string.Empty;
            daysBetween = -1;
            isRead = false;
            power = -1;
            lucci = -1;
            silver = -1;
            exchange_ticket = -1;
            userItemDic.Clear();
            userItemCountDic.Clear();
            return this;
        }

        public MailInfo Copy(MailInfo from)
        {
            // Copying from itself or from null leaves the instance unchanged.
            if (this == from || from == null) { return this; }
            key = from.key;
            senderIdx = from.senderIdx;
            name = from.name;
            face = from.face;
            vip = from.vip;
            type = from.type;
            subject = from.subject;
            body = from.body;
            sendTime = from.sendTime;
            daysBetween = from.daysBetween;
            isRead = from.isRead;
            power = from.power;
            lucci = from.lucci;
            silver = from.silver;
            exchange_ticket = from.exchange_ticket;
            // Clearing first drops entries the source lacks. The source's keys are unique, so the
            // Add calls that follow cannot hit a duplicate.
            userItemDic.Clear();
            foreach (var _kv in from.userItemDic) { userItemDic.Add(_kv.Key, _kv.Value); }
            userItemCountDic.Clear();
            foreach (var _kv in from.userItemCountDic) { userItemCountDic.Add(_kv.Key, _kv.Value); }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetKey() { return key; }
        [Invar.InvarRule("int32", "0")]
        public MailInfo SetKey(int value) { key = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetSenderIdx() { return senderIdx; }
        [Invar.InvarRule("int32", "1")]
        public MailInfo SetSenderIdx(int value) { senderIdx = value; return this; }
        [Invar.InvarRule("string", "2")]
        public string GetName() { return name; }
        [Invar.InvarRule("string", "2")]
        public MailInfo SetName(string value) { name = value; return this; }
        [Invar.InvarRule("int32", "3")]
        public int GetFace() { return face; }
        [Invar.InvarRule("int32", "3")]
        public MailInfo SetFace(int value) { face = value; return this; }
        [Invar.InvarRule("int32", "4")]
        public int GetVip() { return vip; }
        [Invar.InvarRule("int32", "4")]
        public MailInfo SetVip(int value) { vip = value; return this; }
        /// <summary>
        /// The new modifier hides object.GetType, so on a MailInfo reference GetType returns the
        /// int type field rather than the runtime type.
        /// </summary>
        [Invar.InvarRule("int32", "5")]
        public new int GetType() { return type; }
        [Invar.InvarRule("int32", "5")]
        public MailInfo SetType(int value) { type = value; return this; }
        [Invar.InvarRule("string", "6")]
        public string GetSubject() { return subject; }
        [Invar.InvarRule("string", "6")]
        public MailInfo SetSubject(string value) { subject = value; return this; }
        [Invar.InvarRule("string", "7")]
        public string GetBody() { return body; }
        [Invar.InvarRule("string", "7")]
        public MailInfo SetBody(string value) { body = value; return this; }
        [Invar.InvarRule("string", "8")]
        public string GetSendTime() { return sendTime; }
        [Invar.InvarRule("string", "8")]
        public MailInfo SetSendTime(string value) { sendTime = value; return this; }
        [Invar.InvarRule("int32", "9")]
        public int GetDaysBetween() { return daysBetween; }
        [Invar.InvarRule("int32", "9")]
        public MailInfo SetDaysBetween(int value) { daysBetween = value; return this; }
        [Invar.InvarRule("bool", "10")]
        public bool GetIsRead() { return isRead; }
        [Invar.InvarRule("bool", "10")]
        public MailInfo SetIsRead(bool value) { isRead = value; return this; }
        [Invar.InvarRule("int32", "11")]
        public int GetPower() { return power; }
        [Invar.InvarRule("int32", "11")]
        public MailInfo SetPower(int value) { power = value; return this; }
        [Invar.InvarRule("int32", "12")]
        public int GetLucci() { return lucci; }
        [Invar.InvarRule("int32", "12")]
        public MailInfo SetLucci(int value) { lucci = value; return this; }
        [Invar.InvarRule("int32", "13")]
        public int GetSilver() { return silver; }
        [Invar.InvarRule("int32", "13")]
        public MailInfo SetSilver(int value) { silver = value; return this; }
        [Invar.InvarRule("int32", "14")]
        public int GetExchange_ticket() { return exchange_ticket; }
        [Invar.InvarRule("int32", "14")]
        public MailInfo SetExchange_ticket(int value) { exchange_ticket = value; return this; }
        [Invar.InvarRule("map<int64,Protocol.UserItem>", "15")]
        public Dictionary<long, UserItem> GetUserItemDic() { return userItemDic; }
        /// <summary>
        /// Reuse, Copy, Read, Write and ToString all dereference this dictionary, so it must not be
        /// set to null.
        /// </summary>
        [Invar.InvarRule("map<int64,Protocol.UserItem>", "15")]
        public MailInfo SetUserItemDic(Dictionary<long, UserItem> value) { userItemDic = value; return this; }
        [Invar.InvarRule("map<int32,Protocol.UserItemCount>", "16")]
        public Dictionary<int, UserItemCount> GetUserItemCountDic() { return userItemCountDic; }
        [Invar.InvarRule("map<int32,Protocol.UserItemCount>", "16")]
        public MailInfo SetUserItemCountDic(Dictionary<int, UserItemCount> value) { userItemCountDic = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            key = from_.ReadInt32();
            senderIdx = from_.ReadInt32();
            name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            face = from_.ReadInt32();
            vip = from_.ReadInt32();
            type = from_.ReadInt32();
            subject = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            body = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            sendTime = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            daysBetween = from_.ReadInt32();
            // Consumes one byte; BinaryReader treats zero as false and any other value as true.
            isRead = from_.ReadBoolean();
            power = from_.ReadInt32();
            lucci = from_.ReadInt32();
            silver = from_.ReadInt32();
            exchange_ticket = from_.ReadInt32();
            // Clearing first ensures the result holds only the entries from this packet.
            userItemDic.Clear();
            // The count is read as uint32 from the four bytes that Write filled with the int32
            // Count. An empty dictionary arrives as 0, and the loop body never runs.
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                long _k;
                UserItem _v;
                _k = from_.ReadInt64();
                _v = new UserItem();
                _v.Read(from_);
                // Assigning through the indexer overwrites, so if a key repeats in the stream the
                // later entry wins instead of throwing as Add would.
                userItemDic[_k] = _v;
            }
            userItemCountDic.Clear();
            // Same scheme as above, with int32 keys and UserItemCount values.
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                int _k;
                UserItemCount _v;
                _k = from_.ReadInt32();
                _v = new UserItemCount();
                _v.Read(from_);
                userItemCountDic[_k] = _v;
            }
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(key);
            dest.Write(senderIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(name); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(face);
            dest.Write(vip);
            dest.Write(type);
            { byte[] _s = Encoding.UTF8.GetBytes(subject); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(body); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(sendTime); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(daysBetween);
            dest.Write(isRead);
            dest.Write(power);
            dest.Write(lucci);
            dest.Write(silver);
            dest.Write(exchange_ticket);
            // The count is written before the pairs so Read knows how many follow. Each pair is
            // the key followed by the value's own serialized bytes.
            dest.Write(userItemDic.Count);
            foreach (KeyValuePair<long, UserItem> _kv in userItemDic)
            {
                dest.Write(_kv.Key);
                _kv.Value.Write(dest);
            }
            dest.Write(userItemCountDic.Count);
            foreach (KeyValuePair<int, UserItemCount> _kv in userItemCountDic)
            {
                dest.Write(_kv.Key);
                _kv.Value.Write(dest);
            }
            return this;
        }

        /// <summary>
        /// Same layout as the BinaryReader overload, field for field; this overload does no
        /// logging.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            key = from_.ReadInt32();
            senderIdx = from_.ReadInt32();
            name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            face = from_.ReadInt32();
            vip = from_.ReadInt32();
            type = from_.ReadInt32();
            subject = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            body = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            sendTime = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            daysBetween = from_.ReadInt32();
            isRead = from_.ReadBoolean();
            power = from_.ReadInt32();
            lucci = from_.ReadInt32();
            silver = from_.ReadInt32();
            exchange_ticket = from_.ReadInt32();
            // Clearing before the loop keeps entries from an earlier packet out of this one.
            userItemDic.Clear();
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                long _k;
                UserItem _v;
                _k = from_.ReadInt64();
                _v = new UserItem();
                _v.Read(from_);
                // A repeated key overwrites the earlier entry here as well.
                userItemDic[_k] = _v;
            }
            userItemCountDic.Clear();
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                int _k;
                UserItemCount _v;
                _k = from_.ReadInt32();
                _v = new UserItemCount();
                _v.Read(from_);
                userItemCountDic[_k] = _v;
            }
            return this;
        }

        /// <summary>
        /// Emits the same field order as the BinaryWriter overload, so either reader can parse the
        /// result.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(key);
            dest.Write(senderIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(name); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(face);
            dest.Write(vip);
            dest.Write(type);
            { byte[] _s = Encoding.UTF8.GetBytes(subject); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(body); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(sendTime); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(daysBetween);
            dest.Write(isRead);
            dest.Write(power);
            dest.Write(lucci);
            dest.Write(silver);
            dest.Write(exchange_ticket);
            // The count precedes the pairs, exactly as in the BinaryWriter overload.
            dest.Write(userItemDic.Count);
            foreach (KeyValuePair<long, UserItem> _kv in userItemDic)
            {
                dest.Write(_kv.Key);
                _kv.Value.Write(dest);
            }
            dest.Write(userItemCountDic.Count);
            foreach (KeyValuePair<int, UserItemCount> _kv in userItemCountDic)
            {
                dest.Write(_kv.Key);
                _kv.Value.Write(dest);
            }
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            // base.GetType is used because GetType on this class returns the type field, not the
            // runtime type name.
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", key:").Append(key);
            b.Append(", senderIdx:").Append(senderIdx);
            b.Append(", name:\"").Append(name).Append("\"");
            b.Append(", face:").Append(face);
            b.Append(", vip:").Append(vip);
            b.Append(", type:").Append(type);
            b.Append(", subject:\"").Append(subject).Append("\"");
            b.Append(", body:\"").Append(body).Append("\"");
            b.Append(", sendTime:\"").Append(sendTime).Append("\"");
            b.Append(", daysBetween:").Append(daysBetween);
            b.Append(", isRead:").Append(isRead);
            b.Append(", power:").Append(power);
            b.Append(", lucci:").Append(lucci);
            b.Append(", silver:").Append(silver);
            b.Append(", exchange_ticket:").Append(exchange_ticket);
            // Only the entry count is printed; for example, two items give userItemDic:[2].
            b.Append(", userItemDic:[").Append(userItemDic.Count).Append("]");
            b.Append(", userItemCountDic:[").Append(userItemCountDic.Count).Append("]");
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Builds one element named by the argument, with the scalar values as attributes. Each
        /// non-empty dictionary becomes a child element that holds, for every entry, a k marker
        /// with the key followed by the value's own XML named v.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" key=\"").Append(key).Append("\"");
            att.Append(" senderIdx=\"").Append(senderIdx).Append("\"");
            att.Append(" name=\"").Append(name).Append("\"");
            att.Append(" face=\"").Append(face).Append("\"");
            att.Append(" vip=\"").Append(vip).Append("\"");
            att.Append(" type=\"").Append(type).Append("\"");
            att.Append(" subject=\"").Append(subject).Append("\"");
            att.Append(" body=\"").Append(body).Append("\"");
            att.Append(" sendTime=\"").Append(sendTime).Append("\"");
            att.Append(" daysBetween=\"").Append(daysBetween).Append("\"");
            att.Append(" isRead=\"").Append(isRead).Append("\"");
            att.Append(" power=\"").Append(power).Append("\"");
            att.Append(" lucci=\"").Append(lucci).Append("\"");
            att.Append(" silver=\"").Append(silver).Append("\"");
            att.Append(" exchange_ticket=\"").Append(exchange_ticket).Append("\"");
            // An empty dictionary adds no child element at all.
            if (userItemDic.Count > 0)
            {
                cont.Append("<userItemDic>");
                foreach (var _kv in userItemDic) { cont.Append("<k value=\"" + _kv.Key + "\"/>").Append(_kv.Value.ToStringXml("v")); }
                cont.Append("</userItemDic>");
            }
            if (userItemCountDic.Count > 0)
            {
                cont.Append("<userItemCountDic>");
                foreach (var _kv in userItemCountDic) { cont.Append("<k value=\"" + _kv.Key + "\"/>").Append(_kv.Value.ToStringXml("v")); }
                cont.Append("</userItemCountDic>");
            }
            // With one item under key 7 and name "m", the result has the shape <m
            // …><userItemDic><k value="7"/>…</userItemDic></m>.
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            // The element is self-closing only when both dictionaries are empty.
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
