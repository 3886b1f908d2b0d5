/*
 * Keeps login reward state in one lazily created shared instance: seven-day rewards keyed by day,
 * today's reward, a VIP reward list, and day card counters. Callers fill it through the add
 * methods and read it back through the getters. Destoryme discards the instance, so the next
 * Instance access starts empty.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class SevenDayLoginConfig
{
    private static SevenDayLoginConfig instance;
    private SevenDayLoginConfig()
    { }
    public Dictionary<int, SevenDayLoginReward> config = new Dictionary<int, SevenDayLoginReward>();

    public LottoAwardInfo todayaward;	//每日签到奖励

    public List<LottoAwardInfo> vipawards = new List<LottoAwardInfo>();	//vip每日签到奖励

    public int daycardSilverNum = -1;	//天卡领取的元宝数量
    public bool[] showPopupNum = new bool[3];	//是否已在登陆时候显示弹出

    /// <summary>
    /// A second reward for the same day replaces the first, so the last one added wins.
    /// </summary>
    public void addSevenDayLoginReward(SevenDayLoginReward reward)
    {
        if (config.ContainsKey(reward.day))
        {
            config[reward.day] = reward;
        }
        else
        {
            config.Add(reward.day, reward);
        }
    }

    /// <summary>
    /// Returns null for a day with no stored reward.
    /// </summary>
    public SevenDayLoginReward getSevenDayLoginReward(int day)
    {
        if (config.ContainsKey(day))
        {
            return config[day];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Appends without checking for duplicates, so clear the list before refilling it.
    /// </summary>
    public void addVipLoginReward(LottoAwardInfo info)
    {
        vipawards.Add(info);
    }

    public void clearVipLoginReward()
    {
        vipawards.Clear();
    }

    /// <summary>
    /// Returns the stored list itself, so a caller's changes alter it.
    /// </summary>
    public List<LottoAwardInfo> getVipLoginReward()
    {
        return vipawards;
    }

    public LottoAwardInfo getTodayLoginReward()
    {
        return todayaward;
    }

    public int cardhavedays = 0;	//天卡已领取天数
    public bool cardhaveAllLife = false;	//永久卡领取奖励


    public static SevenDayLoginConfig Instance
    {
        get
        {
            if (instance == null)
                instance = new SevenDayLoginConfig();
            return instance;
        }
    }

    public static void Destoryme()
    {
        instance = null;
    }

}
