/*
 * Lazily created singleton that maps item ids to their name, icon, function type and value, and
 * price. The first access to Instance constructs it and calls Initialize. Lookups return null for
 * an unknown id, and GetAllId appends every key to the caller's list without clearing it first.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaceitemManager
{
	private static RaceitemManager instance;
	public class RaceItemInfo
	{
		public int id;
		public string name;
		public string icon;
		public int funType;
		public int funValue;
        public int price;
	}
	
	Dictionary<int, RaceItemInfo> m_RaceItemInfoLst = new Dictionary<int, RaceItemInfo>();
	
	public void GetAllId(ref List<int> idLst)
	{
		foreach(KeyValuePair<int, RaceItemInfo> kv in m_RaceItemInfoLst)
		{
			idLst.Add(kv.Key);
		}
	}
	
	public RaceItemInfo GetItemInfoById(int id)
	{
		if(m_RaceItemInfoLst.ContainsKey(id))
		return m_RaceItemInfoLst[id];
		return null;
	}
	
	public void Initialize()
	{
	}

    static public RaceitemManager Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new RaceitemManager();
				instance.Initialize();
            }
            return instance;
        }
    }
}
