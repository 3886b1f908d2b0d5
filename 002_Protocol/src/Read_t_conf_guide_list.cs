/*
 * Loads the guide-list XML from streaming assets on a BackgroundWorker coroutine. The callback
 * turns each child element's idx, guide_type, item_idx and is_top attributes into a t_conf_guide
 * stored in result.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class Read_t_conf_guide_list: XmlAbstractParent
{

	private string path=iOSUtil.GetStreamingAssetsFile("Config/conf_t_conf_guide_list.xml");
	private string rootNodeName="conf_guide_list";
	private string[] indexList=new string[]{"idx","guide_type","item_idx","is_top"};
	public static readonly Read_t_conf_guide_list instance=new Read_t_conf_guide_list();
	public Dictionary<int,t_conf_guide> result=new Dictionary<int, t_conf_guide>();

	public override void RegisteredXml ()
	{
		// result is filled only when the coroutine calls SaveXmlMem back, not when this method
		// returns.
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,SaveXmlMem));
	}


	protected override void SaveXmlMem(XMLElement _list)
	{
			// Keys follow 1-based element order, not the idx attribute, so the third element is
			// stored under 3.
			int k=1;
			int j=_list.countChildren();
			for(int i=0;i<j;i++)
			{
				XMLElement xmlNode=(XMLElement)_list.getChildren()[i];
				t_conf_guide _t_conf_guide=new t_conf_guide();
				_t_conf_guide.SetIdx(xmlNode.getAttribute(indexList[0]).ToInt());
				_t_conf_guide.SetGuide_type(xmlNode.getAttribute(indexList[1]).ToByte());
				_t_conf_guide.SetItem_idx(xmlNode.getAttribute(indexList[2]).ToInt());
				_t_conf_guide.SetIs_top(xmlNode.getAttribute(indexList[3]).ToByte());
				result.Add(k,_t_conf_guide);
				k++;
			}
	}
}
