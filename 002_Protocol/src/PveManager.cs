/*
 * Singleton that turns PVE configuration rows into bot and level tables and prepares races from
 * them. InitConfs must run first: it builds bots from the AI rows, then builds levels from point
 * rows whose comma-separated AI lists are resolved against bots. InitTrackParam then fills
 * KartManager's race Parameter, with the player in slot 0 and rivals after it, and makes the
 * chosen level current. LoadResources, run after that, requests the track and kart asset bundles.
 * During a race, bosses register through BossComeIn into a list that Reset empties, and the
 * level-type queries read the current level.
 */
using Protocol;
using System;
using System.Collections.Generic;
using Utils;
public class PveManager
{
    //必须控制这个开关，是否使用prefab内的数据
    private readonly bool USE_PREFAB_DATA = false;

    /// <summary>
    /// Bot data keyed by each AI row's own key, built once by InitAIConfs.
    /// </summary>
    public Dictionary<int, DataBot> bots;

    /// <summary>
    /// Levels keyed by the point row's AI string; InitTrackParam and getPveDataLevel look levels up
    /// by that same string.
    /// </summary>
    private Dictionary<string, DataLevel> levels;
    /// <summary>
    /// Created by the first Reset and emptied by each later one; null until Reset has run.
    /// </summary>
    private IList<PveBotBossCtrl> boss_list;

    /// <summary>
    /// The level set by the last Reset; null before any level is set up and after getPveDataLevel.
    /// </summary>
    private DataLevel current;

    /// <summary>
    /// Private constructor: the single instance is the static field below, reached through
    /// Instance.
    /// </summary>
    private PveManager() { }

    private static readonly PveManager instance = new PveManager();

    /// <summary>
    /// Partner AI rows; InitTrackParam converts them and places them ahead of the level's own bots.
    /// </summary>
    private IList<t_conf_pve_ai> partners;
    /// <summary>
    /// Returns false when no boss has registered; otherwise returns true only when every registered
    /// boss reports zero or less health.
    /// </summary>
    public bool AllBossDied()
    {
        if (!HasBoss()) return false;
        //boss 的血量大于 0 则还有boss 未死亡
        foreach (PveBotBossCtrl boss in boss_list)
        {
            if (boss.HealthPercentage() > 0)
            {
                return false;
            }
        }
        return true;
    }

    //由boss自动调用
    public void BossComeIn(PveBotBossCtrl boss)
    {
        // Null bosses are ignored. boss_list must already exist, which means Reset has run.
        if (boss != null)
        {
            boss_list.Add(boss);
        }
    }

    /// <summary>
    /// Copies one AI row into a DataBot; item lists are parsed by MakeGameItems and MakeRageItems,
    /// and flag fields map a nonzero value to true.
    /// </summary>
    private DataBot convertDataBot(t_conf_pve_ai conf)
    {
        DataBot dataBot = new DataBot
        {
            BoostChange = conf.GetBoost_change(),
            //身体
            bodyItemId = conf.GetBody_item_id(),
            //角色
            characterItemId = conf.GetCharacter_item_id(),
            //显示名
            DisplayName = conf.GetDisplay_name(),
            //原始最大速度
            naviSpeedMax = conf.GetSpeed_max(),
            //加速度
            naviSpeedUp = conf.GetSpeed_up(),
            //转弯力
            naviSteerAbility = conf.GetSteer_ability(),
            //视野比例
            ViewScale = conf.GetView_scale(),
            Defence = conf.GetDefence()
        };
        //技能
        if (string.IsNullOrEmpty(conf.GetSkill_id()))
        {
            // With no skill id, the bot falls back to the kart skill of its body, passing the
            // argument 3.
            dataBot.SetKartSkill(dataBot.bodyItemId, 3);
        }
        else
        {
            dataBot.SetSkill(conf.GetSkill_id());
        }
        dataBot.naviTrackCenter = conf.GetTrack_center() != 0;
        dataBot.itemGet = (ItemGetMethod)conf.GetItem_get();
        dataBot.itemGetInterv = conf.GetItem_get_interv();
        dataBot.itemsBeyond = MakeGameItems(conf.GetItem_beyond(), "item_beyond", conf);
        dataBot.itemsBehind = MakeGameItems(conf.GetItem_behind(), "item_behind", conf);
        dataBot.rageBeyond = MakeRageItems(conf.GetRage_beyond(), "rage_beyond", conf);
        dataBot.rageBehind = MakeRageItems(conf.GetRage_behind(), "rage_behind", conf);
        dataBot.HeadStart = conf.GetHead_start();
        dataBot.AutoSpeedOffset = conf.GetAuto_speed_offeset();
        dataBot.Health = conf.GetHealth();
        dataBot.rageTriggerPercent = conf.GetRage_trigger_percent() / 100;
        dataBot.BossAttackRange = conf.GetBoss_attack_range();
        dataBot.BossWarningRange = conf.GetBoss_waring_range();
        dataBot.BossWaitingRange = conf.GetBoss_waiting_range();
        dataBot.DropGoldOnHitted = conf.GetDrop_gold_on_hitted() != 0;
        dataBot.DropGoldTotal = conf.GetDrop_gold_total();
        dataBot.DropGoldBrickProb = conf.GetDrop_gold_brick_prob();
        dataBot.kartLevel = conf.GetKart_level();
        dataBot.powerLevel = conf.GetSystem1_level();
        dataBot.controlLevel = conf.GetSystem2_level();
        dataBot.smartLevel = conf.GetItem_smart_level();
        dataBot.emitItemProb = conf.GetItem_probability();

        return dataBot;
    }

