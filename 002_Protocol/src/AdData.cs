/*
 * Holds banner-ad entries and answers lookups on them. Each CAdInfo carries one entry's fields
 * plus the store it was built for, and builds its icon and page addresses from
 * iOSUtil.HttpServerName, the entry type and KartOptions.Instance.DefaultLanguage. CAdMgr keeps
 * one shared, lazily created list of entries, filled through AddInfo and queried by exact type
 * string.
 */
using UnityEngine;
using System.Collections.Generic;

public class CAdInfo
{
    /// <summary>
    /// Comma-separated store names; IsShowStore compares each piece with the store passed to the
    /// constructor, with no trimming.
    /// </summary>
    public string      sStores;
    public string      sType;
    public string      sIcon;
    public string      sName;
    public int         nChanceStart;
    public int         nChanceEnd;
    private string     sStore;
    public CAdInfo(string store)
    {
        sStore = store;
    }
    /// <summary>
    /// Only entries whose type is exactly "Bottom" get an icon address; any other type returns
    /// null.
    /// </summary>
    public string GetIcon()
    {
        string icon = null;
        if (sType == "Bottom")
        {
            icon = string.Format(iOSUtil.HttpServerName + "config/banner/" + sType + "/" + KartOptions.Instance.DefaultLanguage + "/" + sIcon + ".png");
        }
        return icon;
    }
    public string GetUrl()
    {
        string url = null;
        // All three parts must be non-empty. For example, type "Bottom", language "en" and name
        // "promo" give the server name followed by config/banner/Bottom/en/promo.html.
        if (sStore != null && sStore.Length > 0 && sName != null && sName.Length > 0 && sType != null && sType.Length > 0)
        {
            url = string.Format(iOSUtil.HttpServerName + "config/banner/" + sType + "/" + KartOptions.Instance.DefaultLanguage + "/" + sName + ".html");
        }
        return url;
    }
    public bool IsShowStore()
    {
        bool result = false;
        if (sStores != null)
        {
            // For sStores "ios,android" and store "android" the second piece matches and the
            // result is true; a null sStores gives false.
            foreach (string tmpStore in sStores.Split(','))
            {
                if (sStore != null && sStore.Equals(tmpStore))
                {
                    result = true;
                }
            }
        }
        return result;
    }
}

public class CAdMgr
{
    static CAdMgr _instance;
    private List<CAdInfo> _AdInfo;
    public CAdMgr()
    {
        _AdInfo = new List<CAdInfo>();
    }
    public void AddInfo(CAdInfo info)
    {
        // CAdInfo does not override Equals, so this skips only the same object added twice, not a
        // second entry with equal fields.
        if (!_AdInfo.Contains(info))
        {
            _AdInfo.Add(info);
        }
    }
    public List<CAdInfo> GetAd(string sname)
    {
        // Returns a new list on each call, so callers may change it without touching the shared
        // list.
        List<CAdInfo> ad = new List<CAdInfo>();
        foreach (CAdInfo info in _AdInfo)
        {
            if (info.sType == sname)
                ad.Add(info);
        }
        return ad;
    }
    public int CountAd(string sname)
    {
        int count = 0;
        foreach (CAdInfo info in _AdInfo)
        {
            if (info.sType == sname)
                count++;
        }
        return count;
    }
    public bool isExistAd(string stype)
    {
        return (CountAd(stype) > 0);
    }
    public static CAdMgr Inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new CAdMgr();
            }
            return _instance;
        }
    }

}
