/// <summary>
/// Reads one skill asset entry from an XML element and keeps the element, so GetXmlData can look up
/// further nodes later. Initialize must succeed first: it parses the numeric Id node that
/// GetAssetId returns and the name node that GetMainAsset returns.
/// </summary>
public class SkillDefinition : AssetDefinition
{
	protected string assetName_;

	protected XMLElement elem_;

	public SkillDefinition() : base(AssetType.SHOP)
	{
	}

	public override int GetAssetId()
	{
		return this.kw;
	}

	public override void GetAssets(ref System.Collections.Generic.List<string> assetbundleList)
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
		// int.Parse throws if the Id node's text is not a number.
		this.kw = int.Parse(elem.getNodeValue("Id"));
		this.assetName_ = elem.getNodeValue("name");
		this.elem_ = elem;
		return true;
	}
}