    /// <summary>
    /// Reads the current level, so a level must already be set up; every level built by
    /// InitLevelConfs holds an empty array here.
    /// </summary>
    public int[] DropItemPlanes()
    {
        return current.DropItemPlanes;
    }
    /// <summary>
    /// Returns the kart index of the first boss in registration order, because the loop exits on
    /// its first pass; returns -1 when the list is empty.
    /// </summary>
    public int GetLastBossIndex()
    {
        foreach (PveBotBossCtrl boss in boss_list)
        {
            return boss.GetKartIndex();
        }
        return -1;
    }

    public LevelType GetLevelType()
    {
        return current != null ? current.LevelType : LevelType.Invalid;
    }

    //在函数 InitTrackParam 内设值，在 TutorUI 内读取使用
    public string levelKey;

    public int firstLevelFakeBodyId = 0;

    public DataLevel getPveDataLevel(string dataPath)
    {
        DataLevel dataLevel = null;
        // Reset runs with null before the lookup, so this call also clears current and the
        // registered bosses. The level found is returned but not made current, and an unknown key
        // returns null.
        Reset(dataLevel);
        if(levels.ContainsKey(dataPath))
        {
            dataLevel = levels[dataPath];
        }
        return dataLevel;
    }

    public bool HasBoss()
    {
        return boss_list != null && boss_list.Count > 0;
    }

    private void InitAIConfs(Dictionary<int, t_conf_pve_ai> confs)
    {
        // Builds the table only once; later calls keep the first result. A repeated key is logged,
        // and the first row with that key wins.
        if (bots == null && !USE_PREFAB_DATA)
        {
            bots = new Dictionary<int, DataBot>(confs.Count);
            foreach (KeyValuePair<int, t_conf_pve_ai> kvp in confs)
            {
                t_conf_pve_ai conf = kvp.Value;
                if (bots.ContainsKey(conf.GetKey()))
                {
                    Logger.Error("Repeated Key: {0}", conf.ToString());
                    continue;
                }
                DataBot bot = convertDataBot(conf);
                bots.Add(conf.GetKey(), bot);
            }
        }
    }

    internal void InitAIPartnerConfs(List<t_conf_pve_ai> list)
    {
        // Stores the list itself; null is allowed and counts as zero partners.
        this.partners = list;
        int partnerCount = (null != partners) ? partners.Count : 0;
        Logger.Debug("--------------------------------------------------------- partnerCount {0}", partnerCount);
    }

    /// <summary>
    /// AI confs load first because level confs look bot ids up in bots; an exception is logged and
    /// not rethrown, which can leave the tables partly filled.
    /// </summary>
    public void InitConfs(Dictionary<int, t_conf_pve_ai> dict, List<t_conf_pve_point> list)
    {
        try
        {
            InitAIConfs(dict);
            InitLevelConfs(list);
        }
        catch (Exception ex)
        {
            Logger.Error("InitConfs failed\n{0}", ex);
        }
    }

