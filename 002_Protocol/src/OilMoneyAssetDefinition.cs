/*
 * Holds one item-for-money entry read from an XML element. Initialize runs the base
 * initialization, keeps the element, and parses the id, item, money, asset, view order and sale
 * fields. The overrides then expose the id as the asset id, the item name as the main asset, and
 * raw node lookups on the kept element.
 */
using System.Collections.Generic;
using UnityEngine;

public class OilMoneyAssetDefinition : AssetDefinition
{
    protected int idx_;
    protected int item_id_;
    protected string item_name_;
    protected int item_num_;
    protected int money_type_;
    protected string money_name_;
    protected int money_num_;
    protected string asset_name_;
    protected int view_order_;
    protected int on_sale_;

    protected XMLElement elem_;

    /// <summary>
    /// Registers with the base as an ITEM asset type.
    /// </summary>
    public OilMoneyAssetDefinition()
        : base(AssetType.ITEM)
    {
    }

    public override int GetAssetId()
    {
        return this.idx_;
    }

    public override void GetAssets(ref List<string> assetbundleList)
    {
        // Contributes the base-class name_ as the only bundle entry.
        assetbundleList.Add(this.name_);
    }

    public override string GetMainAsset()
    {
        return this.item_name_;
    }

    public override string GetXmlData(string nodeValue)
    {
        // Works only after Initialize has stored elem_; before that, elem_ is null.
        return this.elem_.getNodeValue(nodeValue);
    }

    public override bool Initialize(XMLElement elem)
    {
        // A base failure returns false before elem_ or any field is set.
        if (false == base.Initialize(elem))
        {
            return false;
        }
        this.elem_ = elem;

        // Non-numeric text such as "12a" makes int.Parse throw instead of returning false, and
        // fields assigned before the throw keep their new values.
        this.idx_ = int.Parse(elem.getNodeValue("Id"));
        this.item_name_ = elem.getNodeValue("item_name");
        this.item_num_ = int.Parse(elem.getNodeValue("item_num"));
        this.money_type_ = int.Parse(elem.getNodeValue("money_type"));
        this.money_name_ = elem.getNodeValue("money_name");
        this.money_num_ = int.Parse(elem.getNodeValue("money_num"));
        this.asset_name_ = elem.getNodeValue("asset_name");
        this.view_order_ = int.Parse(elem.getNodeValue("view_order"));
        this.on_sale_ = int.Parse(elem.getNodeValue("on_sale"));

        return true;
    }

    public override string ToString()
    {
        return string.Format("ToString: ");
    }
}
