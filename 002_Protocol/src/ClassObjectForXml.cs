/*
 * Loads the game's XML configuration tables from streaming assets into in-memory lists and
 * dictionaries. LocalXmlLoad.Init walks the reader array in ClassObjectForXml and calls
 * RegisteredXml on each reader, which starts a LoadXML coroutine on BackgroundWorker. When a
 * download finishes, LoadXML parses the text into an XMLElement tree and hands the root to that
 * reader's SaveXmlMem, which builds one Protocol record per child element and adds it to the
 * reader's public collection. The loads run as coroutines, so the collections fill after Init has
 * returned and stay empty if a download fails. The Extensions methods supply the text-to-number
 * conversions that several readers use.
 */
using UnityEngine; 
using System; 
using System.IO;
using System.Collections; 
using System.Collections.Generic; 
/// <summary>
/// Holds the readers that LocalXmlLoad.Init loads; a reader class left out of this array is not
/// started by Init.
/// </summary>
public class ClassObjectForXml {
	/// <summary>
	/// Each entry is another class's static singleton, so those singletons are created no later
	/// than this array, and creating one resolves its streaming-asset path through iOSUtil.
	/// </summary>
	public XmlAbstractParent[] list = new XmlAbstractParent[]{
		XmlTConfSkill.instance,
		XmlTConfShop.instance,
		XmlTConfVip.instance,
		Read_conf_speed_force_list.instance,
		Read_conf_bingo_list.instance,
		Read_conf_composition_list.instance,
		Read_kart_system_group_list.instance,
		Read_kart_level_list.instance,
		Read_kart_definition_list.instance,
		Read_kart_system_level_list.instance,
		Read_user_level_list.instance,
		Read_item_list.instance,
		Read_face_list.instance,
		Read_conf_achievement_list.instance,
		Read_conf_mission_list.instance,
		Read_conf_pve_list.instance,
		Read_conf_pve_point_list.instance,
		Read_item_fall_address_list.instance,
		Read_game_item_probability_list.instance,
		Read_pve_ai_list.instance,
		Read_track_definition_list.instance,
		Read_t_conf_guide_list.instance,
		Read_t_conf_mail.instance
	};
	public ClassObjectForXml(){} 
	public static readonly ClassObjectForXml instance = new ClassObjectForXml(); 
}
/// <summary>
/// The string overloads parse text with the matching Parse method and the object overloads go
/// through Convert, so which one runs depends on the static type of the argument at the call site.
/// </summary>
public static class Extensions {
	/// <summary>
	/// int.Parse throws FormatException on non-numeric or empty text and OverflowException outside
	/// the int range.
	/// </summary>
	public static int ToInt (this string str) {
		return int.Parse(str);
	}
	public static int ToInt (this object obj) { 
		return Convert.ToInt32(obj);
	}
	/// <summary>
	/// Accepts -128 to 127 only; "200" throws OverflowException.
	/// </summary>
	public static sbyte ToSbyte (this string str) {
		return sbyte.Parse(str);
	}
	public static sbyte ToSbyte (this object obj) { 
		return Convert.ToSByte(obj);
	}
	/// <summary>
	/// Accepts -32768 to 32767; larger text such as "40000" throws OverflowException.
	/// </summary>
	public static short ToInt16 (this string str) {
		return short.Parse(str);
	}
	public static short ToInt16 (this object obj) { 
		return Convert.ToInt16(obj);
	}
	public static long ToInt64 (this string str) {
		return long.Parse(str);
	}
	public static long ToInt64 (this object obj) { 
		return Convert.ToInt64(obj);
	}
	/// <summary>
	/// float.Parse and Convert.ToSingle use the invariant culture, so the files' decimal point reads
	/// the same on every device.
	/// </summary>
	public static float ToFloat (this string str) {
		return float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
	}
	public static float ToFloat (this object obj) { 
		return Convert.ToSingle(obj, System.Globalization.CultureInfo.InvariantCulture);
	}
	/// <summary>
	/// Accepts 0 to 255 only; "-1" or "256" throws OverflowException, which stops the reader that
	/// called it.
	/// </summary>
	public static byte ToByte (this string str) {
		return byte.Parse(str);
	}
	public static byte ToByte (this object obj) { 
		return Convert.ToByte(obj);
	}
	/// <summary>
	/// Treats the value as milliseconds since the Unix epoch and returns a DateTime with
	/// Unspecified kind.
	/// </summary>
	public static DateTime ToDate(this long _dateTime){
		var longValue = _dateTime;
		var startTime = new System.DateTime(1970,1,1,0,0,0);
		var startTimeVal = startTime.Ticks;
		// One millisecond is 10000 ticks of 100 nanoseconds, so the millisecond count is scaled to
		// ticks and added to the epoch's own tick count.
		var ticks = startTimeVal + longValue * 10000;
		// A fixed eight hours is added on top: for 1000 milliseconds the result is 08:00:01 on the
		// epoch day.
		System.DateTime _DateTime = new DateTime(ticks).AddHours(8);
		return _DateTime;
	}
	
}  
/// <summary>
/// Face table keyed by idx; each element's idx, icon and char_idx attributes fill one record.
/// </summary>
public class Read_face_list :XmlAbstractParent{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_face_list.xml");
	string rootNodeName = "conf_face_list";
	string[] indexList = new string[]{"idx","icon","char_idx"};
	public  Dictionary< int, Protocol.t_conf_face > result = new Dictionary<int, Protocol.t_conf_face>();  
	public Read_face_list(){} 
	public static readonly Read_face_list instance = new Read_face_list(); 
	public override void RegisteredXml()
	{ 
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement);  
			
