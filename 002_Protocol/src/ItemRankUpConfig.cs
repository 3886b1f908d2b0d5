using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace _Kart
{
	/// <summary>
	/// What ranking an item up costs and how likely it succeeds, by item type and current rank:
	/// the rows of Resources/Config/conf_item_upgrade (item_type, attri_level = the rank, lucci,
	/// gem, success_probability in percent), read on first use. A pair with no row costs nothing
	/// and never succeeds.
	/// </summary>
	public class ItemRankUpConfig
	{
		private static ItemRankUpConfig inst_;

		private Dictionary<int, Protocol.t_conf_item_upgrade> rows_ = new Dictionary<int, Protocol.t_conf_item_upgrade>();

		public static ItemRankUpConfig Inst
		{
			get
			{
				if (inst_ == null)
				{
					inst_ = new ItemRankUpConfig();
					inst_.Load();
				}
				return inst_;
			}
		}

		private void Load()
		{
			TextAsset text = Resources.Load("Config/conf_item_upgrade") as TextAsset;
			if (text == null)
			{
				return;
			}
			XMLElement root = new XMLElement();
			root.parseFromReader(new StringReader(text.text));
			foreach (XMLElement elem in root.enumerateChildren())
			{
				Protocol.t_conf_item_upgrade row = new Protocol.t_conf_item_upgrade();
				row.SetItem_type(elem.getAttribute("item_type").ToByte());
				row.SetAttri_level(elem.getAttribute("attri_level").ToByte());
				row.SetLucci(elem.getAttribute("lucci").ToInt());
				row.SetGem(elem.getAttribute("gem").ToInt());
				row.SetSuccess_probability(elem.getAttribute("success_probability").ToByte());
				rows_[Key(row.GetItem_type(), row.GetAttri_level())] = row;
			}
		}

		private static int Key(byte itemType, byte rank)
		{
			return itemType * 256 + rank;
		}

		private Protocol.t_conf_item_upgrade Row(byte itemType, byte rank)
		{
			Protocol.t_conf_item_upgrade row;
			rows_.TryGetValue(Key(itemType, rank), out row);
			return row;
		}

		public int GetGold(byte itemType, byte rank)
		{
			Protocol.t_conf_item_upgrade row = Row(itemType, rank);
			return row == null ? 0 : row.GetLucci();
		}

		public int GetGem(byte itemType, byte rank)
		{
			Protocol.t_conf_item_upgrade row = Row(itemType, rank);
			return row == null ? 0 : row.GetGem();
		}

		/// <summary>
		/// The chance of success in percent.
		/// </summary>
		public float GetSucceed(byte itemType, byte rank)
		{
			Protocol.t_conf_item_upgrade row = Row(itemType, rank);
			return row == null ? 0f : row.GetSuccess_probability();
		}
	}
}
