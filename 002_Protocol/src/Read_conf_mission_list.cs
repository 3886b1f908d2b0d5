/*
 * Loads mission config rows from a streaming-assets XML file into a dictionary keyed by idx.
 * RegisteredXml starts a coroutine running LocalXmlLoad.LoadXML with SaveXmlMem as the callback.
 * Each child element becomes one t_conf_mission.
 */
using UnityEngine;
using System.Collections.Generic;

public class Read_conf_mission_list : XmlAbstractParent{
	private string path = iOSUtil.GetStreamingAssetsFile("Config/conf_mission_list.xml");
	private string rootNodeName = "conf_mission_list";
	private string[] indexList = new string[] {"idx","serial_id","mission_name","mission_type","mission_detail","mission_cond_num","mission_desc","item_type","item_num","item_idx"};
	/// <summary>
	/// Empty until the SaveXmlMem callback runs.
	/// </summary>
	public Dictionary<int,Protocol.t_conf_mission> result = new Dictionary<int, Protocol.t_conf_mission>(){};
	public override void RegisteredXml(){
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,SaveXmlMem));
	}
	public static readonly Read_conf_mission_list instance = new Read_conf_mission_list();
	
	protected override void SaveXmlMem(XMLElement _list){
		for(int i=0,iMax=_list.countChildren();i<iMax;++i){
			var xml = (XMLElement)_list.getChildren()[i];
			Protocol.t_conf_mission dat = new Protocol.t_conf_mission();
			dat.SetIdx(xml.getAttribute("idx").ToInt());
			dat.SetSerial_id(xml.getAttribute("serial_id").ToInt());
			dat.SetMission_name(xml.getAttribute("mission_name").ToString());
			dat.SetMission_type(xml.getAttribute("mission_type").ToInt());
			dat.SetMission_detail(xml.getAttribute("mission_detail").ToString());
			dat.SetMission_cond_num(xml.getAttribute("mission_cond_num").ToInt());
			dat.SetMission_desc(xml.getAttribute("mission_desc").ToString());
			// Read as a byte, unlike the other numeric attributes, which are ints.
			dat.SetItem_type(xml.getAttribute("item_type").ToByte());
			dat.SetItem_num(xml.getAttribute("item_num").ToInt());
			dat.SetItem_idx(xml.getAttribute("item_idx").ToInt());
			// The key is the same idx value passed to SetIdx. Add throws on a repeated idx, so
			// loading twice into this shared instance fails.
			result.Add(xml.getAttribute("idx").ToInt(),dat);
		}
	}
	
}
