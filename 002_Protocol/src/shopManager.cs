/*
 * Keeps one shared catalogue of store products and merges store price data into it. pDict is the
 * catalogue: the lookup methods scan it from start to end, and RequestProductInfo turns it into a
 * list of billing codes for iOSEvent.ProductInfo. The success callback parses the returned string
 * and writes the prices back into the same RushProduct objects. Instance creates the single object
 * the first time it is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core;


public class shopManager
{
    public static shopManager instance_;
    public static List<Product> Products;//StoreKit返回的产品信息
    public Dictionary<AssetType,Dictionary<string,Dictionary<int,RushProduct>>> productDict = new Dictionary<AssetType, Dictionary<string, Dictionary<int, RushProduct>>>();
    public Dictionary<AssetType, Dictionary<int, RushProduct>> productDisplayDict = new Dictionary<AssetType, Dictionary<int, RushProduct>>();
    public Dictionary<int, RushProduct> pDict = new Dictionary<int, RushProduct>();

    public Dictionary<int, RushProduct> productsToBuy;//preserve the products that user want to buy

    public RushItemInfo itemToBuy = new RushItemInfo();//recoder the item that user wants to buy.

    public static bool bIsGetProductInfo = true;


    /// <summary>
    /// Returns the first product in pDict that matches the asset type, the id and the use type, or
    /// null. Among duplicates, dictionary enumeration order decides which one is returned.
    /// </summary>
    public RushProduct FindProduct(AssetType _assettype, int _assetid, RushItemUseType _usetype)
    {
        foreach (KeyValuePair<int, RushProduct> pair in pDict)
        {
            if (pair.Value.assetType == _assettype && pair.Value.Id == _assetid && pair.Value.ItemType == _usetype)
                return pair.Value;
        }
        return null;
    }

    /// <summary>
    /// Returns the locale string of the first store product. With a null or empty list it falls
    /// back to the MAIN_PRICE_TEXT text.
    /// </summary>
    public string GetCurrency()
    {
        if (Products != null && Products.Count > 0)
        {
            return Products[0].PriceLocale;
        }
        return AssetSysTextManager.Inst.GetText("MAIN_PRICE_TEXT");
    }

    /// <summary>
    /// Returns the store price string for a billing code, or an empty string when the list is null
    /// or has no entry with that code.
    /// </summary>
    public string GetPrice(string billingCode)
    {
        if (Products != null)
        {
            foreach (Product p in Products)
            {
                if (p.ID.Equals(billingCode))
                {
                    return p.PriceString;
                }
            }
        }

        return String.Empty;
    }

    public void InitializeStore()
    {
    }

    public RushProduct productToAsset(string asset)
    {
        foreach (KeyValuePair<int, RushProduct> pair in pDict)
        {
            if (pair.Value.Asset == asset)
                return pair.Value;
        }
        return null;
    }

    public RushProduct productToProductID(int productId)
    {
        foreach (KeyValuePair<int, RushProduct> pair in pDict)
        {
            if (pair.Value.ProductId == productId)
                return pair.Value;
        }
        return null;
    }

    public void RequestProductInfo()
    {
        List<string> productIds = new List<string>();
        // One billing code is added per catalogue entry, so a code shared by two entries is sent
        // twice.
        foreach (int key in pDict.Keys)
        {
            RushProduct product = (RushProduct)pDict[key];
            productIds.Add(product.BillingCode);
        }
        iOSEvent.ProductInfo(productIds.ToArray());
    }

    /// <summary>
    /// Records the failure in bIsGetProductInfo, which starts true and is set back to true by a
    /// success.
    /// </summary>
    public static void RequestProductInfoFail(string code)
    {
        bIsGetProductInfo = false;
    }

    public static void RequestProductInfoSuccess(string receipt)
    {
        bIsGetProductInfo = true;
        try
        {
            // Expects ';'-separated entries in the form code/local/price: for "A/x/y", the product
            // whose BillingCode is A gets PriceLocal x and Price y. An entry with fewer than three
            // parts throws, and the catch then skips all remaining entries while keeping the
            // prices already written.
            string[] priceInfoArray = receipt.Split(';');
            for (int i = 0; i < priceInfoArray.Length; ++i)            
            {
                string[] priceArray = priceInfoArray[i].Split('/');
                foreach (int key in Instance.pDict.Keys)
                {
                    RushProduct product = (RushProduct)Instance.pDict[key];
                    if (product.BillingCode.Equals(priceArray[0]))
                    {
                        product.Price = priceArray[2];
                        product.PriceLocal = priceArray[1];
                        // Stops at the first product with that billing code, so only one product
                        // per code receives the price.
                        break;
                    }
                }
            }
        }
        catch (Exception)
        {
        }

    }

    /// <summary>
    /// Copies the entries, sorted by ascending key, into a new dictionary and leaves the input
    /// unchanged. Enumerating the result in that order relies on Dictionary's insertion behaviour,
    /// which the library does not guarantee.
    /// </summary>
    public Dictionary<int, RushProduct> SortMyDictionaryByValue(Dictionary<int, RushProduct> myDict)
    {
        List<KeyValuePair<int, RushProduct>> myList =
            new List<KeyValuePair<int, RushProduct>>(myDict);
        myList.Sort(
            delegate(KeyValuePair<int, RushProduct> firstPair,
                     KeyValuePair<int, RushProduct> secondPair)
            {
                return (firstPair.Key).CompareTo(secondPair.Key);
            }
        );

        Dictionary<int, RushProduct> retDic = new Dictionary<int, RushProduct>();
        foreach (KeyValuePair<int, RushProduct> pair in myList)
        {
            retDic.Add(pair.Key, pair.Value);
        }
        return retDic;
    }

    public static shopManager Instance
    {
        get
        {
            // Created the first time it is read; instance_ is public, so it can also be set
            // directly.
            if (instance_ == null)
                instance_ = new shopManager();
            return instance_;
        }
    }
}
