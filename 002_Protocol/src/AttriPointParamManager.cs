/*
 * Stores attribute-point rows in one eagerly created shared manager and looks up the points for a
 * rank and level pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttriPointParam
{
    public int rank;
    public int level;
    public int attriPoint;
}

public class AttriPointParamManager
{
    private static AttriPointParamManager m_Instance = new AttriPointParamManager();

    private List<AttriPointParam> m_ConfigList = new List<AttriPointParam>();

    public void AddInfo(AttriPointParam info)
    {
        m_ConfigList.Add(info);
    }

    public int GetAttriPoint(int group, int level)
    {
        // Linear scan: the first row added for a pair wins, and an unknown pair returns 0.
        foreach (var info in m_ConfigList)
        {
            if ((group == info.rank) && (level == info.level))
            {
                return info.attriPoint;
            }
        }
        return 0;
    }

    public static AttriPointParamManager Instance
    {
        get { return AttriPointParamManager.m_Instance; }
    }
}
