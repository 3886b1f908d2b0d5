/*
 * Loads achievement config rows from a streaming-assets XML file into a dictionary keyed by idx.
 * RegisteredXml starts a coroutine that runs LocalXmlLoad.LoadXML and passes SaveXmlMem as its
 * callback. Each child of the root element then becomes one t_conf_achievement.
 */
using UnityEngine;
using System.Collections.Generic;

public class Read_conf_achievement_list : XmlAbstractParent{
	private string path = iOSUtil.GetStreamingAssetsFile("Config/conf_achievement_list.xml");
	private string rootNodeName = "conf_achievement_list";
	private string[] indexList = new string[] {"idx","group_id","serial_id","achievement_name","achievement_type","achievement_detail","achievement_cond_num","achievement_desc","item_type","item_num","item_idx"};
	/// <summary>
	/// Filled only by SaveXmlMem, so it holds nothing until the load callback has run.
	/// </summary>
	public Dictionary<int,Protocol.t_conf_achievement> result = new Dictionary<int, Protocol.t_conf_achievement>(){};
	public override void RegisteredXml(){
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,SaveXmlMem));
	}
	public static readonly Read_conf_achievement_list instance = new Read_conf_achievement_list();
	
	protected override void SaveXmlMem(XMLElement _list){
		for(int i=0,iMax=_list.countChildren();i<iMax;++i){
			var xml = (XMLElement)_list.getChildren()[i];
			Protocol.t_conf_achievement dat = new Protocol.t_conf_achievement();
			dat.SetIdx(xml.getAttribute("idx").ToInt());
			dat.SetGroup_id(xml.getAttribute("group_id").ToInt());
			dat.SetSerial_id(xml.getAttribute("serial_id").ToInt());
			dat.SetAchievement_name(xml.getAttribute("achievement_name").ToString());
			dat.SetAchievement_type(xml.getAttribute("achievement_type").ToInt());
			dat.SetAchievement_detail(xml.getAttribute("achievement_detail").ToString());
			dat.SetAchievement_cond_num(xml.getAttribute("achievement_cond_num").ToInt());
			dat.SetAchievement_desc(xml.getAttribute("achievement_desc").ToString());
			// item_type is read as a byte, while the other numeric attributes are read as ints.
			dat.SetItem_type(xml.getAttribute("item_type").ToByte());
			dat.SetItem_num(xml.getAttribute("item_num").ToInt());
			dat.SetItem_idx(xml.getAttribute("item_idx").ToInt());
			// Dictionary.Add throws on a repeated idx, so a duplicate row, or a second
			// RegisteredXml on the shared instance, fails instead of overwriting.
			result.Add(xml.getAttribute("idx").ToInt(),dat);
		}
	}
	
}
