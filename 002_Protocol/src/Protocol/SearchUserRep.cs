/*
 * Carries a search reply: a result code plus two dictionaries from an int key to FriendInfo, one
 * for search hits and one for recommended users. Both stream forms write the code and then each
 * dictionary as a count followed by key/value pairs. The readers clear and refill the dictionaries
 * in that same order. The DataStreamReader form also logs the code, the counts and the keys
 * through Log.Logger.Error and hands the finished packet to WriteLogToFile, as the
 * DataStreamWriter form does after writing. Copy, Reuse and the setters act in place and return
 * the same instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using SelriRex;

namespace Protocol {
	public sealed class SearchUserRep : RushPacket {
		public SearchUserRep() 
		{
		}
		
		/// <summary>
		/// The dictionaries are cleared and refilled rather than replaced, and the source's
		/// FriendInfo values are added directly without calling Copy on them.
		/// </summary>
		public SearchUserRep Copy(SearchUserRep from) 
		{
			if (this != from && from != null) 
			{
				this.code = from.code;
				this.searchUserList.Clear();
				foreach(KeyValuePair<int, FriendInfo> keyValuePair in from.searchUserList) 
				{
					this.searchUserList.Add(keyValuePair.Key, keyValuePair.Value);
				}
				this.recommendUserList.Clear();
				foreach(KeyValuePair<int, FriendInfo> keyValuePair2 in from.recommendUserList) 
				{
					this.recommendUserList.Add(keyValuePair2.Key, keyValuePair2.Value);
				}
			}
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetCode() 
		{
			return this.code;
		}

		[Invar.InvarRule("map<int32,Protocol.FriendInfo>", "2")]
		public Dictionary<int, FriendInfo> GetRecommendUserList() 
		{
			return this.recommendUserList;
		}

		[Invar.InvarRule("map<int32,Protocol.FriendInfo>", "1")]
		public Dictionary<int, FriendInfo> GetSearchUserList() 
		{
			return this.searchUserList;
		}

		public override RushPacket Read(BinaryReader from_) 
		{
			this.code = from_.ReadInt32();
			this.searchUserList.Clear();
			// The int count is compared with a uint counter, so both are widened to long; a
			// negative count reads no entries, and a count of 3 reads three key/FriendInfo pairs.
			int num = from_.ReadInt32();
			for (uint num2 = 0U; num2 < num; num2 += 1U) 
			{
				int key = from_.ReadInt32();
				FriendInfo friendInfo = new FriendInfo();
				friendInfo.Read(from_);
				// A repeated key overwrites the earlier entry, so the dictionary can end up with
				// fewer entries than the count read.
				if (!this.searchUserList.ContainsKey(key))
				{
					this.searchUserList.Add(key, friendInfo);
				}
				else 
				{
					this.searchUserList[key] = friendInfo;
				}
			}
			// The second dictionary starts right after the last entry of the first, so the first
			// loop must consume every FriendInfo byte.
			this.recommendUserList.Clear();
			int num3 = from_.ReadInt32();
			for (uint num4 = 0U; num4 < num3; num4 += 1U) 
			{
				int key2 = from_.ReadInt32();
				FriendInfo friendInfo2 = new FriendInfo();
				friendInfo2.Read(from_);
				if (!this.recommendUserList.ContainsKey(key2))
				{
					this.recommendUserList.Add(key2, friendInfo2);
				}
				else 
				{
					this.recommendUserList[key2] = friendInfo2;
				}
			}
			return this;
		}

		public override RushPacket Read(DataStreamReader from_) 
		{
			this.code = from_.ReadInt32();
			// Logs each decoded value at Error level as it goes; the read continues the same way
			// whatever is logged.
			Log.Logger.Error("{0}", new object[]
			{
				"code = " + this.code
			});
			this.searchUserList.Clear();
			int num = from_.ReadInt32();
			Log.Logger.Error("{0}", new object[]
			{
				"num = " + num
			});
			for (uint num2 = 0U; num2 < num; num2 += 1U) 
			{
				int key = from_.ReadInt32();
				Log.Logger.Error("{0}", new object[]
				{
					"key = " + key
				});
				FriendInfo friendInfo = new FriendInfo();
				friendInfo.Read(from_);
				if (!this.searchUserList.ContainsKey(key))
				{
					this.searchUserList.Add(key, friendInfo);
				}
				else 
				{
					this.searchUserList[key] = friendInfo;
				}
			}
			this.recommendUserList.Clear();
			int num3 = from_.ReadInt32();
			Log.Logger.Error("{0}", new object[]
			{
				"num4 = " + num3
			});
			for (uint num4 = 0U; num4 < num3; num4 += 1U) 
			{
				int key2 = from_.ReadInt32();
				Log.Logger.Error("{0}", new object[]
				{
					"num6 = " + key2
				});
				FriendInfo friendInfo2 = new FriendInfo();
				friendInfo2.Read(from_);
				if (!this.recommendUserList.ContainsKey(key2))
				{
					this.recommendUserList.Add(key2, friendInfo2);
				}
				else 
				{
					this.recommendUserList[key2] = friendInfo2;
				}
			}
			// Reached only after both dictionaries are filled, so WriteLogToFile receives the
			// complete packet.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}

		public SearchUserRep Reuse() 
		{
			// Clears the dictionaries in place; if they came from SetSearchUserList or
			// SetRecommendUserList, the caller's dictionaries are emptied too.
			this.code = -1;
			this.searchUserList.Clear();
			this.recommendUserList.Clear();
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public SearchUserRep SetCode(int value) 
		{
			this.code = value;
			return this;
		}

		[Invar.InvarRule("map<int32,Protocol.FriendInfo>", "2")]
		public SearchUserRep SetRecommendUserList(Dictionary<int, FriendInfo> value) 
		{
			// Keeps the caller's dictionary instead of copying it; a null value here makes Read,
			// Reuse, Write and ToString throw on first use.
			this.recommendUserList = value;
			return this;
		}

		[Invar.InvarRule("map<int32,Protocol.FriendInfo>", "1")]
		public SearchUserRep SetSearchUserList(Dictionary<int, FriendInfo> value) 
		{
			this.searchUserList = value;
			return this;
		}

		public override string ToString()  
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", code:");
			stringBuilder.Append(this.code.ToString());
			stringBuilder.Append(", searchUserList:");
			// Only the entry counts are printed, such as searchUserList:[2]; the entries
			// themselves appear only in ToStringXml.
			stringBuilder.Append("[" + this.searchUserList.Count + "]");
			stringBuilder.Append(", recommendUserList:");
			stringBuilder.Append("[" + this.recommendUserList.Count + "]");
			stringBuilder.Append(" }");
			return stringBuilder.ToString();
		}
		
		public string ToStringXml(string name) 
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			StringBuilder stringBuilder3 = new StringBuilder();
			stringBuilder2.Append(" code=\"");
			stringBuilder2.Append(this.code.ToString());
			stringBuilder2.Append("\"");
			// An empty dictionary adds no wrapper element, and when both are empty the element
			// closes itself with just the code attribute.
			if (this.searchUserList.Count > 0) 
			{
				stringBuilder3.Append("<searchUserList>");
				foreach(KeyValuePair<int, FriendInfo> keyValuePair in this.searchUserList) 
				{
					int key = keyValuePair.Key;
					// Each entry emits its key as a k1 value attribute, followed by the
					// FriendInfo's own XML under the name v1.
					stringBuilder3.Append("<k1 value=\"");
					stringBuilder3.Append(key.ToString());
					stringBuilder3.Append("\">");
					FriendInfo value = keyValuePair.Value;
					stringBuilder3.Append(value.ToStringXml("v1"));
				}
				stringBuilder3.Append("</searchUserList>");
			}
			if (this.recommendUserList.Count > 0) 
			{
				stringBuilder3.Append("<recommendUserList>");
				foreach(KeyValuePair<int, FriendInfo> keyValuePair2 in this.recommendUserList) 
				{
					int key2 = keyValuePair2.Key;
					stringBuilder3.Append("<k1 value=\"");
					stringBuilder3.Append(key2.ToString());
					stringBuilder3.Append("\">");
					FriendInfo value2 = keyValuePair2.Value;
					stringBuilder3.Append(value2.ToStringXml("v1"));
				}
				stringBuilder3.Append("</recommendUserList>");
			}
			stringBuilder.Append("<");
			stringBuilder.Append(name);
			stringBuilder.Append(stringBuilder2);
			if (stringBuilder3.Length == 0)
			{
				stringBuilder.Append("/>");
			}
			else 
			{
				stringBuilder.Append(">");
				stringBuilder.Append(stringBuilder3);
				stringBuilder.Append("</");
				stringBuilder.Append(name);
				stringBuilder.Append(">");
			}
			return stringBuilder.ToString();
		}

		public override RushPacket Write(BinaryWriter dest) 
		{
			dest.Write(this.code);
			// The count goes first so that Read knows how many pairs follow; dictionary
			// enumeration order decides the order of the pairs on the wire.
			dest.Write(this.searchUserList.Count);
			foreach(KeyValuePair<int, FriendInfo> keyValuePair in this.searchUserList) 
			{
				int key = keyValuePair.Key;
				dest.Write(key);
				keyValuePair.Value.Write(dest);
			}
			dest.Write(this.recommendUserList.Count);
			foreach(KeyValuePair<int, FriendInfo> keyValuePair2 in this.recommendUserList) 
			{
				int key2 = keyValuePair2.Key;
				dest.Write(key2);
				keyValuePair2.Value.Write(dest);
			}
			return this;
		}

		public override RushPacket Write(DataStreamWriter dest) 
		{
			dest.Write(this.code);
			dest.Write(this.searchUserList.Count);
			foreach(KeyValuePair<int, FriendInfo> keyValuePair in this.searchUserList) 
			{
				int key = keyValuePair.Key;
				dest.Write(key);
				keyValuePair.Value.Write(dest);
			}
			dest.Write(this.recommendUserList.Count);
			foreach(KeyValuePair<int, FriendInfo> keyValuePair2 in this.recommendUserList) 
			{
				int key2 = keyValuePair2.Key;
				dest.Write(key2);
				keyValuePair2.Value.Write(dest);
			}
			// Called only after the whole body is written.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
		
		private int code = -1;
		
		/// <summary>
		/// Created once with the instance; Read and Reuse clear it rather than allocate a new one.
		/// </summary>
		private Dictionary<int, FriendInfo> searchUserList = new Dictionary<int, FriendInfo>();
		
		private Dictionary<int, FriendInfo> recommendUserList = new Dictionary<int, FriendInfo>();
	}
}
