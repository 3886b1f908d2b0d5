/*
 * Loads the kart system group config into a list in the same way as the other readers.
 * RegisteredXml starts the coroutine load, and the SaveXmlMem callback appends one
 * t_conf_kart_system_group per child element of the root, so result stays empty until that
 * callback has run.
 */
using System.Collections.Generic;

/// <summary>
/// Kart system upgrade groups in file order: the money and items each system level costs.
/// Attributes the row leaves out read as 0 or empty.
/// </summary>
public class Read_kart_system_group_list : XmlAbstractParent
{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_kart_system_group_list.xml");
	string rootNodeName = "conf_kart_system_group_list";
	public List<Protocol.t_conf_kart_system_group> result = new List<Protocol.t_conf_kart_system_group>();
	public Read_kart_system_group_list(){}
	public static readonly Read_kart_system_group_list instance = new Read_kart_system_group_list();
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
			Protocol.t_conf_kart_system_group _item = new Protocol.t_conf_kart_system_group();
			// Each row carries up to three item costs as count and index pairs, plus a lucci
			// amount. idx is stored but not used as a key, so lookups scan the list.
			_item.SetIdx(_element.getAttribute("idx").ToInt());
			_item.SetItem1_count(_element.getAttribute("item1_count").ToInt());
			_item.SetItem1_idx(_element.getAttribute("item1_idx").ToInt());
			_item.SetItem2_count(_element.getAttribute("item2_count").ToInt());
			_item.SetItem2_idx(_element.getAttribute("item2_idx").ToInt());
			_item.SetItem3_count(_element.getAttribute("item3_count").ToInt());
			_item.SetItem3_idx(_element.getAttribute("item3_idx").ToInt());
			// Level is parsed as a 16-bit value and system_type as a signed byte, to match the
			// setters.
			_item.SetLevel(_element.getAttribute("level").ToInt16());
			_item.SetLucci(_element.getAttribute("lucci").ToInt());
			_item.SetSystem_type(_element.getAttribute("system_type").ToSbyte());
			result.Add(_item);
		}
	}
}
