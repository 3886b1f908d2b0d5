/*
 * Loads the kart system level config as a list of kart level and system level pairs, through the
 * same coroutine load and SaveXmlMem callback as the other readers. result stays empty until the
 * callback has run, and it only grows because it is never cleared.
 */
using System.Collections.Generic;

/// <summary>
/// The highest system level each kart level allows, in file order. Attributes the row leaves out
/// read as 0 or empty.
/// </summary>
public class Read_kart_system_level_list : XmlAbstractParent
{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_kart_system_level_list.xml");
	string rootNodeName = "conf_kart_system_level_list";
	public List<Protocol.t_conf_kart_system_level> result = new List<Protocol.t_conf_kart_system_level>();
	public Read_kart_system_level_list(){}
	public static readonly Read_kart_system_level_list instance = new Read_kart_system_level_list();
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
			Protocol.t_conf_kart_system_level _item = new Protocol.t_conf_kart_system_level();
			// Both values are parsed as 16-bit integers. The list is not keyed by kart level, so
			// finding one means scanning result.
			_item.SetKart_level(_element.getAttribute("kart_level").ToInt16());
			_item.SetKart_system_level(_element.getAttribute("kart_system_level").ToInt16());
			result.Add(_item);
		}
	}
}
