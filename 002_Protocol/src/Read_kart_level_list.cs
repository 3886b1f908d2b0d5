using System.Collections.Generic;

/// <summary>
/// Kart level table in file order: the proficiency (experience) each level needs. Attributes the
/// row leaves out read as 0 or empty.
/// </summary>
public class Read_kart_level_list : XmlAbstractParent
{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_kart_level_list.xml");
	string rootNodeName = "conf_kart_level_list";
	public List<Protocol.t_conf_kart_level> result = new List<Protocol.t_conf_kart_level>();
	public Read_kart_level_list(){}
	public static readonly Read_kart_level_list instance = new Read_kart_level_list();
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
			Protocol.t_conf_kart_level _item = new Protocol.t_conf_kart_level();
			_item.SetLevel(_element.getAttribute("level").ToInt16());
			_item.SetProficiency(_element.getAttribute("proficiency").ToInt());
			result.Add(_item);
		}
	}
}
