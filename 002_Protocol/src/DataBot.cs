using System.Collections.Generic;

/// <summary>
/// One PVE bot as the config (t_conf_pve_ai) describes it: its kart and driver, how it drives
/// (navi*), when it gets which items, and for a boss its health, rage, ranges and gold. The
/// driving values the config does not carry keep the defaults of PveBotAutoNavi.
/// </summary>
public class DataBot
{
    /// <summary>
    /// An item and how many of it a boss in rage gets.
    /// </summary>
    public class RageItem
    {
        public GameItem item;
        public int count;
    }

    public int bodyItemId;
    public int characterItemId;
    public int tireItemId;
    public int engineItemId;
    public string DisplayName;
    public int kartLevel;
    public int powerLevel;
    public int controlLevel;
    public int smartLevel;
    public int emitItemProb;
    public float Defence;
    public float BoostChange;
    public int ViewScale = 1;

    public int naviSpeedMax = 48;
    public float naviSpeedUp = 1.6f;
    public int naviSteerAbility;
    public float naviAtCorner = 0.12f;
    public float naviHitWall = 0.75f;
    public float naviTrackOffset;
    public bool naviTrackCenter;

    public ItemGetMethod itemGet;
    public int itemGetInterv;
    public GameItem[] itemsBeyond = new GameItem[0];
    public GameItem[] itemsBehind = new GameItem[0];
    public RageItem[] rageBeyond = new RageItem[0];
    public RageItem[] rageBehind = new RageItem[0];

    public int HeadStart;
    public int AutoSpeedOffset;
    public int Health;
    public int rageTriggerPercent;
    public int BossAttackRange;
    public int BossWarningRange;
    public int BossWaitingRange;
    public bool DropGoldOnHitted;
    public int DropGoldTotal;
    public float DropGoldBrickProb;
    public int DropGoldLapMin = 1;
    public int DeadGold = 50;

    /// <summary>
    /// The config skill indexes the bot races with.
    /// </summary>
    public List<int> skills_ = new List<int>();

    /// <summary>
    /// Skills by index, comma separated; entries that are not numbers are skipped.
    /// </summary>
    public void SetSkill(string skillIds)
    {
        skills_.Clear();
        foreach (string id in skillIds.Split(','))
        {
            int index;
            if (int.TryParse(id, out index))
            {
                skills_.Add(index);
            }
        }
    }

    /// <summary>
    /// The first count skills of the bot's kart body.
    /// </summary>
    public void SetKartSkill(int bodyItemId, int count)
    {
        skills_.Clear();
        Item body = ItemManager.Instance.GetItemById(bodyItemId);
        if (body != null)
        {
            for (int i = 0; i < body.m_skillList.Count && i < count; i++)
            {
                skills_.Add(body.m_skillList[i]);
            }
        }
    }
}