			Protocol.t_conf_face _item  = new Protocol.t_conf_face();
			_item.SetIdx(_element.getAttribute("idx").ToInt());
			_item.SetIcon(_element.getAttribute("icon").ToString());
			_item.SetChar_idx(_element.getAttribute("char_idx").ToInt());
			// Dictionary.Add throws ArgumentException on a repeated idx; LoadXML catches it, so
			// rows before the duplicate stay in result and the rest of the file is not read.
			result.Add(
				_element.getAttribute("idx").ToInt(),
				_item
			);  
		} 
	}
} 
/// <summary>
/// Item table kept in file order with no key, so finding an item by idx means searching the list.
/// </summary>
public class Read_item_list :XmlAbstractParent{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_item_list.xml");
	string rootNodeName = "conf_item_list";
	/// <summary>
	/// SaveXmlMem reads these names by position: indexList[k] feeds the k-th setter, so inserting
	/// or reordering a name here moves every later attribute into the wrong field.
	/// </summary>
	string[] indexList = new string[]{"idx","serial_id","item_type","item_name","item_desc","asset","model","attri_type","attri_value","max_level","strengthen_value","level_model","skill_idxs","attri_level","speed","speed_increment","attack","attack_increment","defense","defense_increment","skill_max_level","upgrade_lucci","upgrade_gem","upgrade_treasure_idx","upgrade_success_probability","attri_point_group","attri_desc","sale_lucci","is_use"};
	public List<Protocol.t_conf_item> result = new List<Protocol.t_conf_item>(); 
	public Read_item_list(){} 
	public static readonly Read_item_list instance = new Read_item_list(); 
	public override void RegisteredXml()
	{ 
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement);
			Protocol.t_conf_item _item = new Protocol.t_conf_item();
			_item.SetIdx(_element.getAttribute(indexList[0]).ToInt());
			_item.SetSerial_id(_element.getAttribute(indexList[1]).ToInt());
			// Byte fields such as item_type, attri_type, max_level and is_use must hold 0 to 255
			// in the file, or ToByte throws.
			_item.SetItem_type(_element.getAttribute(indexList[2]).ToByte());
			_item.SetItem_name(_element.getAttribute(indexList[3]).ToString());
			_item.SetItem_desc(_element.getAttribute(indexList[4]).ToString());
			_item.SetAsset(_element.getAttribute(indexList[5]).ToString());
			_item.SetModel(_element.getAttribute(indexList[6]).ToString());
			_item.SetAttri_type(_element.getAttribute(indexList[7]).ToByte());
			_item.SetAttri_value(_element.getAttribute(indexList[8]).ToFloat());
			_item.SetMax_level(_element.getAttribute(indexList[9]).ToByte());
			_item.SetStrengthen_value(_element.getAttribute(indexList[10]).ToFloat());
			_item.SetLevel_model(_element.getAttribute(indexList[11]).ToString());
			_item.SetSkill_idxs(_element.getAttribute(indexList[12]).ToString());
			_item.SetAttri_level(_element.getAttribute(indexList[13]).ToByte());
			_item.SetSpeed(_element.getAttribute(indexList[14]).ToFloat());
			_item.SetSpeed_increment(_element.getAttribute(indexList[15]).ToFloat());
			_item.SetAttack(_element.getAttribute(indexList[16]).ToFloat());
			_item.SetAttack_increment(_element.getAttribute(indexList[17]).ToFloat());
			_item.SetDefense(_element.getAttribute(indexList[18]).ToFloat());
			_item.SetDefense_increment(_element.getAttribute(indexList[19]).ToFloat());
			_item.SetSkill_max_level(_element.getAttribute(indexList[20]).ToByte());
			_item.SetUpgrade_lucci(_element.getAttribute(indexList[21]).ToInt());
			_item.SetUpgrade_gem(_element.getAttribute(indexList[22]).ToInt());
			_item.SetUpgrade_treasure_idx(_element.getAttribute(indexList[23]).ToInt());
			_item.SetUpgrade_success_probability(_element.getAttribute(indexList[24]).ToByte());
			_item.SetAttri_point_group(_element.getAttribute(indexList[25]).ToInt());
			_item.SetAttri_desc(_element.getAttribute(indexList[26]).ToByte());
			_item.SetSale_lucci(_element.getAttribute(indexList[27]).ToInt());
			_item.SetIs_use(_element.getAttribute(indexList[28]).ToByte());
			// Every row is appended, so a second load of the same file would add each item again
			// after the first copy.
			result.Add(_item); 
		} 
	}
} 
/// <summary>
/// User level table in file order; level is parsed as a 16-bit value and the other numbers as int.
/// </summary>
public class Read_user_level_list :XmlAbstractParent{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_user_level_list.xml");
	string rootNodeName = "conf_user_level_list";
	/// <summary>
	/// Read by position in SaveXmlMem, like the item reader's name list.
	/// </summary>
	string[] indexList = new string[]{"level","experience","total_exp","asset","max_oil"};
	public List<Protocol.t_conf_user_level> result = new List<Protocol.t_conf_user_level>(); 
	public Read_user_level_list(){} 
	public static readonly Read_user_level_list instance = new Read_user_level_list(); 
	public override void RegisteredXml()
	{ 
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement); 
			Protocol.t_conf_user_level _item = new Protocol.t_conf_user_level();
			_item.SetLevel(_element.getAttribute(indexList[0]).ToInt16());
			_item.SetExperience(_element.getAttribute(indexList[1]).ToInt());
			_item.SetTotal_exp(_element.getAttribute(indexList[2]).ToInt());
			_item.SetAsset(_element.getAttribute(indexList[3]).ToString());
			_item.SetMax_oil(_element.getAttribute(indexList[4]).ToInt());
			result.Add(_item); 
		} 
	}
} 
/// <summary>
/// Runs the loading pass and the download coroutine that every reader's RegisteredXml hands to
/// BackgroundWorker.
/// </summary>
public class LocalXmlLoad{
	public Dictionary<string,LocalXmlstorage> dic = new Dictionary<string, LocalXmlstorage>();
	public LocalXmlLoad(){} 
	public static readonly LocalXmlLoad instance = new LocalXmlLoad(); 
	/// <summary>
	/// Only starts the coroutines; nothing here waits for them, so callers must not read the reader
	/// collections right after Init returns.
	/// </summary>
	public void Init(){ 
		for (int i = 0; i < ClassObjectForXml.instance.list.Length; i++){
			ClassObjectForXml.instance.list[i].RegisteredXml();
		}
	}
	/// <summary>
	/// Downloads _path with WWW, parses the whole text into one XMLElement and passes that root
	/// element to the _read callback.
	/// </summary>
	public IEnumerator LoadXML (string _path,string _singleNode, ReadXmlNodes _read){ 
		WWW www = new WWW(_path);
		yield return www;
		// On a download error or missing text the coroutine ends quietly, the callback never runs
		// and that reader's collection stays empty.
		if (www.error != null || www.text == null) {
			yield break;
		}
		
		// Parsing and the callback share this try block, so a bad attribute in row n stops the
		// reader after n rows and is only logged, leaving the earlier rows in place.
		try {
			XMLElement _element = new XMLElement();
			System.IO.StringReader reader = new System.IO.StringReader(www.text);
			_element.parseFromReader(reader);
			_read(_element);  
		} catch (Exception e) {
			Log.Logger.Exception(e);
		}  
	}  
	/// <summary>
	/// Loads a TextAsset from Resources, parses it and logs the idx attribute of its first child at
	/// error level; the asset must exist and have at least one child.
	/// </summary>
	public void ReadLocolXml(string _path){
		TextAsset txt = Resources.Load(_path) as TextAsset;
		
		XMLElement _element = new XMLElement();
		System.IO.StringReader reader = new System.IO.StringReader(txt.text);
		_element.parseFromReader(reader);
		XMLElement _element1 = (_element.getChildren()[0] as XMLElement); 
		
		Log.Logger.Error("{0}",_element1.getAttribute("idx") +"");
	}
}
/// <summary>
/// Splits a flat object array into equal-sized consecutive chunks and keeps each chunk under a
/// string key.
/// </summary>
public class LocalXmlstorage{
	Dictionary<string,List<object>> dic = new Dictionary<string, List<object>>();
	/// <summary>
	/// With six objects, _everyLength 3 and no index list, the keys are "0" for objects 0 to 2 and
	/// "1" for objects 3 to 5.
	/// </summary>
	public LocalXmlstorage(object[] _objList,int _everyLength,string[] _indexList=null){ 
		int _i = 0;
		int _T = 0;
		Dictionary<string,List<object>> _dic = new Dictionary<string, List<object>>();
		// Without an index list the generated keys are "0" up to _everyLength minus one, so there
		// can be at most _everyLength chunks.
		if(_indexList==null){
			string[] _indexList2  = new string[_everyLength];
			for( var i =0 ; i < _indexList2.Length ; i++){
				_indexList2[i] = i+"";
			}
			_indexList = _indexList2;
		}
		// _everyLength must be positive and _objList.Length a multiple of it; otherwise the inner
		// loop reads past the end of _objList.
		while(_i < _objList.Length){
			List<object> _list = new List<object>();
			for( var i =0 ; i < _everyLength ; i++){
				_list.Add(_objList[_i]);
				_i += 1;
			}
			// Dictionary.Add throws on a repeated key, so every name in _indexList must be
			// distinct.
			_dic.Add(_indexList[_T],_list);
			_T += 1;
		}
		dic = _dic;
	}
	/// <summary>
	/// Throws KeyNotFoundException for a key the constructor did not add.
	/// </summary>
	public List<object> GetData(string _index){
		return dic[_index];
	}
}

