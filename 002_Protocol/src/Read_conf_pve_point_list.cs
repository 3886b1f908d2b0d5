/*
 * Loads the PVE check-point table from an XML file under streaming assets into a list of
 * Protocol.t_conf_pve_point rows. RegisteredXml only schedules the load as a coroutine on
 * BackgroundWorker, passing SaveXmlMem as the callback. SaveXmlMem then turns each child element
 * of the root into one row by reading its attributes and calling the matching setters. The shared
 * instance's result list stays empty until that callback has run, so readers must wait for the
 * load.
 */
using System.Collections.Generic;

/// <summary>
/// PVE check points in file order. Attributes the row leaves out read as 0 or empty.
/// </summary>
public class Read_conf_pve_point_list : XmlAbstractParent
{
	/// <summary>
	/// Resolved once, when the instance is constructed, through iOSUtil.GetStreamingAssetsFile from
	/// the relative Config path.
	/// </summary>
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_pve_point_list.xml");
	string rootNodeName = "conf_pve_point_list";
	public List<Protocol.t_conf_pve_point> result = new List<Protocol.t_conf_pve_point>();
	public Read_conf_pve_point_list(){}
	/// <summary>
	/// This is the single shared loader; its field initializers, including path, run when this
	/// static field is initialized.
	/// </summary>
	public static readonly Read_conf_pve_point_list instance = new Read_conf_pve_point_list();
	public override void RegisteredXml()
	{
		// Returns at once and parsing happens later inside the coroutine, so code that reads
		// result right after this call sees no rows yet.
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path, rootNodeName, this.SaveXmlMem));
	}
	protected override void SaveXmlMem(XMLElement _list)
	{
		// The count is taken once and each child is fetched by index. A child that is not an
		// XMLElement becomes null through the as cast, and the first getAttribute call on it
		// throws NullReferenceException.
		int _len = _list.countChildren();
		for (int i = 0; i < _len; i++)
		{
			XMLElement _element = (_list.getChildren()[i] as XMLElement);
			Protocol.t_conf_pve_point _item = new Protocol.t_conf_pve_point();
			// Setters are called in alphabetical attribute order rather than field order. Each one
			// writes only its own field, so the order has no effect.
			_item.SetAi(System.Convert.ToString(_element.getAttribute("ai")));
			_item.SetAi_idx(System.Convert.ToString(_element.getAttribute("ai_idx")));
			// Each conversion follows its setter's type: ai and treasure ids go through ToInt64,
			// star levels and counts through ToInt, and small codes such as condition types
			// through ToByte.
			_item.SetAi1_id(_element.getAttribute("ai1_id").ToInt64());
			_item.SetAi1_star_level(_element.getAttribute("ai1_star_level").ToInt());
			_item.SetAi2_id(_element.getAttribute("ai2_id").ToInt64());
			_item.SetAi2_star_level(_element.getAttribute("ai2_star_level").ToInt());
			_item.SetAi3_id(_element.getAttribute("ai3_id").ToInt64());
			_item.SetAi3_star_level(_element.getAttribute("ai3_star_level").ToInt());
			_item.SetClear_count(_element.getAttribute("clear_count").ToInt());
			_item.SetConditions_1_desc(System.Convert.ToString(_element.getAttribute("conditions_1_desc")));
			_item.SetConditions_1_progress(System.Convert.ToString(_element.getAttribute("conditions_1_progress")));
			_item.SetConditions_1_symbol(System.Convert.ToString(_element.getAttribute("conditions_1_symbol")));
			_item.SetConditions_1_type(_element.getAttribute("conditions_1_type").ToByte());
			_item.SetConditions_1_value(_element.getAttribute("conditions_1_value").ToInt());
			_item.SetConditions_2_desc(System.Convert.ToString(_element.getAttribute("conditions_2_desc")));
			_item.SetConditions_2_progress(System.Convert.ToString(_element.getAttribute("conditions_2_progress")));
			_item.SetConditions_2_symbol(System.Convert.ToString(_element.getAttribute("conditions_2_symbol")));
			_item.SetConditions_2_type(_element.getAttribute("conditions_2_type").ToByte());
			_item.SetConditions_2_value(_element.getAttribute("conditions_2_value").ToInt());
			_item.SetConditions_3_desc(System.Convert.ToString(_element.getAttribute("conditions_3_desc")));
			_item.SetConditions_3_progress(System.Convert.ToString(_element.getAttribute("conditions_3_progress")));
			_item.SetConditions_3_symbol(System.Convert.ToString(_element.getAttribute("conditions_3_symbol")));
			_item.SetConditions_3_type(_element.getAttribute("conditions_3_type").ToByte());
			_item.SetConditions_3_value(_element.getAttribute("conditions_3_value").ToInt());
			_item.SetIdx(_element.getAttribute("idx").ToInt());
			_item.SetLevel_num(_element.getAttribute("level_num").ToByte());
			_item.SetLimit_time(_element.getAttribute("limit_time").ToInt());
			_item.SetMatch_type(_element.getAttribute("match_type").ToByte());
			_item.SetNext_idx(System.Convert.ToString(_element.getAttribute("next_idx")));
			_item.SetOil_cost(_element.getAttribute("oil_cost").ToInt());
			_item.SetOrder_num(_element.getAttribute("order_num").ToByte());
			_item.SetPrev_idx(System.Convert.ToString(_element.getAttribute("prev_idx")));
			_item.SetPve_idx(_element.getAttribute("pve_idx").ToInt());
			_item.SetPve_point_desc(System.Convert.ToString(_element.getAttribute("pve_point_desc")));
			_item.SetPve_point_icon(System.Convert.ToString(_element.getAttribute("pve_point_icon")));
			_item.SetPve_point_name(System.Convert.ToString(_element.getAttribute("pve_point_name")));
			_item.SetSweep_count(_element.getAttribute("sweep_count").ToByte());
			_item.SetTrack_idx(_element.getAttribute("track_idx").ToInt());
			_item.SetTreasure_icon1(_element.getAttribute("treasure_icon1").ToInt64());
			_item.SetTreasure_icon2(_element.getAttribute("treasure_icon2").ToInt64());
			_item.SetTreasure_icon3(_element.getAttribute("treasure_icon3").ToInt64());
			_item.SetTreasure_icon4(_element.getAttribute("treasure_icon4").ToInt64());
			// Rows are appended to result, which this method never clears, so a second call adds
			// its rows after the first set.
			result.Add(_item);
		}
	}
}
