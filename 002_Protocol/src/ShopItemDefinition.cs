/*
 * Describes a shop asset read from XML. Initialize runs the base setup, parses the Id node into
 * kw, and keeps the Asset name and the element, which later answer the asset id, main asset and
 * node lookups.
 */
using System.Collections.Generic;

public class ShopItemDefinition : AssetDefinition
{
	protected string assetName_;

	protected XMLElement elem_;

	public ShopItemDefinition() : base(AssetType.SHOP)
	{
	}

	public override int GetAssetId()
	{
		return this.kw;
	}

	public override void GetAssets(ref List<string> assetbundleList)
	{
		assetbundleList.Add(this.name_);
	}

	public override string GetMainAsset()
	{
		return this.assetName_;
	}

	public override string GetXmlData(string nodeValue)
	{
		return this.elem_.getNodeValue(nodeValue);
	}

	public override bool Initialize(XMLElement elem)
	{
		if (!base.Initialize(elem))
		{
			return false;
		}
		// int.Parse throws a FormatException if the Id node is not an integer.
		this.kw = int.Parse(elem.getNodeValue("Id"));
		this.assetName_ = elem.getNodeValue("Asset");
		this.elem_ = elem;
		return true;
	}
}
