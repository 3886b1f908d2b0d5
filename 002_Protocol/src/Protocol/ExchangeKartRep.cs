using Log;
using System;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.Generic;

namespace Protocol
{
	using global::System;
	using BindingFlags = System.Reflection.BindingFlags;
	using Debug = System.Diagnostics.Debug;
	using Enum = System.Enum;
	using MethodInfo = System.Reflection.MethodInfo;
	using StackFrame = System.Diagnostics.StackFrame;
	using StackTrace = System.Diagnostics.StackTrace;
	using StringBuffer = System.Text.StringBuilder;
	using Type = System.Type;

	public sealed class ExchangeKartRep : RushPacket
	{
		public ExchangeKartRep()
		{
		}

		public ExchangeKartRep Copy(ExchangeKartRep from)
		{
			if (this != from && from != null) {
				code = from.code;
				userItemDic.Clear();
				foreach (KeyValuePair<long, UserItem> kv in from.userItemDic) {
					userItemDic.Add(kv.Key, kv.Value);
				}
				userItemCountDic.Clear();
				foreach (KeyValuePair<int, UserItemCount> kv in from.userItemCountDic) {
					userItemCountDic.Add(kv.Key, kv.Value);
				}
			}
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetCode()
		{
			return code;
		}

		[Invar.InvarRule("map<int32,Protocol.UserItemCount>", "2")]
		public Dictionary<int, UserItemCount> GetUserItemCountDic()
		{
			return userItemCountDic;
		}

		[Invar.InvarRule("map<int64,Protocol.UserItem>", "1")]
		public Dictionary<long, UserItem> GetUserItemDic()
		{
			return userItemDic;
		}

		public override RushPacket Read(BinaryReader from_)
		{
			code = from_.ReadInt32();
			userItemDic.Clear();
			for (uint cnt = from_.ReadUInt32(); cnt > 0; --cnt) {
				long key_ = from_.ReadInt64();
				UserItem val_ = new UserItem();
				val_.Read(from_);
				if (!userItemDic.ContainsKey(key_)) {
					userItemDic.Add(key_, val_);
				} else {
					userItemDic[key_] = val_;
				}
			}
			userItemCountDic.Clear();
			for (uint cnt = from_.ReadUInt32(); cnt > 0; --cnt) {
				int key_ = from_.ReadInt32();
				UserItemCount val_ = new UserItemCount();
				val_.Read(from_);
				if (!userItemCountDic.ContainsKey(key_)) {
					userItemCountDic.Add(key_, val_);
				} else {
					userItemCountDic[key_] = val_;
				}
			}
			return this;
		}

		public ExchangeKartRep Reuse()
		{
			code = -1;
			userItemDic.Clear();
			userItemCountDic.Clear();
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public ExchangeKartRep SetCode(int value)
		{
			code = value;
			return this;
		}

		[Invar.InvarRule("map<int32,Protocol.UserItemCount>", "2")]
		public ExchangeKartRep SetUserItemCountDic(Dictionary<int, UserItemCount> value)
		{
			userItemCountDic = value;
			return this;
		}

		[Invar.InvarRule("map<int64,Protocol.UserItem>", "1")]
		public ExchangeKartRep SetUserItemDic(Dictionary<long, UserItem> value)
		{
			userItemDic = value;
			return this;
		}

		public override string ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("{ ");
			buffer.Append(base.GetType().ToString());
			buffer.Append(", code:");
			buffer.Append(code.ToString());
			buffer.Append(", userItemDic:");
			buffer.Append("[" + userItemDic.Count + "]");
			buffer.Append(", userItemCountDic:");
			buffer.Append("[" + userItemCountDic.Count + "]");
			buffer.Append(" }");
			return buffer.ToString();
		}

		public string ToStringXml(string name)
		{
			StringBuilder all = new StringBuilder();
			StringBuilder att = new StringBuilder();
			StringBuilder cont = new StringBuilder();
			att.Append(" code=\"");
			att.Append(code.ToString());
			att.Append("\"");
			if (userItemDic.Count > 0) {
				cont.Append("<userItemDic>");
				foreach (KeyValuePair<long, UserItem> kv in userItemDic) {
					long unikey = kv.Key;
					cont.Append("<k1 value=\"");
					cont.Append(unikey.ToString());
					cont.Append("\">");
					UserItem unimap = kv.Value;
					cont.Append(unimap.ToStringXml("v1"));
				}
				cont.Append("</userItemDic>");
			}
			if (userItemCountDic.Count > 0) {
				cont.Append("<userItemCountDic>");
				foreach (KeyValuePair<int, UserItemCount> kv in userItemCountDic) {
					int unikey = kv.Key;
					cont.Append("<k1 value=\"");
					cont.Append(unikey.ToString());
					cont.Append("\">");
					UserItemCount unimap = kv.Value;
					cont.Append(unimap.ToStringXml("v1"));
				}
				cont.Append("</userItemCountDic>");
			}
			all.Append("<");
			all.Append(name);
			all.Append(att);
			if (cont.Length == 0) {
				all.Append("/>");
			} else {
				all.Append(">");
				all.Append(cont);
				all.Append("</");
				all.Append(name);
				all.Append(">");
			}
			return all.ToString();
		}

		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(code);
			dest.Write(userItemDic.Count);
			foreach (KeyValuePair<long, UserItem> kv in userItemDic) {
				long key_ = kv.Key;
				dest.Write(key_);
				UserItem val_ = kv.Value;
				val_.Write(dest);
			}
			dest.Write(userItemCountDic.Count);
			foreach (KeyValuePair<int, UserItemCount> kv in userItemCountDic) {
				int key_ = kv.Key;
				dest.Write(key_);
				UserItemCount val_ = kv.Value;
				val_.Write(dest);
			}
			return this;
		}

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            userItemDic.Clear();
            for (uint cnt = from_.ReadUInt32(); cnt > 0; --cnt)
            {
                long key_ = from_.ReadInt64();
                UserItem val_ = new UserItem();
                val_.Read(from_);
                if (!userItemDic.ContainsKey(key_))
                {
                    userItemDic.Add(key_, val_);
                }
                else
                {
                    userItemDic[key_] = val_;
                }
            }
            userItemCountDic.Clear();
            for (uint cnt = from_.ReadUInt32(); cnt > 0; --cnt)
            {
                int key_ = from_.ReadInt32();
                UserItemCount val_ = new UserItemCount();
                val_.Read(from_);
                if (!userItemCountDic.ContainsKey(key_))
                {
                    userItemCountDic.Add(key_, val_);
                }
                else
                {
                    userItemCountDic[key_] = val_;
                }
            }
#if UNITY
            WriteLogToFile.Instance.ReceiveMessage(this);
#endif
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(userItemDic.Count);
            foreach (KeyValuePair<long, UserItem> kv in userItemDic)
            {
                long key_ = kv.Key;
                dest.Write(key_);
                UserItem val_ = kv.Value;
                val_.Write(dest);
            }
            dest.Write(userItemCountDic.Count);
            foreach (KeyValuePair<int, UserItemCount> kv in userItemCountDic)
            {
                int key_ = kv.Key;
                dest.Write(key_);
                UserItemCount val_ = kv.Value;
                val_.Write(dest);
            }
#if UNITY
            WriteLogToFile.Instance.SendMessage(this);
#endif
            return this;
        }

        private int code = -1;

		private Dictionary<long, UserItem> userItemDic = new Dictionary<long, UserItem>();

		private Dictionary<int, UserItemCount> userItemCountDic = new Dictionary<int, UserItemCount>();
	}
}
