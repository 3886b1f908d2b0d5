using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The definitions of one kind, by id, made by CreateAssetDefinition from the children of the
/// XML file Resources/Xml/&lt;definition type&gt; (e.g. Xml/MissionAssetDefinition). The file is
/// read on first use.
/// </summary>
public abstract class AssetDefinitionManager
{
	private Dictionary<int, AssetDefinition> definitions_;

	public abstract AssetDefinition CreateAssetDefinition();

	private Dictionary<int, AssetDefinition> Definitions
	{
		get
		{
			if (definitions_ == null)
			{
				definitions_ = new Dictionary<int, AssetDefinition>();
				TextAsset text = Resources.Load("Xml/" + CreateAssetDefinition().GetType().Name) as TextAsset;
				if (text != null)
				{
					XMLElement root = new XMLElement();
					root.parseFromReader(new StringReader(text.text));
					foreach (XMLElement elem in root.enumerateChildren())
					{
						AssetDefinition definition = CreateAssetDefinition();
						if (definition.Initialize(elem))
						{
							definitions_[definition.GetAssetId()] = definition;
						}
					}
				}
			}
			return definitions_;
		}
	}

	/// <summary>
	/// A node of the definition with this id; empty when there is no such definition or node.
	/// </summary>
	public string GetXmlData(string nodeValue, int id)
	{
		AssetDefinition definition;
		if (!Definitions.TryGetValue(id, out definition))
		{
			return string.Empty;
		}
		return definition.GetXmlData(nodeValue) ?? string.Empty;
	}

	/// <summary>
	/// The id of the definition whose main asset is this; -1 when none is.
	/// </summary>
	public int GetAssetIdByAssetName(string assetName)
	{
		foreach (AssetDefinition definition in Definitions.Values)
		{
			if (definition.GetMainAsset() == assetName)
			{
				return definition.GetAssetId();
			}
		}
		return -1;
	}
}
