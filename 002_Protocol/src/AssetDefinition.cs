using System.Collections.Generic;

/// <summary>
/// One definition read from an XML element: its kind, id (kw) and asset name (name_, the "Name"
/// node, else the element's name). Subclasses read their own nodes after the base.
/// </summary>
public abstract class AssetDefinition
{
	protected AssetType type_;
	protected int kw;
	protected string name_ = string.Empty;

	protected AssetDefinition(AssetType type)
	{
		type_ = type;
	}

	public abstract int GetAssetId();

	/// <summary>
	/// The text of one node of the definition's element.
	/// </summary>
	public abstract string GetXmlData(string nodeValue);

	/// <summary>
	/// Adds the bundles the asset needs.
	/// </summary>
	public virtual void GetAssets(ref List<string> assetbundleList)
	{
		assetbundleList.Add(name_);
	}

	public virtual string GetMainAsset()
	{
		return name_;
	}

	/// <summary>
	/// False when there is no element.
	/// </summary>
	public virtual bool Initialize(XMLElement elem)
	{
		if (elem == null)
		{
			return false;
		}
		name_ = elem.getNodeValue("Name") ?? elem.getName();
		return true;
	}
}
