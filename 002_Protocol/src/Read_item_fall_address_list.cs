using System.Collections.Generic;

/// <summary>
/// Where race items fall, keyed by the idx attribute. A repeated idx keeps the last row. Attributes
/// the row leaves out read as 0 or empty.
/// </summary>
public class Read_item_fall_address_list : XmlAbstractParent
{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_item_fall_address_list.xml");
	string rootNodeName = "conf_item_fall_address_list";
	public Dictionary<int, Protocol.t_conf_item_fall_address> result = new Dictionary<int, Protocol.t_conf_item_fall_address>();
	public Read_item_fall_address_list(){}
	public static readonly Read_item_fall_address_list instance = new Read_item_fall_address_list();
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
			Protocol.t_conf_item_fall_address _item = new Protocol.t_conf_item_fall_address();
			_item.SetIdx(_element.getAttribute("idx").ToInt());
			_item.SetAddress(System.Convert.ToString(_element.getAttribute("address")));
			result[_element.getAttribute("idx").ToInt()] = _item;
			// The row's drop places, by item idx, for the "get more" popup and the garage's shortage path.
			ItemFallAddressDetail detail = new ItemFallAddressDetail();
			detail.key = _item.GetIdx();
			detail.fall_desc = System.Convert.ToString(_element.getAttribute("fall_desc"));
			detail.fall_icon = System.Convert.ToString(_element.getAttribute("fall_icon"));
			detail.fall_type1 = _element.getAttribute("fall_type1").ToByte();
			detail.fall_map1 = _element.getAttribute("fall_map1").ToInt();
			detail.fall_value1 = _element.getAttribute("fall_value1").ToInt();
			detail.fall_type2 = _element.getAttribute("fall_type2").ToByte();
			detail.fall_map2 = _element.getAttribute("fall_map2").ToInt();
			detail.fall_value2 = _element.getAttribute("fall_value2").ToInt();
			detail.fall_type3 = _element.getAttribute("fall_type3").ToByte();
			detail.fall_map3 = _element.getAttribute("fall_map3").ToInt();
			detail.fall_value3 = _element.getAttribute("fall_value3").ToInt();
			ItemFallAddress.Instance.addItemFallAddress(detail.key, detail);
		}
	}
}
