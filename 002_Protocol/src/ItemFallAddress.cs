/*
 * Process-wide table of ItemFallAddressDetail records keyed by id. The constructor is private, so
 * the table is reachable only through the static Instance. Each record carries a description, an
 * icon and three type/value/map slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemFallAddress
{
    private Dictionary<int, ItemFallAddressDetail> fallAddressConfig = new Dictionary<int, ItemFallAddressDetail>();
    ItemFallAddress() { }
    public static ItemFallAddress Instance = new ItemFallAddress();
    public void addItemFallAddress(int key, ItemFallAddressDetail ia)
    {
        // Duplicate keys are ignored, so the first record added for a key stays.
        if (!fallAddressConfig.ContainsKey(key))
        {
            fallAddressConfig.Add(key, ia);
        }
    }

    public ItemFallAddressDetail getItemFallAddress(int key)
    {
        // A missing key returns null instead of throwing, so callers must check the result.
        if (!fallAddressConfig.ContainsKey(key))
        {
            return null;
        }
        return fallAddressConfig[key];
    }
}

public class ItemFallAddressDetail
{
    public int key;
    public string fall_desc=string.Empty;
    public string fall_icon=string.Empty;

    public byte fall_type1;
    public int fall_value1;
    public int fall_map1;

    public byte fall_type2;
    public int fall_value2;
    public int fall_map2;

    public byte fall_type3;
    public int fall_value3;
    public int fall_map3;

    public override string ToString()
    {
        // Only the first type/value/map slot is shown.
        return string.Format("ID={0}, fall_desc={1}, fall_icon={2}, fall_type={3}, fall_value={4}, fall_map={5}",
            key,fall_desc,fall_icon,fall_type1,fall_value1,fall_map1);
    }
} 