/// <summary>
/// Bingo table in file order; each element carries a four-by-four grid of byte cells (num11 to
/// num44) and eleven item slots.
/// </summary>
public class Read_conf_bingo_list :XmlAbstractParent{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_bingo_list.xml");
	string rootNodeName = "conf_bingo_list";
	public List<Protocol.t_conf_bingo> conf_bingo_list = new List<Protocol.t_conf_bingo>(); 
	public Read_conf_bingo_list(){} 
	public static readonly Read_conf_bingo_list instance = new Read_conf_bingo_list(); 
	public override void RegisteredXml()
	{ 
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement); 
			Protocol.t_conf_bingo _item = new Protocol.t_conf_bingo();
			// Convert.ToInt32 and Convert.ToByte turn a null attribute into 0, but text that is
			// not a number still throws.
			_item.SetIdx(Convert.ToInt32(_element.getAttribute("idx")));
			// Cell names give row then column, so num23 is row two, column three; each cell must
			// fit in 0 to 255.
			_item.SetNum11(Convert.ToByte(_element.getAttribute("num11")));
			_item.SetNum12(Convert.ToByte(_element.getAttribute("num12")));
			_item.SetNum13(Convert.ToByte(_element.getAttribute("num13")));
			_item.SetNum14(Convert.ToByte(_element.getAttribute("num14")));
			_item.SetNum21(Convert.ToByte(_element.getAttribute("num21")));
			_item.SetNum22(Convert.ToByte(_element.getAttribute("num22")));
			_item.SetNum23(Convert.ToByte(_element.getAttribute("num23")));
			_item.SetNum24(Convert.ToByte(_element.getAttribute("num24")));
			_item.SetNum31(Convert.ToByte(_element.getAttribute("num31")));
			_item.SetNum32(Convert.ToByte(_element.getAttribute("num32")));
			_item.SetNum33(Convert.ToByte(_element.getAttribute("num33")));
			_item.SetNum34(Convert.ToByte(_element.getAttribute("num34")));
			_item.SetNum41(Convert.ToByte(_element.getAttribute("num41")));
			_item.SetNum42(Convert.ToByte(_element.getAttribute("num42")));
			_item.SetNum43(Convert.ToByte(_element.getAttribute("num43")));
			_item.SetNum44(Convert.ToByte(_element.getAttribute("num44")));
			// The unnumbered slot comes first, then item_type1 to item_type10, each slot giving a
			// type, a count and an item idx.
			_item.SetItem_type(Convert.ToByte(_element.getAttribute("item_type")));
			_item.SetItem_num(Convert.ToInt32(_element.getAttribute("item_num")));
			_item.SetItem_idx(Convert.ToInt32(_element.getAttribute("item_idx")));
			_item.SetItem_type1(Convert.ToByte(_element.getAttribute("item_type1")));
			_item.SetItem_num1(Convert.ToInt32(_element.getAttribute("item_num1")));
			_item.SetItem_idx1(Convert.ToInt32(_element.getAttribute("item_idx1")));
			_item.SetItem_type2(Convert.ToByte(_element.getAttribute("item_type2")));
			_item.SetItem_num2(Convert.ToInt32(_element.getAttribute("item_num2")));
			_item.SetItem_idx2(Convert.ToInt32(_element.getAttribute("item_idx2")));
			_item.SetItem_type3(Convert.ToByte(_element.getAttribute("item_type3")));
			_item.SetItem_num3(Convert.ToInt32(_element.getAttribute("item_num3")));
			_item.SetItem_idx3(Convert.ToInt32(_element.getAttribute("item_idx3")));
			_item.SetItem_type4(Convert.ToByte(_element.getAttribute("item_type4")));
			_item.SetItem_num4(Convert.ToInt32(_element.getAttribute("item_num4")));
			_item.SetItem_idx4(Convert.ToInt32(_element.getAttribute("item_idx4")));
			_item.SetItem_type5(Convert.ToByte(_element.getAttribute("item_type5")));
			_item.SetItem_num5(Convert.ToInt32(_element.getAttribute("item_num5")));
			_item.SetItem_idx5(Convert.ToInt32(_element.getAttribute("item_idx5")));
			_item.SetItem_type6(Convert.ToByte(_element.getAttribute("item_type6")));
			_item.SetItem_num6(Convert.ToInt32(_element.getAttribute("item_num6")));
			_item.SetItem_idx6(Convert.ToInt32(_element.getAttribute("item_idx6")));
			_item.SetItem_type7(Convert.ToByte(_element.getAttribute("item_type7")));
			_item.SetItem_num7(Convert.ToInt32(_element.getAttribute("item_num7")));
			_item.SetItem_idx7(Convert.ToInt32(_element.getAttribute("item_idx7")));
			_item.SetItem_type8(Convert.ToByte(_element.getAttribute("item_type8")));
			_item.SetItem_num8(Convert.ToInt32(_element.getAttribute("item_num8")));
			_item.SetItem_idx8(Convert.ToInt32(_element.getAttribute("item_idx8")));
			_item.SetItem_type9(Convert.ToByte(_element.getAttribute("item_type9")));
			_item.SetItem_num9(Convert.ToInt32(_element.getAttribute("item_num9")));
			_item.SetItem_idx9(Convert.ToInt32(_element.getAttribute("item_idx9")));
			_item.SetItem_type10(Convert.ToByte(_element.getAttribute("item_type10")));
			_item.SetItem_num10(Convert.ToInt32(_element.getAttribute("item_num10")));
			_item.SetItem_idx10(Convert.ToInt32(_element.getAttribute("item_idx10")));
			conf_bingo_list.Add(_item);
		} 
	}
} 

