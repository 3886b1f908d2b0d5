/*
 * Keeps one lazily created registry of kart definitions keyed by Id; Destoryme clears the instance
 * so the next Instance access builds an empty one.
 */
using UnityEngine;
using System.Collections.Generic;

public class KartDefinitionManager
{
	private static KartDefinitionManager instance;
	
	private Dictionary<int, KartDefinition> dic = new Dictionary<int, KartDefinition>();

	private KartDefinitionManager()
	{
	}
	
	public static KartDefinitionManager Instance {
		get
		{
			if(instance == null)
			{
				instance = new KartDefinitionManager();
			}
			return instance;
		}
	}
	
	public void addKartDefinition(KartDefinition kartDefinition)
	{
		// Assigning by key replaces any earlier definition with the same Id.
		dic[kartDefinition.Id] = kartDefinition;
	}

	public KartDefinition getKartDefinition(int id)
	{
        if (dic.ContainsKey(id))
        {
            return dic[id];
        }
        else
            return null;
	}

    public int FindRealItemIdx(int ticketIdx)
    {
        // Linear scan; returns the Id of the first match found, or -1 if none matches.
        foreach (int idx in this.dic.Keys)
        {
            if (this.dic[idx].StarItemIdx == ticketIdx)
                return this.dic[idx].Id;
        }
        return -1;
    }

	static public void Destoryme()
	{
		instance = null;
	}
}
