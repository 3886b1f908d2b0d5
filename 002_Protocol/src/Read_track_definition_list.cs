/*
 * Loads the track config into a list of t_conf_track_definition rows, one per child of the root
 * element, through the shared coroutine load with SaveXmlMem as the callback. result stays empty
 * until that callback runs and is only ever appended to.
 */
using System.Collections.Generic;

/// <summary>
/// Track table in file order. Attributes the row leaves out read as 0 or empty.
/// </summary>
public class Read_track_definition_list : XmlAbstractParent
{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_track_definition_list.xml");
	string rootNodeName = "conf_track_definition_list";
	public List<Protocol.t_conf_track_definition> result = new List<Protocol.t_conf_track_definition>();
	public Read_track_definition_list(){}
	public static readonly Read_track_definition_list instance = new Read_track_definition_list();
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
			Protocol.t_conf_track_definition _item = new Protocol.t_conf_track_definition();
			_item.SetAsset(System.Convert.ToString(_element.getAttribute("asset")));
			_item.SetIdx(_element.getAttribute("idx").ToInt());
			_item.SetItem_box_config(System.Convert.ToString(_element.getAttribute("item_box_config")));
			// match_type and theme are parsed as unsigned bytes. asset, item_box_config, medaltime
			// and name stay strings, so medal times are not turned into numbers here.
			_item.SetMatch_type(_element.getAttribute("match_type").ToByte());
			_item.SetMaxlap(_element.getAttribute("maxlap").ToInt());
			_item.SetMedaltime(System.Convert.ToString(_element.getAttribute("medaltime")));
			_item.SetName(System.Convert.ToString(_element.getAttribute("name")));
			_item.SetTheme(_element.getAttribute("theme").ToByte());
			result.Add(_item);
		}
	}
}