/// <summary>
/// Composition table in file order, one record per item_idx, debris_item_idx and debris_count
/// triple.
/// </summary>
public class Read_conf_composition_list :XmlAbstractParent{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_composition_list.xml");
	string rootNodeName = "conf_composition_list";
	public List<Protocol.t_conf_composition> conf_composition_list = new List<Protocol.t_conf_composition>(); 
	public Read_conf_composition_list(){} 
	public static readonly Read_conf_composition_list instance = new Read_conf_composition_list(); 
	public override void RegisteredXml()
	{ 
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement); 
			Protocol.t_conf_composition _item = new Protocol.t_conf_composition();
			_item.SetItem_idx(Convert.ToInt32(_element.getAttribute("item_idx")));
			_item.SetDebris_item_idx(Convert.ToInt32(_element.getAttribute("debris_item_idx")));
			_item.SetDebris_count(Convert.ToInt32(_element.getAttribute("debris_count")));
			conf_composition_list.Add(_item);
		} 
	}
} 

/// <summary>
/// Speed-force table in file order. Convert.ToSingle on text uses the invariant culture.
/// </summary>
public class Read_conf_speed_force_list :XmlAbstractParent{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_speed_force_list.xml");
	string rootNodeName = "conf_speed_force_list";
	public List<Protocol.t_conf_speed_force> conf_speed_force_list = new List<Protocol.t_conf_speed_force>(); 
	public Read_conf_speed_force_list(){} 
	public static readonly Read_conf_speed_force_list instance = new Read_conf_speed_force_list(); 
	public override void RegisteredXml()
	{ 
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement); 
			Protocol.t_conf_speed_force _item = new Protocol.t_conf_speed_force();
			_item.SetSpeed(Convert.ToSingle(_element.getAttribute("speed"), System.Globalization.CultureInfo.InvariantCulture));
			_item.SetForce(Convert.ToInt32(_element.getAttribute("force")));
			conf_speed_force_list.Add(_item);
		} 
	}
} 

