/*
 * Builds a race-item asset from an XML element: base setup runs first, then Id becomes the asset
 * id and name is kept. The element is stored so GetXmlData can read other nodes later.
 */
using UnityEngine;

public class RaceItemDefinition : AssetDefinition
{
    public RaceItemDefinition()
        : base(AssetType.RACEITEM)
    {
    }

    public override int GetAssetId()
    {
        return (int)kw;
    }

    public override string GetXmlData(string nodeValue)
    {
        return elem_.getNodeValue(nodeValue);
    }

    public override bool Initialize(XMLElement elem)
    {
        if(!base.Initialize(elem))
        {
            return false;
        }
        
        // int.Parse throws on a non-numeric Id instead of letting Initialize return false.
        kw = int.Parse(elem.getNodeValue("Id"));
        assetName_ = elem.getNodeValue("name");
        
        elem_ = elem;
        return true;
        
    }
    
    protected string assetName_;
    protected XMLElement elem_;
}
