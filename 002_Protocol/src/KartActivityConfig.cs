/*
 * Lazily created singleton that holds sport activity configuration and per-record progress, and
 * derives how many rewards can be claimed and which sport types have one. Loading progress
 * recomputes that summary and then raises an activity-info event; marking a record's award status
 * does the same recount. Configuration must be loaded before progress, because the recount looks
 * up each claimable record's configuration. Destoryme drops the instance, so the next access
 * builds an empty one.
 */
using System.Collections.Generic;
using UnityEngine;
using Protocol;
public class KartActivityConfig
{
    private static KartActivityConfig instance;
    private Dictionary<int, t_conf_sport> sportconfigDic = new Dictionary<int, t_conf_sport>();
    private Dictionary<int, SportInfo> sportfillDic = new Dictionary<int, SportInfo>();
    public Dictionary<int, bool> sportGetDic = new Dictionary<int, bool>();
    public int canGetNum = 0;
    private KartActivityConfig()
    { }

    public static KartActivityConfig Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new KartActivityConfig();
            }
            return instance;
        }
    }
    public void addnewSportConfigDic(Dictionary<int, t_conf_sport> newsports)
    {
        // Copies the entries into a new dictionary, so later changes to the caller's dictionary
        // are not seen here.
        sportconfigDic = new Dictionary<int, t_conf_sport>(newsports);
        
        
    }
    public void addnewSportfillDic(Dictionary<int, SportInfo> newsports)
    {
        sportfillDic.Clear();
        sportfillDic = new Dictionary<int, SportInfo>(newsports);
        // Recounting before raising the event lets listeners read the current canGetNum and
        // sportGetDic.
        updatepupo();
        Core.EventSystem.RaiseInitActivityInfo();
    }
    public void changeStyleSportfinish(int idx)
    {
        if (sportfillDic.ContainsKey(idx)) {
            // An award status of 1 takes the record out of the claimable count, which needs status
            // 0.
            sportfillDic[idx].SetAwardStatus(1);
        }
        updatepupo();
    }

    public static void Destoryme()
    {
        instance = null;
    }
    public Dictionary<int, t_conf_sport> getCurSportDic() { return sportconfigDic; }
    public t_conf_sport getSportconf(int idx) {
        // Matches on GetIdx rather than the dictionary key, returning the first match or null.
        foreach (t_conf_sport t in sportconfigDic.Values)
        {
            if (t.GetIdx() == idx) {
                return t;
            }
        }
        return null;
    }
    public SportInfo getThisSportfill(int idx) {
        if(sportfillDic.ContainsKey(idx))
        {
            return sportfillDic[idx];
        }
        return null;
    }
    public List<t_conf_sport> getThisTypeSport(int type) {
        List<t_conf_sport> relist = new List<t_conf_sport>();
        foreach (int i in sportconfigDic.Keys)
        {
            if (sportconfigDic[i].GetSport_type() == type)
            {
                relist.Add(sportconfigDic[i]);
            }
        }
        return relist;
    }
    public void updatepupo()
    {
        sportGetDic.Clear();
        canGetNum = 0;
        foreach (SportInfo info in sportfillDic.Values)
        {
            // Example: two records with schedule 1 and award 0, both of type 2, give canGetNum 2
            // and sportGetDic {2: true}.
            if (info.GetScheduleStatus() == 1 && info.GetAwardStatus() == 0)
            {
                canGetNum++;
                // A claimable record with no matching configuration makes getSportconf return
                // null, and this call then throws.
                int type = getSportconf(info.GetSportIdx()).GetSport_type();
                if (!sportGetDic.ContainsKey(type))
                {
                    sportGetDic.Add(type, true);
                }
            }
        }
       
    }
  
}
