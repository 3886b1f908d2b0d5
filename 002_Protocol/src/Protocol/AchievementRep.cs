/*
 * Carries a result code and a map from int keys to AchievementInfo entries. On the wire the code
 * comes first, then an entry count, then each key as an int32 followed by that entry's own
 * encoding. Both stream pairs use this layout. Read clears the map before refilling it, so a
 * reused instance never keeps entries from an earlier packet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class AchievementRep : RushPacket
	{
		private int code = -1;
		
		/// <summary>
		/// Stays non-null unless SetAchievementDic is given null; Read, Copy and Reuse clear it in
		/// place rather than replacing it.
		/// </summary>
		private Dictionary<int, AchievementInfo> achievementDic = new Dictionary<int, AchievementInfo>();
		
		
		public AchievementRep()
		{
		}
		
		public AchievementRep Copy(AchievementRep from)
		{
			if (this != from && from != null)
			{
				this.code = from.code;
				this.achievementDic.Clear();
				// The map is rebuilt, but each AchievementInfo value is the same object as in the
				// source, so changing an entry through one reply changes it in the other.
				foreach (KeyValuePair<int, AchievementInfo> current in from.achievementDic)
				{
					this.achievementDic.Add(current.Key, current.Value);
				}
			}
			return this;
		}
		[global::Invar.InvarRule("map<int32,Protocol.AchievementInfo>", "1")]
		public Dictionary<int, AchievementInfo> GetAchievementDic()
		{
			return this.achievementDic;
		}
		[global::Invar.InvarRule("int32", "0")]
		public int GetCode()
		{
			return this.code;
		}
		public override RushPacket Read(BinaryReader from_)
		{
			this.code = from_.ReadInt32();
			this.achievementDic.Clear();
			// The count is read as a uint32, while Write sends Count as an int32; for any Count of
			// 0 or more the four bytes are the same.
			uint num = from_.ReadUInt32();
			int num2 = 0;
			while ((long)num2 < (long)((ulong)num))
			{
				int num3 = from_.ReadInt32();
				AchievementInfo value = new AchievementInfo();
				value.Read(from_);
				// A key that appears twice in one packet keeps the later entry; for example, keys
				// 3, 7, 3 leave two entries, and key 3 holds the second info.
				if (!this.achievementDic.ContainsKey(num3))
				{
					this.achievementDic.Add(num3, value);
				}
				else
				{
					this.achievementDic[num3] = value;
				}
				num2++;
			}
			return this;
		}
		public AchievementRep Reuse()
		{
			this.code = -1;
			this.achievementDic.Clear();
			return this;
		}
		/// <summary>
		/// Keeps the caller's dictionary itself, so a later Read or Reuse clears and refills that
		/// same dictionary.
		/// </summary>
		[global::Invar.InvarRule("map<int32,Protocol.AchievementInfo>", "1")]
		public AchievementRep SetAchievementDic(Dictionary<int, AchievementInfo> value)
		{
			this.achievementDic = value;
			return this;
		}
		[global::Invar.InvarRule("int32", "0")]
		public AchievementRep SetCode(int value)
		{
			this.code = value;
			return this;
		}
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", code:");
			stringBuilder.Append(this.code.ToString());
			stringBuilder.Append(", achievementDic:");
			// Only the entry count is shown, such as [2] for two entries.
			stringBuilder.Append("[" + this.achievementDic.Count + "]");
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
			// An empty map adds no child XML, so with no entries the element is self-closing and
			// carries only the code.
			if (this.achievementDic.Count > 0)
			{
				stringBuilder3.Append("<achievementDic>");
				foreach (KeyValuePair<int, AchievementInfo> current in this.achievementDic)
				{
					int key = current.Key;
					stringBuilder3.Append("<k1 value=\"");
					stringBuilder3.Append(key.ToString());
					stringBuilder3.Append("\">");
					AchievementInfo value = current.Value;
					stringBuilder3.Append(value.ToStringXml("v1"));
				}
				stringBuilder3.Append("</achievementDic>");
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
			// Entries are written in the dictionary's enumeration order; Read does not depend on
			// that order, because it keys each entry as it arrives.
			dest.Write(this.achievementDic.Count);
			foreach (KeyValuePair<int, AchievementInfo> current in this.achievementDic)
			{
				int key = current.Key;
				dest.Write(key);
				current.Value.Write(dest);
			}
			return this;
		}
		
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			this.code = from_.ReadInt32();
			this.achievementDic.Clear();
			uint num = from_.ReadUInt32();
			int num2 = 0;
			while ((long)num2 < (long)((ulong)num))
			{
				int num3 = from_.ReadInt32();
				AchievementInfo value = new AchievementInfo();
				value.Read(from_);
				if (!this.achievementDic.ContainsKey(num3))
				{
					this.achievementDic.Add(num3, value);
				}
				else
				{
					this.achievementDic[num3] = value;
				}
				num2++;
			}
			return this;
		}
		
		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(this.code);
			dest.Write(this.achievementDic.Count);
			foreach (KeyValuePair<int, AchievementInfo> current in this.achievementDic)
			{
				int key = current.Key;
				dest.Write(key);
				current.Value.Write(dest);
			}
			return this;
		}
	}
}
