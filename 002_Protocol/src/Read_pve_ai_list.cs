/*
 * Loads the PVE opponent config into a dictionary of t_conf_pve_ai rows. RegisteredXml starts the
 * coroutine load, and SaveXmlMem, called back with the root element, builds one row per child and
 * stores it under its key. The dictionary is filled only when that callback runs and is never
 * cleared, so a second load overwrites rows with the same key and keeps all the others.
 */
using System.Collections.Generic;

/// <summary>
/// PVE opponents keyed by the key attribute. A repeated key keeps the last row. Attributes the row
/// leaves out read as 0 or empty.
/// </summary>
public class Read_pve_ai_list : XmlAbstractParent
{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_pve_ai_list.xml");
	string rootNodeName = "conf_pve_ai_list";
	/// <summary>
	/// Keyed by the integer key attribute, so a lookup by key needs no scan, unlike the list-based
	/// readers.
	/// </summary>
	public Dictionary<int, Protocol.t_conf_pve_ai> result = new Dictionary<int, Protocol.t_conf_pve_ai>();
	public Read_pve_ai_list(){}
	public static readonly Read_pve_ai_list instance = new Read_pve_ai_list();
	public override void RegisteredXml()
	{
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path, rootNodeName, this.SaveXmlMem));
	}
	protected override void SaveXmlMem(XMLElement _list)
	{
		int _len = _list.countChildren();
		for (int i = 0; i < _len; i++)
		{
			XMLElement _element = (_list.getChildren()[i] as XMLElement);
			Protocol.t_conf_pve_ai _item = new Protocol.t_conf_pve_ai();
			_item.SetKey(_element.getAttribute("key").ToInt());
			_item.SetItem_smart_level(_element.getAttribute("item_smart_level").ToInt());
			// Probability, kart level, track_center, item_get and drop_gold_on_hitted are parsed
			// with ToSbyte, to match their signed byte setters.
			_item.SetItem_probability(_element.getAttribute("item_probability").ToSbyte());
			_item.SetBody_item_id(_element.getAttribute("body_item_id").ToInt());
			_item.SetKart_level(_element.getAttribute("kart_level").ToSbyte());
			_item.SetSystem1_level(_element.getAttribute("system1_level").ToInt());
			_item.SetSystem2_level(_element.getAttribute("system2_level").ToInt());
			_item.SetCharacter_item_id(_element.getAttribute("character_item_id").ToInt());
			// Text fields such as display_name, skill_id and the item and rage pairs pass through
			// Convert.ToString and get no parsing here.
			_item.SetDisplay_name(System.Convert.ToString(_element.getAttribute("display_name")));
			_item.SetSpeed_max(_element.getAttribute("speed_max").ToInt());
			_item.SetBoost_change(_element.getAttribute("boost_change").ToFloat());
			_item.SetSkill_id(System.Convert.ToString(_element.getAttribute("skill_id")));
			_item.SetSpeed_up(_element.getAttribute("speed_up").ToFloat());
			_item.SetSteer_ability(_element.getAttribute("steer_ability").ToInt());
			_item.SetDefence(_element.getAttribute("defence").ToFloat());
			_item.SetTrack_center(_element.getAttribute("track_center").ToSbyte());
			_item.SetItem_get_interv(_element.getAttribute("item_get_interv").ToInt());
			_item.SetItem_get(_element.getAttribute("item_get").ToSbyte());
			_item.SetItem_beyond(System.Convert.ToString(_element.getAttribute("item_beyond")));
			_item.SetItem_behind(System.Convert.ToString(_element.getAttribute("item_behind")));
			_item.SetRage_beyond(System.Convert.ToString(_element.getAttribute("rage_beyond")));
			_item.SetRage_behind(System.Convert.ToString(_element.getAttribute("rage_behind")));
			_item.SetView_scale(_element.getAttribute("view_scale").ToInt());
			_item.SetHead_start(_element.getAttribute("head_start").ToInt());
			_item.SetAuto_speed_offeset(_element.getAttribute("auto_speed_offeset").ToInt());
			_item.SetHealth(_element.getAttribute("health").ToInt());
			_item.SetRage_trigger_percent(_element.getAttribute("rage_trigger_percent").ToInt());
			_item.SetBoss_attack_range(_element.getAttribute("boss_attack_range").ToInt());
			_item.SetBoss_waring_range(_element.getAttribute("boss_waring_range").ToInt());
			_item.SetBoss_waiting_range(_element.getAttribute("boss_waiting_range").ToInt());
			_item.SetDrop_gold_on_hitted(_element.getAttribute("drop_gold_on_hitted").ToSbyte());
			_item.SetDrop_gold_total(_element.getAttribute("drop_gold_total").ToInt());
			_item.SetDrop_gold_brick_prob(_element.getAttribute("drop_gold_brick_prob").ToFloat());
			// The key is parsed a second time for the dictionary index. Assigning through the
			// indexer rather than Add is what lets a repeated key replace the earlier row instead
			// of throwing.
			result[_element.getAttribute("key").ToInt()] = _item;
		}
	}
}
