/*
 * Carries a login request: id, a one-byte platformId, the eight strings platform, udid, nation,
 * language, model, appId, appVersion and deviceToken, and an optional LoginRep reply slot. Read
 * and Write move them in one fixed order for both BinaryReader/BinaryWriter and the SelriRex
 * stream types. Each string is a four-byte UTF-8 byte count plus its bytes, while platformId is a
 * single bare byte. The reply follows a one-byte presence flag and is handled by LoginRep's own
 * Read and Write. Only the SelriRex overloads pass the finished packet to WriteLogToFile: on
 * receive after reading, and on send after writing.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Game login: what LoginRequest sends, then the reply.
    /// </summary>
    public sealed class LoginReq : RushPacket
    {
        /// <summary>
        /// Every string starts empty and platformId at 0, matching what Reuse sets.
        /// </summary>
        private string id = string.Empty;
        private byte platformId = 0;
        private string platform = string.Empty;
        private string udid = string.Empty;
        private string nation = string.Empty;
        private string language = string.Empty;
        private string model = string.Empty;
        private string appId = string.Empty;
        private string appVersion = string.Empty;
        private string deviceToken = string.Empty;
        /// <summary>
        /// Optional reply. When it is null, Write sends flag 0 and nothing more.
        /// </summary>
        private LoginRep rep;

        public LoginReq() {}

        public LoginReq Reuse()
        {
            id = string.Empty;
            platformId = 0;
            platform = string.Empty;
            udid = string.Empty;
            nation = string.Empty;
            language = string.Empty;
            model = string.Empty;
            appId = string.Empty;
            appVersion = string.Empty;
            deviceToken = string.Empty;
            // The reply object is kept and reset rather than set to null, so a later Write still
            // sends flag 1 and a LoginRep with -1 and empty fields.
            if (rep != null) { rep.Reuse(); }
            return this;
        }

        public LoginReq Copy(LoginReq from)
        {
            // Copying from itself or from null changes nothing.
            if (this == from || from == null) { return this; }
            id = from.id;
            platformId = from.platformId;
            platform = from.platform;
            udid = from.udid;
            nation = from.nation;
            language = from.language;
            model = from.model;
            appId = from.appId;
            appVersion = from.appVersion;
            deviceToken = from.deviceToken;
            // A null source reply clears this one. Otherwise this request's own LoginRep is reused
            // or created and then filled, so the two requests do not share a reply object.
            if (from.rep == null) { rep = null; }
            else { if (rep == null) { rep = new LoginRep(); } rep.Copy(from.rep); }
            return this;
        }

        /// <summary>
        /// InvarRule indices 0 to 10 give each field's place in the Read and Write order, with the
        /// reply last at 10.
        /// </summary>
        [Invar.InvarRule("string", "0")]
        public string GetId() { return id; }
        [Invar.InvarRule("string", "0")]
        public LoginReq SetId(string value) { id = value; return this; }
        /// <summary>
        /// platformId is a uint8 and goes on the wire as one byte with no length prefix.
        /// </summary>
        [Invar.InvarRule("uint8", "1")]
        public byte GetPlatformId() { return platformId; }
        [Invar.InvarRule("uint8", "1")]
        public LoginReq SetPlatformId(byte value) { platformId = value; return this; }
        [Invar.InvarRule("string", "2")]
        public string GetPlatform() { return platform; }
        [Invar.InvarRule("string", "2")]
        public LoginReq SetPlatform(string value) { platform = value; return this; }
        [Invar.InvarRule("string", "3")]
        public string GetUdid() { return udid; }
        [Invar.InvarRule("string", "3")]
        public LoginReq SetUdid(string value) { udid = value; return this; }
        [Invar.InvarRule("string", "4")]
        public string GetNation() { return nation; }
        [Invar.InvarRule("string", "4")]
        public LoginReq SetNation(string value) { nation = value; return this; }
        [Invar.InvarRule("string", "5")]
        public string GetLanguage() { return language; }
        [Invar.InvarRule("string", "5")]
        public LoginReq SetLanguage(string value) { language = value; return this; }
        [Invar.InvarRule("string", "6")]
        public string GetModel() { return model; }
        [Invar.InvarRule("string", "6")]
        public LoginReq SetModel(string value) { model = value; return this; }
        [Invar.InvarRule("string", "7")]
        public string GetAppId() { return appId; }
        [Invar.InvarRule("string", "7")]
        public LoginReq SetAppId(string value) { appId = value; return this; }
        [Invar.InvarRule("string", "8")]
        public string GetAppVersion() { return appVersion; }
        [Invar.InvarRule("string", "8")]
        public LoginReq SetAppVersion(string value) { appVersion = value; return this; }
        [Invar.InvarRule("string", "9")]
        public string GetDeviceToken() { return deviceToken; }
        [Invar.InvarRule("string", "9")]
        public LoginReq SetDeviceToken(string value) { deviceToken = value; return this; }
        [Invar.InvarRule("Protocol.LoginRep", "10")]
        public LoginRep GetRep() { return rep; }
        [Invar.InvarRule("Protocol.LoginRep", "10")]
        public LoginReq SetRep(LoginRep value) { rep = value; return this; }

        /// <summary>
        /// Reads the fields in index order. With all strings empty, platformId 0 and no reply, the
        /// packet is 38 bytes (4 + 1 + 8 × 4 + 1); adding an all-default reply makes it 62 (24
        /// more).
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            id = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            // ReadByte takes exactly one byte, matching Write(byte) on the sending side. Reading
            // four bytes here would shift every later string.
            platformId = from_.ReadByte();
            platform = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            udid = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            nation = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            language = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            model = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            appId = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            appVersion = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            deviceToken = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            // Only a flag of exactly 1 reads a reply. Otherwise rep keeps whatever it held before
            // the call.
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new LoginRep(); } rep.Read(from_); }
            return this;
        }

        /// <summary>
        /// Writes in the same order Read consumes. Changing the order or the width of any field
        /// breaks decoding of everything after it.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            { byte[] _s = Encoding.UTF8.GetBytes(id); dest.Write(_s.Length); dest.Write(_s); }
            // platformId is a byte, so this overload writes a single byte.
            dest.Write(platformId);
            { byte[] _s = Encoding.UTF8.GetBytes(platform); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(udid); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(nation); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(language); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(model); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(appId); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(appVersion); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(deviceToken); dest.Write(_s.Length); dest.Write(_s); }
            // The presence flag is a signed byte: 1 with a reply and 0 without. The reply's own
            // fields follow only in the first case.
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            return this;
        }

        /// <summary>
        /// Same layout as the BinaryReader overload, then logs the packet as received once every
        /// field is in place.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            id = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            platformId = from_.ReadByte();
            platform = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            udid = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            nation = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            language = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            model = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            appId = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            appVersion = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            deviceToken = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new LoginRep(); } rep.Read(from_); }
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Same layout as the BinaryWriter overload. The send log call comes only after the last
        /// byte is written.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            { byte[] _s = Encoding.UTF8.GetBytes(id); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(platformId);
            { byte[] _s = Encoding.UTF8.GetBytes(platform); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(udid); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(nation); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(language); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(model); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(appId); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(appVersion); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(deviceToken); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        /// <summary>
        /// Lists every field as stored, with strings in quotes, and renders the reply through
        /// LoginRep.ToStringXml as an element named rep.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", id:\"").Append(id).Append("\"");
            b.Append(", platformId:").Append(platformId);
            b.Append(", platform:\"").Append(platform).Append("\"");
            b.Append(", udid:\"").Append(udid).Append("\"");
            b.Append(", nation:\"").Append(nation).Append("\"");
            b.Append(", language:\"").Append(language).Append("\"");
            b.Append(", model:\"").Append(model).Append("\"");
            b.Append(", appId:\"").Append(appId).Append("\"");
            b.Append(", appVersion:\"").Append(appVersion).Append("\"");
            b.Append(", deviceToken:\"").Append(deviceToken).Append("\"");
            b.Append(", rep:").Append(rep != null ? rep.ToStringXml("rep") : "null");
            return b.Append(" }").ToString();
        }

    }
}
