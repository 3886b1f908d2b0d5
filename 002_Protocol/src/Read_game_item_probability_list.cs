using System.Collections.Generic;
using System.IO;

/// <summary>
/// The race item weights by table key (rank_num: kart count * 10 + rank + 1, 100 more for team
/// races), one attribute per item named as in t_conf_game_item_probability. Each row also goes
/// to GameItemManager.ITEM_PROBABILITY1, where GenerateItem draws from it. Items a row leaves out
/// weigh 0.
/// </summary>
public class Read_game_item_probability_list : XmlAbstractParent
{
	static readonly string[] ITEMS = new string[]{"BOOSTER","BANANA","UFO","WATER_FLY","WATER_BOMB","GUARD","ROCKET","TRACE_ROCKET","TELEPORT","OCTOPUS","MAGNET","BOMB","COIN","WEIGHT","BLACK_ANGEL","TEAM_BOOSTER","TEAM_GUARD","TEAMWORK_WEIGHT","TRI_ROCKET","GOLDEN_ROCKET","GIANT_BANANA","TRI_BANANA","TRI_WATER_FLY","GIANT_WATER_BOMB","GIANT_UFO","GOLDEN_GUARD","POISON_WATER_BOMB"};
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_game_item_probability_list.xml");
	string rootNodeName = "conf_game_item_probability_list";
	public List<Protocol.t_conf_game_item_probability> result = new List<Protocol.t_conf_game_item_probability>();
	public Read_game_item_probability_list(){}
	public static readonly Read_game_item_probability_list instance = new Read_game_item_probability_list();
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
			byte key = _element.getAttribute("rank_num").ToByte();
			// GenerateItem walks 33 weights; the items past the table weigh 0.
			byte[] prob = new byte[33];
			for (int j = 0; j < ITEMS.Length; j++)
			{
				prob[j] = _element.getAttribute(ITEMS[j]).ToByte();
			}
			GameItemManager.Instance.ITEM_PROBABILITY1[key] = prob;

			// The row has no setters: it is read the way the wire gives it, key then weights.
			byte[] row = new byte[ITEMS.Length + 1];
			row[0] = key;
			System.Array.Copy(prob, 0, row, 1, ITEMS.Length);
			Protocol.t_conf_game_item_probability _item = new Protocol.t_conf_game_item_probability();
			_item.Read(new BinaryReader(new MemoryStream(row)));
			result.Add(_item);
		}
	}
}
