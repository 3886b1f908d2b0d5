/*
 * Lazily created singleton that caches first-charge info per int key. haveCharge reports false for
 * unknown keys, and Destoryme discards the cache.
 */
using System.Collections.Generic;
using UnityEngine;
using Protocol;
public class KartShopConfig : object
{
    private static KartShopConfig instance;
    private Dictionary<int, GetFirstChargeInfo> firstChargeInfoDic = new Dictionary<int, GetFirstChargeInfo>();
    private KartShopConfig()
    { }

    public static KartShopConfig Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new KartShopConfig();
            }
            return instance;
        }
    }
    public void addfirstChargeInfo(int keyf, GetFirstChargeInfo valuef)
    {
        // Overwriting an existing key keeps one entry per key and avoids the exception Add throws
        // on duplicates.
        if (firstChargeInfoDic.ContainsKey(keyf))
        {
            firstChargeInfoDic[keyf] = valuef;
        }
        else {
            firstChargeInfoDic.Add(keyf, valuef);
        }
    }
    public static void Destoryme()
    {
        instance = null;
    }
    public bool haveCharge(int idx) {
        if (firstChargeInfoDic.ContainsKey(idx))
        {
            return firstChargeInfoDic[idx].GetHasCharge();
        }
        return false;
    }
}