/// <summary>
/// Shop table in file order; the is_ flags and the platform and money type codes are read as bytes.
/// </summary>
public class XmlTConfShop :XmlAbstractParent{
	string path = iOSUtil.GetStreamingAssetsFile("Config/conf_shop.xml");
	string rootNodeName = "conf_shop_list";
	public List<Protocol.t_conf_shop> conf_shop_list = new List<Protocol.t_conf_shop>(); 
	public XmlTConfShop(){} 
	public static readonly XmlTConfShop instance = new XmlTConfShop(); 
	public override void RegisteredXml()
	{ 
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement); 
			Protocol.t_conf_shop _item = new Protocol.t_conf_shop();
			_item.SetProduct_idx(Convert.ToInt32(_element.getAttribute("product_idx")));
			_item.SetPlatform_id(Convert.ToByte(_element.getAttribute("platform_id")));
			_item.SetItem_idx(Convert.ToInt32(_element.getAttribute("item_idx")));
			_item.SetMoney_type(Convert.ToByte(_element.getAttribute("money_type")));
			_item.SetMoney_num(Convert.ToInt32(_element.getAttribute("money_num")));
			_item.SetView_order(Convert.ToInt32(_element.getAttribute("view_order")));
			_item.SetIs_sale(Convert.ToByte(_element.getAttribute("is_sale")));
			_item.SetIs_discount(Convert.ToByte(_element.getAttribute("is_discount")));
			_item.SetIs_new(Convert.ToByte(_element.getAttribute("is_new")));
			_item.SetIs_hot(Convert.ToByte(_element.getAttribute("is_hot")));
			_item.SetIs_active(Convert.ToByte(_element.getAttribute("is_active")));
			_item.SetIs_show(Convert.ToByte(_element.getAttribute("is_show")));
			_item.SetIs_limit(Convert.ToByte(_element.getAttribute("is_limit")));
			conf_shop_list.Add(_item);
		} 
	}
} 

