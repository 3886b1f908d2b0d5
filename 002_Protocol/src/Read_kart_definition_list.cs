/*
 * Turns one XML config file from the streaming assets folder into a list of kart rows.
 * RegisteredXml only starts a coroutine on BackgroundWorker that runs LocalXmlLoad.LoadXML with
 * the path, the root node name and SaveXmlMem as the callback. SaveXmlMem then walks the root's
 * children and appends one filled t_conf_kart_definition per child. Until that callback has run,
 * result is empty, so code that reads it has to wait for the load to finish.
 */
using System.Collections.Generic;

/// <summary>
/// Kart physics and upgrade table in file order, one row per kart body. Attributes the row leaves
/// out read as 0 or empty.
/// </summary>
public class Read_kart_definition_list : XmlAbstractParent
{
	/// <summary>
	/// Resolved once, through iOSUtil.GetStreamingAssetsFile, when the instance is built.
	/// </summary>
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_kart_definition_list.xml");
	string rootNodeName = "conf_kart_definition_list";
	/// <summary>
	/// Only appended to: SaveXmlMem never clears it, so each completed load adds its rows after any
	/// rows already held. Rows keep file order and are not indexed by id.
	/// </summary>
	public List<Protocol.t_conf_kart_definition> result = new List<Protocol.t_conf_kart_definition>();
	public Read_kart_definition_list(){}
	/// <summary>
	/// Shared instance. The public constructor still allows separate instances, and each of those
	/// starts with its own empty result.
	/// </summary>
	public static readonly Read_kart_definition_list instance = new Read_kart_definition_list();
	/// <summary>
	/// Returns at once; the rows arrive later, when the coroutine reaches the SaveXmlMem callback.
	/// </summary>
	public override void RegisteredXml()
	{
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path, rootNodeName, this.SaveXmlMem));
	}
	/// <summary>
	/// The child count is taken once, before the loop. Every child must be an XMLElement, because a
	/// null from the as cast would make the first getAttribute call throw.
	/// </summary>
	protected override void SaveXmlMem(XMLElement _list)
	{
		int _len = _list.countChildren();
		for (int i = 0; i < _len; i++)
		{
			XMLElement _element = (_list.getChildren()[i] as XMLElement);
			Protocol.t_conf_kart_definition _item = new Protocol.t_conf_kart_definition();
			// The id is only stored on the row, so finding a kart by id means scanning result.
			_item.SetId(_element.getAttribute("id").ToInt());
			_item.SetMass(_element.getAttribute("mass").ToFloat());
			_item.SetAirfriction(_element.getAttribute("airfriction").ToFloat());
			_item.SetDragfactor(_element.getAttribute("dragfactor").ToFloat());
			_item.SetForwardaccelforce(_element.getAttribute("forwardaccelforce").ToFloat());
			_item.SetBackwardaccelforce(_element.getAttribute("backwardaccelforce").ToFloat());
			_item.SetGripbrakeforce(_element.getAttribute("gripbrakeforce").ToFloat());
			_item.SetSlipbrakeforce(_element.getAttribute("slipbrakeforce").ToFloat());
			_item.SetMaxsteerangle(_element.getAttribute("maxsteerangle").ToFloat());
			_item.SetSteerconstraint(_element.getAttribute("steerconstraint").ToFloat());
			_item.SetFrontgripfactor(_element.getAttribute("frontgripfactor").ToFloat());
			_item.SetReargripfactor(_element.getAttribute("reargripfactor").ToFloat());
			_item.SetDrifttriggerfactor(_element.getAttribute("drifttriggerfactor").ToFloat());
			_item.SetDrifttriggertime(_element.getAttribute("drifttriggertime").ToFloat());
			_item.SetDriftslipfactor(_element.getAttribute("driftslipfactor").ToFloat());
			_item.SetDriftescapeforce(_element.getAttribute("driftescapeforce").ToFloat());
			_item.SetCornerdrawfactor(_element.getAttribute("cornerdrawfactor").ToFloat());
			_item.SetDriftmaxgauge(_element.getAttribute("driftmaxgauge").ToFloat());
			// Shadow is parsed as an integer, like the star, system group and ...F values below,
			// while the physics values are floats.
			_item.SetShadow(_element.getAttribute("shadow").ToInt());
			_item.SetBoostChangeForce(_element.getAttribute("boostchangeforce").ToFloat());
			_item.SetTwistForce(_element.getAttribute("twistforce").ToFloat());
			_item.SetDefense(_element.getAttribute("defense").ToFloat());
			// Each ...Increment value is a separate attribute that sits beside its base value
			// (mass, air friction, drag, forward accel, boost change, twist, defense).
			_item.SetMassIncrement(_element.getAttribute("massincrement").ToFloat());
			_item.SetAirfrictionIncrement(_element.getAttribute("airfrictionincrement").ToFloat());
			_item.SetDragfactorIncrement(_element.getAttribute("dragfactorincrement").ToFloat());
			_item.SetForwardaccelforceIncrement(_element.getAttribute("forwardaccelforceincrement").ToFloat());
			_item.SetBoostChangeForceIncrement(_element.getAttribute("boostchangeforceincrement").ToFloat());
			_item.SetTwistForceIncrement(_element.getAttribute("twistforceincrement").ToFloat());
			_item.SetDefenseIncrement(_element.getAttribute("defenseincrement").ToFloat());
			_item.SetStar_item_idx(_element.getAttribute("star_item_idx").ToInt());
			_item.SetStar1_count(_element.getAttribute("star1_count").ToInt());
			_item.SetStar2_count(_element.getAttribute("star2_count").ToInt());
			_item.SetStar3_count(_element.getAttribute("star3_count").ToInt());
			_item.SetSystem_group(_element.getAttribute("system_group").ToInt());
			_item.SetMaxSpeedF(_element.getAttribute("maxspeedf").ToInt());
			_item.SetAccelerationF(_element.getAttribute("accelerationf").ToInt());
			_item.SetBoostChangeForceF(_element.getAttribute("boostchangeforcef").ToInt());
			_item.SetDefenseF(_element.getAttribute("defensef").ToInt());
			_item.SetFlexibilityF(_element.getAttribute("flexibilityf").ToInt());
			_item.SetFinalMaxSpeedF(_element.getAttribute("finalmaxspeedf").ToInt());
			_item.SetFinalAccelerationF(_element.getAttribute("finalaccelerationf").ToInt());
			_item.SetFinalBoostChangeForceF(_element.getAttribute("finalboostchangeforcef").ToInt());
			_item.SetFinalDefenseF(_element.getAttribute("finaldefensef").ToInt());
			_item.SetFinalFlexibilityF(_element.getAttribute("finalflexibilityf").ToInt());
			result.Add(_item);
		}
	}
}
