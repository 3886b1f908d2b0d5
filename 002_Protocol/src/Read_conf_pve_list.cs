/*
 * Loads PvE config rows from a streaming-assets XML file into a list in file order. RegisteredXml
 * starts the coroutine load, and SaveXmlMem fills the list when it is called back.
 */
using UnityEngine;
using System.Collections.Generic;

public class Read_conf_pve_list : XmlAbstractParent{
	private string path = iOSUtil.GetStreamingAssetsFile("Config/conf_pve_list.xml");
	private string rootNodeName = "conf_pve_list";
	private string[] indexList = new string[] {"idx","img","cond_star_count"};
	/// <summary>
	/// A list, not a dictionary, so lookups must scan it.
	/// </summary>
	public List<Protocol.t_conf_pve> result = new List<Protocol.t_conf_pve>(){};
	public override void RegisteredXml(){
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,SaveXmlMem));
	}
	public static readonly Read_conf_pve_list instance = new Read_conf_pve_list();
	
	protected override void SaveXmlMem(XMLElement _list){
		for(int i=0,iMax=_list.countChildren();i<iMax;++i){
			var xml = (XMLElement)_list.getChildren()[i];
			Protocol.t_conf_pve dat = new Protocol.t_conf_pve();
			dat.SetIdx(xml.getAttribute("idx").ToInt());
			dat.SetImg(xml.getAttribute("img").ToString());
			dat.SetCond_star_count(xml.getAttribute("cond_star_count").ToInt());
			// Appended without a key check, so repeated idx values or a second load add duplicate
			// entries rather than throwing.
			result.Add(dat);
		}
	}
	
}