/// <summary>
/// Skill table in file order, read with Convert calls on each attribute name.
/// </summary>
public class XmlTConfSkill :XmlAbstractParent{
	string path = iOSUtil.GetStreamingAssetsFile("Config/skill.xml");
	string rootNodeName = "conf_skill_list";
	public List<Protocol.t_conf_skill> conf_skill_list = new List<Protocol.t_conf_skill>(); 
	public XmlTConfSkill(){} 
	public static readonly XmlTConfSkill instance = new XmlTConfSkill(); 
	public override void RegisteredXml()
	{
		// Writes the BackgroundWorker's game object name at error level before the load starts.
		Log.Logger.Error("{0}",BackgroundWorker.Instance.gameObject.name);
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement); 
			Protocol.t_conf_skill _item = new Protocol.t_conf_skill();
			_item.SetIdx(Convert.ToInt32(_element.getAttribute("idx")));
			_item.SetSkill_name(Convert.ToString(_element.getAttribute("skill_name")));
			_item.SetSkill_desc(Convert.ToString(_element.getAttribute("skill_desc")));
			_item.SetSkill_type(Convert.ToByte(_element.getAttribute("skill_type")));
			_item.SetItem_ids(Convert.ToString(_element.getAttribute("item_ids")));
			_item.SetSkill_count(Convert.ToInt32(_element.getAttribute("skill_count")));
			_item.SetSkill_percent(Convert.ToByte(_element.getAttribute("skill_percent")));
			_item.SetSkill_duration(Convert.ToInt32(_element.getAttribute("skill_duration")));
			_item.SetSkill_situation(Convert.ToByte(_element.getAttribute("skill_situation")));
			_item.SetAdd_type(Convert.ToByte(_element.getAttribute("add_type")));
			_item.SetAdd_func(Convert.ToByte(_element.getAttribute("add_func")));
			_item.SetAdd_value(Convert.ToInt32(_element.getAttribute("add_value")));
			_item.SetSkill_level(Convert.ToByte(_element.getAttribute("skill_level")));
			_item.SetSkill_group(Convert.ToByte(_element.getAttribute("skill_group")));
			_item.SetUpgrade_lucci(Convert.ToInt32(_element.getAttribute("upgrade_lucci")));
			_item.SetUpgrade_gem(Convert.ToInt32(_element.getAttribute("upgrade_gem")));
			_item.SetSuccess_probability(Convert.ToInt32(_element.getAttribute("success_probability")));
			_item.SetNext_level_id(Convert.ToInt32(_element.getAttribute("next_level_id")));
			_item.SetIcon_name(Convert.ToString(_element.getAttribute("icon_name")));
			_item.SetAdd_desc(Convert.ToString(_element.getAttribute("add_desc")));
			_item.SetTrigger_type(Convert.ToByte(_element.getAttribute("trigger_type")));
			_item.SetTrigger_probability(Convert.ToByte(_element.getAttribute("trigger_probability")));
			_item.SetTrigger_track(Convert.ToByte(_element.getAttribute("trigger_track")));
			_item.SetTrigger_item_idxs(Convert.ToString(_element.getAttribute("trigger_item_idxs")));
			_item.SetTrigger_add_type(Convert.ToByte(_element.getAttribute("trigger_add_type")));
			_item.SetTrigger_add_value(Convert.ToInt32(_element.getAttribute("trigger_add_value")));
			// Convert.ToBoolean on text accepts "True" or "False" in any letter case; "0" or "1"
			// throws FormatException and stops the load.
			_item.SetIs_immune(Convert.ToBoolean(_element.getAttribute("is_immune")));
			_item.SetNew_item_idx(Convert.ToInt32(_element.getAttribute("new_item_idx")));
			conf_skill_list.Add(_item);
		} 
	}
} 

