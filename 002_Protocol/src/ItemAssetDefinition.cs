/*
 * Loads one item definition from an XML element into typed fields and exposes them through
 * getters. Initialize must succeed before GetXmlData is used, since elem_ is only set there.
 */
using System.Collections.Generic;

public class ItemAssetDefinition : AssetDefinition
{
	// メインアセット
	protected string assetName_;
	// 装備箇所（キャラにつける場合だけだけど
	protected string wear_;

	// 習得コスト
	protected float lucci_;
	// 必要リバイタルポイント
	protected float rp_;

	// 防御力？
	protected float def_;
	// 効果
	protected float effect_;
	
	protected XMLElement elem_;


	// コンストラクタ
	public ItemAssetDefinition() : base(AssetType.ITEM) {;}

	public float GetAssetDef()
	{
		return def_;
	}

	public float GetAssetEffect()
	{
		return effect_;
	}

	/// <summary>
	/// Initialize stores the id in the inherited kw field.
	/// </summary>
	public override int GetAssetId()
	{
		return kw;
	}

	public float GetAssetLucci()
	{
		return lucci_;
	}

	public float GetAssetRP()
	{
		return rp_;
	}

	public override void GetAssets(ref List<string> assetbundleList)
	{
		// Adds the inherited name_, not the assetName_ read from the Asset node.
		assetbundleList.Add(name_);
	}

	public override string GetMainAsset()
	{
		return assetName_;
	}

	/// <summary>
	/// Reads any node from the element kept by Initialize, for values that have no dedicated field.
	/// </summary>
	public override string GetXmlData(string nodeValue)
	{
		return elem_.getNodeValue(nodeValue);
	}
	/// <summary>
	/// 指定したXMLから、定義ファイルをロードして初期化します
	/// </summary>
	/// <param name="elem">XML指定</param>
	/// <returns></returns>
	public override bool Initialize(XMLElement elem)
	{
		// When the base fails, this returns before storing elem_, leaving every field at its
		// default.
		if(!base.Initialize(elem)) return false;

		elem_ = elem;

		assetName_ = elem.getNodeValue("Asset");
	
		// Parse throws on a malformed value instead of returning false. Single.Parse uses the
		// invariant culture.
		kw = System.Int32.Parse(elem.getNodeValue("Id"));
		wear_ = elem.getNodeValue("Wear");
		lucci_ = System.Single.Parse(elem.getNodeValue("Lucci"), System.Globalization.CultureInfo.InvariantCulture);
		rp_ = System.Single.Parse(elem.getNodeValue("Rp"), System.Globalization.CultureInfo.InvariantCulture);
		def_ = System.Single.Parse(elem.getNodeValue("Def"), System.Globalization.CultureInfo.InvariantCulture);
		effect_ = System.Single.Parse(elem.getNodeValue("Effect"), System.Globalization.CultureInfo.InvariantCulture);
		return true;
	}


	/// <summary>
	/// Always returns the fixed text "ToString: " with no field values.
	/// </summary>
	public override string ToString()
	{
		return string.Format("ToString: " );
	}

	public string Wear { get { return wear_; } }

}
