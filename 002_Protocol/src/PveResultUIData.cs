/*
 * Plain data holder for a PvE result screen: outcome, stars, experience, gold and gem gains,
 * reward items and unlocks, with no logic.
 */
using UnityEngine;
using System.Collections.Generic;


public class PveResultUIData
{
    public PVE_RESULT_TYPE result;
    public int starCount;
    public int expAdd;
    public int goldAdd;
    public int expBefore;
    public int expAfter;
    public int gemAdd;
    public int remainTimes;
    public Protocol.UserItem useritem;
    public int addItemExp;
    public List<EndItem> items = new List<EndItem>();
    /// <summary>
    /// Unlike items, this starts null until something assigns it.
    /// </summary>
    public List<int> unlocks;
    public int addlucci;
    public int addmoreExp;
    public bool levelUpflg=false;
    public int record;
}