/// <summary>
/// VIP table keyed by the element's position in the file, starting at 0, not by vip_level.
/// </summary>
public class XmlTConfVip :XmlAbstractParent{
	string path = iOSUtil.GetStreamingAssetsFile("Config/vip.xml");
	string rootNodeName = "conf_vip_list";
	public Dictionary<int, Protocol.t_conf_vip> conf_vip_list = new Dictionary<int, Protocol.t_conf_vip>(); 
	public XmlTConfVip(){} 
	public static readonly XmlTConfVip instance = new XmlTConfVip(); 
	public override void RegisteredXml()
	{ 
		BackgroundWorker.Instance.StartCoroutine(LocalXmlLoad.instance.LoadXML(path,rootNodeName,this.SaveXmlMem)); 
	}  
	protected override void SaveXmlMem (XMLElement _list) 
	{ 
		int _len = _list.countChildren(); 
		for (int i = 0; i < _len; i++){
			XMLElement _element = (_list.getChildren()[i] as XMLElement); 
			Protocol.t_conf_vip _item = new Protocol.t_conf_vip();
			_item.SetVip_level(Convert.ToInt32(_element.getAttribute("vip_level")));
			_item.SetVip_desc(Convert.ToString(_element.getAttribute("vip_desc")));
			_item.SetCond_silver_num(Convert.ToInt32(_element.getAttribute("cond_silver_num")));
			_item.SetFighting_lucci_add_count(Convert.ToInt32(_element.getAttribute("fighting_lucci_add_count")));
			_item.SetMail_idx(Convert.ToInt32(_element.getAttribute("mail_idx")));
			_item.SetPackage_idx(Convert.ToInt32(_element.getAttribute("package_idx")));
			_item.SetPve_sweep_count_add_count(Convert.ToInt32(_element.getAttribute("pve_sweep_count_add_count")));
			_item.SetIcon_1(Convert.ToString(_element.getAttribute("icon_1")));
			_item.SetIcon_2(Convert.ToString(_element.getAttribute("icon_2")));
			// The third element gets key 2; if the file is loaded again, rows at the same
			// positions replace the earlier ones instead of throwing.
			if (!conf_vip_list.ContainsKey(i)) {
			  conf_vip_list.Add(i, _item);
			}
			else {
			  conf_vip_list[i] = _item;
			}
		} 
	}
} 
