/// <summary>
/// A mission: its Id, and nodes such as Asset (the track) and Reward1/Reward2 (the asset names it
/// gives, comma-separated).
/// </summary>
public class MissionAssetDefinition : AssetDefinition
{
	protected XMLElement elem_;

	public MissionAssetDefinition() : base(AssetType.ITEM)
	{
	}

	public override int GetAssetId()
	{
		return kw;
	}

	public override string GetMainAsset()
	{
		return elem_.getNodeValue("Asset");
	}

	public override string GetXmlData(string nodeValue)
	{
		return elem_.getNodeValue(nodeValue);
	}

	public override bool Initialize(XMLElement elem)
	{
		if (!base.Initialize(elem))
		{
			return false;
		}
		kw = int.Parse(elem.getNodeValue("Id"));
		elem_ = elem;
		return true;
	}
}