    private void InitLevelConfs(List<t_conf_pve_point> confs)
    {
        if (levels == null && !USE_PREFAB_DATA)
        {
            // Built only once; a repeated AI key is logged and the first row with it is kept.
            levels = new Dictionary<string, DataLevel>(confs.Count);
            foreach (t_conf_pve_point conf in confs)
            {
                string key = conf.GetAi();
                if (levels.ContainsKey(key))
                {
                    Logger.Error("Repeated Key: {0}", conf.ToString());
                    continue;
                }
                DataLevel dataLevel = new DataLevel();
                if (string.IsNullOrEmpty(conf.GetAi_idx()))
                {
                    dataLevel.bots = new DataBot[0];
                }
                else
                {
                    // Example: "3,7" yields the bots with keys 3 and 7, in that order; unresolved
                    // ids make the array shorter than the list.
                    string[] ids = conf.GetAi_idx().Split(',');
                    List<DataBot> found = new List<DataBot>(ids.Length);
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // An id that fails to parse stays -1; any id not in bots is logged and
                        // skipped.
                        int id = -1;
                        try
                        {
                            id = int.Parse(ids[i]);
                        }
                        catch (Exception)
                        {
                        }
                        if (bots.ContainsKey(id))
                        {
                            found.Add(bots[id]);
                        }
                        else
                        {
                            Logger.Error("Unknown bot id: {0} --- {1}", ids[i], conf.ToString());
                        }
                    }
                    dataLevel.bots = found.ToArray();
                }
                // Every level gets an empty drop-plane array.
                dataLevel.DropItemPlanes = new int[0];
                dataLevel.trackDefinitionId = conf.GetTrack_idx();
                dataLevel.LimitTime = conf.GetLimit_time();
                // The point row's match type is cast straight to LevelType.
                dataLevel.LevelType = (LevelType)conf.GetMatch_type();
                levels.Add(key, dataLevel);
            }
        }
    }


    public bool InitTrackParam(string dataPath)
    {
        // Cleared first so that a failed lookup leaves no tutorial key behind for TutorUI.
        levelKey = null;
        KartManager.PLAYER_KART_IDX = 0;
        DataLevel dataLevel = null;
        if (!USE_PREFAB_DATA && levels.ContainsKey(dataPath))
        {
            dataLevel = levels[dataPath];
        }
        if (dataLevel == null)
        {
            // On a miss, every loaded key and level is logged so dataPath can be compared against
            // the table.
            Logger.Error("No DataLevel with key: {0}", dataPath);
            
            foreach (KeyValuePair<string, DataLevel> kvp in levels)
            {
                Logger.Debug("{0} : {1}", kvp.Key, kvp.Value);
            }
            return false;
        }
        levelKey = dataPath;

        for (int j = 0; j < dataLevel.bots.Length; j++)
        {
            DataBot bot = dataLevel.bots[j];
            Logger.Warn("InitTrackParam --- DataLevel --- {0} : {1} : {2}", dataPath, dataLevel.trackDefinitionId, bot.bodyItemId);
        }

        // From here on this level is current for the type queries, the limit time and the drop
        // planes.
        Reset(dataLevel);
        int partnerCount = (null != partners) ? partners.Count : 0;
        int rivalCount = partnerCount + dataLevel.bots.Length;
        KartManager.Instance.parameter_.track_ = (byte)dataLevel.trackDefinitionId;
        List<KartParameter> karts = new List<KartParameter>(rivalCount);
        List<DataBot> bots = new List<DataBot>(rivalCount);
        for (int i = 0; i < partnerCount; i++)
        {
            bots.Add(convertDataBot(partners[i]));
        }
        bots.AddRange(dataLevel.bots);
        // Partners come first, then the level's bots, and this loop removes the entry at index 1
        // once per partner: with partner P and level bots A and B, [P, A, B] becomes [P, B]. With
        // no partners, nothing is removed.
        for (int i = 0; i < partnerCount; i++)
        {
            bots.RemoveAt(1);
        }
        foreach (DataBot bot in bots)
        {
            var kartDef = KartDefinitionManager.Instance.getKartDefinition(bot.bodyItemId);
            // A body with no kart definition gets shadow 0. Each bot kart is named with the
            // player_bot_ prefix and carries its DataBot.
            int shadow = kartDef == null ? 0 : kartDef.Shadow;
            KartParameter karty = new KartParameter(bot.bodyItemId, bot.tireItemId, bot.engineItemId,
                                                    (byte)shadow, bot.characterItemId,
                                                    "player_bot_" + bot.DisplayName, PlayerType.PVE,
                                                    string.Empty, 0, 0, 0, 0) { bot = bot };
            karts.Add(karty);
        }
        // Four start positions, 0 to 3, are set, and every kart slot is cleared before the player
        // and the rivals are placed.
        KartManager.MAX_KART = 4;
        Parameter raceParam = KartManager.Instance.parameter_;
        List<int> idx = new List<int>();
        for (int i = 0; i < KartManager.MAX_KART; i++)
        {
            idx.Add(i);
        }
        raceParam.PveLevelType = dataLevel.LevelType;
        raceParam.gameMode_ = GameMode.ITEM_MODE;
        raceParam.startPositions_ = idx;
        for (int i = 0; i < raceParam.kart_.Length; i++)
        {
            raceParam.kart_[i] = null;
        }
        // Equals signs in the player's name become two dots; the first-level takeover below uses
        // the same name.
        string name = KartOptions.Instance.DefaultUserName.Replace("=", "..");
        raceParam.kart_[KartManager.PLAYER_KART_IDX] = new KartParameter(KartOptions.Instance.KartBodyItemId, KartOptions.Instance.KartTireItemId, KartOptions.Instance.KartEngineItemId,
                                                 (byte)KartDefinitionManager.Instance.getKartDefinition(KartOptions.Instance.KartBodyItemId).Shadow,
                                                 KartOptions.Instance.CharacterItemId, name, PlayerType.PLAYER, string.Empty,
                                                 (byte)KartOptions.Instance.ItemHand, (byte)KartOptions.Instance.ItemHead, (byte)KartOptions.Instance.ItemFace,
                                                 (byte)KartOptions.Instance.ItemKart);
        // On the first level, the player takes over the last rival's kart: it gets the player's
        // name, character and type, moves to slot 0 and leaves the rival list, and its body id is
        // kept in firstLevelFakeBodyId.
        if ("pve_level_001".Equals(levelKey) && karts.Count > 0)
        {
            int idz = karts.Count - 1;
            KartParameter fake = karts[idz];
            fake.name_ = name;
            fake.character_ = KartOptions.Instance.CharacterItemId;
            fake.type_ = PlayerType.PLAYER;
            raceParam.kart_[KartManager.PLAYER_KART_IDX] = fake;
            // 故意欺骗玩家，过第一关引导之后替换主角的引浏器改装件
            karts.RemoveAt(idz);
            firstLevelFakeBodyId = fake.body_;
        }
        // The player plus at most four rivals: 2 rivals give 3, and 6 rivals give 5. The loop
        // below places rivals in slots 1 onward, in list order.
        raceParam.single_player_number = 1 + Math.Min(karts.Count, KartManager.MAX_KART);
        for (int i = 0; i < karts.Count; i++)
        {
            raceParam.kart_[i + 1] = karts[i];
        }
        return true;
    }

    /// <summary>
    /// Friend variant: the player goes in slot 0 and the converted friend in slot 1, and the friend
    /// bot is kept in friendBot. Unlike the level variant, it leaves levelKey, current, the boss
    /// list and single_player_number as they were.
    /// </summary>
    public bool InitTrackParam(int track, t_conf_pve_ai friend, LevelType levelType)
    {
        KartManager.PLAYER_KART_IDX = 0;
        KartManager.Instance.parameter_.track_ = track;
        friendBot = convertDataBot(friend);
        var kartDef = KartDefinitionManager.Instance.getKartDefinition(friendBot.bodyItemId);
        int shadow = kartDef == null ? 0 : kartDef.Shadow;
        KartParameter friendKart = new KartParameter(friendBot.bodyItemId, friendBot.tireItemId, friendBot.engineItemId,
                                                     (byte)shadow, friendBot.characterItemId,
                                                     "player_bot_" + friendBot.DisplayName, PlayerType.PVE,
                                                     string.Empty, 0, 0, 0, 0) { bot = friendBot };
        KartManager.MAX_KART = 4;
        Parameter raceParam = KartManager.Instance.parameter_;
        List<int> idx = new List<int>();
        for (int i = 0; i < KartManager.MAX_KART; i++)
        {
            idx.Add(i);
        }
        raceParam.PveLevelType = levelType;
        raceParam.gameMode_ = GameMode.ITEM_MODE;
        raceParam.startPositions_ = idx;
        for (int i = 0; i < raceParam.kart_.Length; i++)
        {
            raceParam.kart_[i] = null;
        }
        string name = KartOptions.Instance.DefaultUserName.Replace("=", "..");
        raceParam.kart_[KartManager.PLAYER_KART_IDX] = new KartParameter(
                                                KartOptions.Instance.KartBodyItemId, KartOptions.Instance.KartTireItemId, KartOptions.Instance.KartEngineItemId,
                                                (byte)KartDefinitionManager.Instance.getKartDefinition(KartOptions.Instance.KartBodyItemId).Shadow,
                                                KartOptions.Instance.CharacterItemId, name, PlayerType.PLAYER, string.Empty,
                                                (byte)KartOptions.Instance.ItemHand, (byte)KartOptions.Instance.ItemHead, (byte)KartOptions.Instance.ItemFace,
                                                (byte)KartOptions.Instance.ItemKart);
        raceParam.kart_[1] = friendKart;

        return true;
    }

    /// <summary>
    /// All four level-type queries return false when no level is current.
    /// </summary>
    public bool IsKnockOutLevel()
    {
        return current != null && current.LevelType == LevelType.KnockOut;
    }

    public bool IsOneVsOneLevel()
    {
        return current != null && current.LevelType == LevelType.OneVsOne;
    }

    public bool IsRankingLevel()
    {
        return current != null && current.LevelType == LevelType.Ranking;
    }

    public bool IsTeamLevel()
    {
        return current != null && current.LevelType == LevelType.Team;
    }

    /// <summary>
    /// Must run after InitTrackParam. It walks the kart slots below single_player_number, skips
    /// empty ones, and collects each kart's body model, its character assets and the character's
    /// expression asset.
    /// </summary>
    public void LoadResources()
    {
        Parameter raceParam = KartManager.Instance.parameter_;
        KartOptions.Instance.ReloadEquipment();
        LoadTrack(raceParam);
        List<string> resourceList = new List<string>();
        for (int i = 0; i < raceParam.single_player_number; i++)
        {
            KartParameter karty = raceParam.kart_[i];
            if (karty != null)
            {
                Item item = ItemManager.Instance.GetItemById(karty.body_);
                resourceList.Add(item.model);
                ItemManager.Instance.GetCharacterAssetList(karty.character_, ref resourceList);
                Item character = ItemManager.Instance.GetItemById(karty.character_);
                resourceList.Add(character.asset + "_expression");
            }
        }
        
        foreach (string res in resourceList)
        {
            // Each collected name is requested as an asset bundle with the same true flag the
            // track request uses.
            ResourceLoader.Instance.RequestAssetBundle(res, true);
        }
        // Debug builds also log the whole list, one name per line.
        if (Debug.isDebugBuild)
        {
            string sb = string.Empty;
            foreach (string res in resourceList)
            {
                sb += res + "\n";
            }
            Debug.LogWarning(sb);
        }
    }

    private void LoadTrack(Parameter raceParam)
    {
        TrackDefinition trackDefinition = TrackDefinitionManager.Instance.getTrackDefinition(raceParam.track_);
        // With no track definition, nothing is set and nothing is requested.
        if (trackDefinition != null)
        {
            string asset_path = trackDefinition.Asset;
            int find = asset_path.IndexOf("_", StringComparison.Ordinal);
            if (find >= 0) asset_path = asset_path.Substring(0, find);
            // Unity's integer Range excludes its maximum, so random is 0 to 999. It is added to
            // the lap count: 3 laps and a random value of 417 give newmaxLap_ 420.
            raceParam.random = UnityEngine.Random.Range(0, 1000);
            raceParam.maxLap_ = trackDefinition.Maxlap;
            raceParam.newmaxLap_ = raceParam.maxLap_ + raceParam.random;
            // Knockout levels ignore the track's lap count and use one less than PLAYER_MAX_KART,
            // with the same random offset.
            if (raceParam.PveLevelType == LevelType.KnockOut)
            {
                raceParam.maxLap_ = KartManager.PLAYER_MAX_KART - 1;
                raceParam.newmaxLap_ = raceParam.maxLap_ + raceParam.random;
            }
            ResourceLoader.Instance.RequestAssetBundle(trackDefinition.Asset, true);
        }
    }


    /// <summary>
    /// Parses a comma-separated list of item numbers: "1,x,4" gives items 1, NONE and 4, and the
    /// bad entry is logged with the field and the bot's name. Empty input gives an empty array.
    /// </summary>
    private GameItem[] MakeGameItems(string p, string field, t_conf_pve_ai conf)
    {
        if (string.IsNullOrEmpty(p))
        {
            return new GameItem[0];
        }
        string[] items = p.Split(',');
        int length = (items.Length);
        GameItem[] gameItems = new GameItem[length];
        for (int i = 0; i < length; i++)
        {
            try
            {
                gameItems[i] = (GameItem)int.Parse(items[i]);
            }
            catch (Exception ex)
            {
                gameItems[i] = GameItem.NONE;
                Logger.Error("Bad enum: {0} --- {1} {2}\n{3}", p, field, conf.GetDisplay_name(), ex);
            }
        }
        return gameItems;
    }

    DataBot.RageItem[] MakeRageItems(string p, string field, t_conf_pve_ai conf)
    {
        if (string.IsNullOrEmpty(p))
        {
            return new DataBot.RageItem[0];
        }
        string[] items = p.Split(',');
        int length = (items.Length);
        DataBot.RageItem[] rageItems = new DataBot.RageItem[length];
        for (int i = 0; i < length; i++)
        {
            // Each entry must be item:count, as in "5:2,7:1". An entry without exactly one colon
            // is logged and its slot keeps the default value, while a non-numeric part throws out
            // to the caller.
            string[] item = items[i].Split(':');
            if (item.Length != 2)
            {
                Logger.Error("Bad format: {0} --- {1} {2}", p, field, conf.GetDisplay_name());
                continue;
            }
            rageItems[i] = new DataBot.RageItem
            {
                item = (GameItem)int.Parse(item[0]),
                count = int.Parse(item[1])
            };
        }
        return rageItems;
    }

    /// <summary>
    /// Sets the current level and empties the boss list, creating it with room for four on first
    /// use.
    /// </summary>
    void Reset(DataLevel data)
    {
        current = data;
        if (boss_list == null)
        {
            boss_list = new List<PveBotBossCtrl>(4);
        }
        else
        {
            boss_list.Clear();
        }
    }

    /// <summary>
    /// Maps the non-friend tutorial level keys to their in-game tutorial screens; any other key, or
    /// a friend race, gives NONE.
    /// </summary>
    public UISTATE TutorUI()
    {
        if (!KartManager.Instance.parameter_.IsFriendPve)
        {
            if ("pve_level_001".Equals(levelKey))
            {
                return UISTATE.NEWER_INGAME;
            }
            if ("pve_level_002".Equals(levelKey))
            {
                return UISTATE.NEWER_INGAME2;
            }
            if ("pve_level_003".Equals(levelKey))
            {
                return UISTATE.NEWER_INGAME3;
            }
            if ("pve_level_004".Equals(levelKey))
            {
                return UISTATE.NEWER_INGAME4;
            }
            if ("pve_level_005".Equals(levelKey))
            {
                return UISTATE.NEWER_INGAME5;
            }
            if ("pve_level_006".Equals(levelKey))
            {
                return UISTATE.NEWER_INGAME6;
            }
            if ("pve_hard_006".Equals(levelKey))
            {
                return UISTATE.NEWER_INGAME6H;
            }
        }
        return UISTATE.NONE;
    }

    public static PveManager Instance { get { return instance; } }

    public int PartnerId { get; set; }

    public int LevelLimitTime
    {
        // Zero when no level is current.
        get { return current == null ? 0 : current.LimitTime; }
    }

    /// <summary>
    /// Set by the friend variant of InitTrackParam.
    /// </summary>
    public DataBot friendBot;
}
