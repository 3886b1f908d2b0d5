/*
 * Loads the mail configuration table from streaming assets into a dictionary of
 * Protocol.t_conf_mail records. RegisteredXml queues the shared LoadXML coroutine, which calls
 * SaveXmlMem with the parsed root once the file is downloaded.
 */
using UnityEngine; 
using System.Collections.Generic; 
public class Read_t_conf_mail :XmlAbstractParent
{  
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_t_conf_mail.xml");
	string rootNodeName = "conf_mail_list";
	/// <summary>
	/// SaveXmlMem reads these names by position, so indexList[k] feeds the k-th setter and
	/// reordering a name moves every later attribute into the wrong field.
	/// </summary>
	string[] indexList = new string[]{"idx","mail_type","send_type","send_value1","send_value2","mail_title","coin","gem","oil","exchange_ticket","item_type","item_num","item_idx","item_type2","item_num2","item_idx2","item_type3","item_num3","item_idx3","mail_desc"};
	public  Dictionary< int, Protocol.t_conf_mail > result = new Dictionary<int, Protocol.t_conf_mail>();  
	public Read_t_conf_mail(){} 
	public static readonly Read_t_conf_mail instance = new Read_t_conf_mail(); 
	public override void RegisteredXml()
	{ 
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement);  
			Protocol.t_conf_mail _item = new Protocol.t_conf_mail();
			_item.SetIdx(_element.getAttribute(indexList[0]).ToInt());
			_item.SetMail_type(_element.getAttribute(indexList[1]).ToByte());
			_item.SetSend_type(_element.getAttribute(indexList[2]).ToByte());
			_item.SetSend_value1(_element.getAttribute(indexList[3]).ToInt());
			_item.SetSend_value2(_element.getAttribute(indexList[4]).ToInt());
			_item.SetMail_title(_element.getAttribute(indexList[5]).ToString());
			_item.SetCoin(_element.getAttribute(indexList[6]).ToInt());
			_item.SetGem(_element.getAttribute(indexList[7]).ToInt());
			_item.SetOil(_element.getAttribute(indexList[8]).ToInt());
			_item.SetExchange_ticket(_element.getAttribute(indexList[9]).ToInt());
			_item.SetItem_type(_element.getAttribute(indexList[10]).ToByte());
			_item.SetItem_num(_element.getAttribute(indexList[11]).ToInt());
			_item.SetItem_idx(_element.getAttribute(indexList[12]).ToInt());
			_item.SetItem_type2(_element.getAttribute(indexList[13]).ToByte());
			_item.SetItem_num2(_element.getAttribute(indexList[14]).ToInt());
			_item.SetItem_idx2(_element.getAttribute(indexList[15]).ToInt());
			_item.SetItem_type3(_element.getAttribute(indexList[16]).ToByte());
			_item.SetItem_num3(_element.getAttribute(indexList[17]).ToInt());
			_item.SetItem_idx3(_element.getAttribute(indexList[18]).ToInt());
			_item.SetMail_desc(_element.getAttribute(indexList[19]).ToString());
			// Keys are the element's position, starting at 0, not its idx, so the first mail in
			// the file is always key 0.
			result.Add(i, _item);
		} 
	}
} 
