/*
 * Keeps VIP level configuration records in an in-memory list behind a lazily created singleton,
 * filled through AddVip and looked up by level number. Lookups scan the list in insertion order
 * and return the first match or null. Destoryme drops the instance, so the next access starts with
 * an empty list.
 */
using System.Collections.Generic;
using UnityEngine;
using Protocol;

public class KartVipConfig
{
    private KartVipConfig() {}
    private static KartVipConfig instance;
    private List<t_conf_vip> vips = new List<t_conf_vip>();
    public static KartVipConfig Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new KartVipConfig();
            }
            return instance;
        }
    }

    public void AddVip(t_conf_vip vip)
    {
        vips.Add(vip);
    }
    public void DeleteVip(int vipLevel)
    {
        for (int i = 0; i < vips.Count; i++)
        {
            if (vips[i].GetVip_level() == vipLevel)
            {
                // Removes only the first record with the given level; the break ends the loop
                // right after the list shrinks.
                vips.Remove(vips[i]);
                break;
            }
        }
    }
    public void clearKartVip()
    {
        vips.Clear();
    }
    public t_conf_vip GetLevelDetail(int vipLevel)
    {
        for (int i = 0; i < vips.Count; i++)
        {
            if (vips[i].GetVip_level() == vipLevel)
            {
                return vips[i];
            }
        }
        return null;
    }
    public t_conf_vip GetNextLevel(int vipLevel)
    {
        for (int i = 0; i < vips.Count; i++)
        {
            // For example, level 3 returns the first record with level 4, or null when no level 4
            // was added, even if higher levels exist.
            if (vips[i].GetVip_level() == vipLevel + 1)
            {
                return vips[i];
            }
        }
        return null;
    }
    public static void Destoryme()
    {
        instance = null;
    }
    public List<t_conf_vip> getVips()
    {
        return vips;
    }
}
