/*
 * Tracks the player's owned items in myItems, keyed by unique id, and answers queries about them
 * by looking up each item's definition in ItemManager by its iItemId. Stats for the equipped kart
 * come from KartOptions (CurItemList and the equipped uid fields) and pass through ItemManager
 * formulas. The upgrade prompts (compose, strengthen, enhance) compare chip counts in
 * ChipsManager.myDecomposeItems against thresholds from KartDefinitionManager and
 * KartSystemConfig. Mission rewards are read as comma-separated lists from
 * MissionAssetDefinitionManager. One shared instance is created lazily by Instance and cleared by
 * Destoryme.
 */
using System;
using System.Collections.Generic;
using System.IO;
using telvimex.game;
using Log;

public class GarageManager
{
    /// <summary>
    /// Owned items keyed by unique id; AddRushItem keys entries by RushItemInfo.iUniqueId. The
    /// field is public, so code that writes to it directly skips the haveNewCar flag set in
    /// MyItemsAdd.
    /// </summary>
    public Dictionary<long, RushItemInfo> myItems = new Dictionary<long, RushItemInfo>();
    private Dictionary<long, RushProductInfo> purchasedProductDict_;
    /// <summary>
    /// Backing field for Instance; it is null until the first access and again after Destoryme.
    /// </summary>
    private static GarageManager instance_;

    public GarageManager()
    {
    }

    public void AddMissionItemToGarage(string AssetName)
    {
    }

    /// <summary>
    /// Reads the "Reward1" field for the mission, splits it on commas and passes each piece on, so
    /// "3,7" yields "3" and "7". Empty pieces are kept. Any exception is caught and ignored, and
    /// entries before the failing one have already been passed on.
    /// </summary>
    public void AddMissionReward1ToGarage(int missionId)
    {
        try
        {
            char[] separator = new char[] { ',' };
            foreach (string str in MissionAssetDefinitionManager.Instance.GetXmlData("Reward1", missionId).Split(separator))
            {
                this.AddMissionItemToGarage(str);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Same as AddMissionReward1ToGarage, but reads the "Reward2" field.
    /// </summary>
    public void AddMissionReward2ToGarage(int missionId)
    {
        try
        {
            char[] separator = new char[] { ',' };
            foreach (string str in MissionAssetDefinitionManager.Instance.GetXmlData("Reward2", missionId).Split(separator))
            {
                this.AddMissionItemToGarage(str);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// A uid that is already present is ignored and the first entry is kept, so MyItemsAdd never
    /// sees a duplicate key from here. info must be non-null because its iUniqueId is read.
    /// </summary>
    public void AddRushItem(RushItemInfo info)
    {
        if (!this.myItems.ContainsKey(info.iUniqueId))
        {
            this.MyItemsAdd(info.iUniqueId, info);
        }
    }

    public void AddShopItemToGarage(int itemId, int lvl)
    {
    }

    public bool CanBuyItem(AssetType assetType, int assetId)
    {
        return true;
    }

    /// <summary>
    /// Returns true if any owned item's definition has idx equal to id, item_type equal to type and
    /// iLife equal to 0. An id of -1 returns false at once, and items with no definition are
    /// skipped.
    /// </summary>
    public bool CheckRushItemLimit(int id, ITEM_TYPE type)
    {
        if (id != -1)
        {
            foreach (KeyValuePair<long, RushItemInfo> pair in this.myItems)
            {
                Item itemById = ItemManager.Instance.GetItemById(pair.Value.iItemId);
                if (((itemById != null) && (itemById.idx == id)) && ((itemById.item_type == ((byte) type)) && (pair.Value.iLife == 0L)))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Looks up the control system entry at the item's current control level. Each of the three
    /// material slots counts only when its required count is nonzero, the owned chip count is at
    /// least that count, and the item's level has reached the limit level for control level + 1.
    /// The result is true only when all three slots count, so an entry with an empty slot (count 0)
    /// never passes. Example: item1_count 5, 6 chips owned, limit 10, iItemLvl 12 gives one slot.
    /// </summary>
    private static bool CheckSystemControlFit(RushItemInfo info, int systemId)
    {
        KartSystem kartSystem = KartSystemConfig.Instance.getKartSystem(systemId, KartSystemType.KST_CONTROL, info.iItemControlLevel);
        if (kartSystem == null)
        {
            return false;
        }
        // The chip count is reset to 0 before each slot, so a chip that is not in myDecomposeItems
        // counts as zero owned.
        int num = 0;
        if (ChipsManager.Instance.myDecomposeItems.ContainsKey(kartSystem.item1_idx))
        {
            num = ChipsManager.Instance.myDecomposeItems[kartSystem.item1_idx].iCount;
        }
        int num2 = 0;
        if ((kartSystem.item1_count != 0) && (num >= kartSystem.item1_count))
        {
            int kartSystemLimitlevel = 0;
            // The limit depends only on iItemControlLevel + 1, so all three slots check the same
            // level.
            kartSystemLimitlevel = KartSystemConfig.Instance.GetKartSystemLimitlevel(info.iItemControlLevel + 1);
            if (kartSystemLimitlevel <= info.iItemLvl)
            {
                num2++;
            }
        }
        num = 0;
        if (ChipsManager.Instance.myDecomposeItems.ContainsKey(kartSystem.item2_idx))
        {
            num = ChipsManager.Instance.myDecomposeItems[kartSystem.item2_idx].iCount;
        }
        if ((kartSystem.item2_count != 0) && (num >= kartSystem.item2_count))
        {
            int num4 = 0;
            num4 = KartSystemConfig.Instance.GetKartSystemLimitlevel(info.iItemControlLevel + 1);
            if (num4 <= info.iItemLvl)
            {
                num2++;
            }
        }
        num = 0;
        if (ChipsManager.Instance.myDecomposeItems.ContainsKey(kartSystem.item3_idx))
        {
            num = ChipsManager.Instance.myDecomposeItems[kartSystem.item3_idx].iCount;
        }
        if ((kartSystem.item3_count != 0) && (num >= kartSystem.item3_count))
        {
            int num6 = 0;
            num6 = KartSystemConfig.Instance.GetKartSystemLimitlevel(info.iItemControlLevel + 1);
            if (num6 <= info.iItemLvl)
            {
                num2++;
            }
        }
        return (num2 == 3);
    }

    /// <summary>
    /// Applies the same three-slot rule as CheckSystemControlFit, but to the engine entry
    /// (KST_ENGINE), keyed by iItemPowerLevel and its next level.
    /// </summary>
    private static bool CheckSystemPowerFit(RushItemInfo info, int systemId)
    {
        KartSystem kartSystem = KartSystemConfig.Instance.getKartSystem(systemId, KartSystemType.KST_ENGINE, info.iItemPowerLevel);
        if (kartSystem == null)
        {
            return false;
        }
        int num = 0;
        if (ChipsManager.Instance.myDecomposeItems.ContainsKey(kartSystem.item1_idx))
        {
            num = ChipsManager.Instance.myDecomposeItems[kartSystem.item1_idx].iCount;
        }
        int num2 = 0;
        if ((kartSystem.item1_count != 0) && (num >= kartSystem.item1_count))
        {
            int kartSystemLimitlevel = 0;
            kartSystemLimitlevel = KartSystemConfig.Instance.GetKartSystemLimitlevel(info.iItemPowerLevel + 1);
            if (kartSystemLimitlevel <= info.iItemLvl)
            {
                num2++;
            }
        }
        num = 0;
        if (ChipsManager.Instance.myDecomposeItems.ContainsKey(kartSystem.item2_idx))
        {
            num = ChipsManager.Instance.myDecomposeItems[kartSystem.item2_idx].iCount;
        }
        Item itemById = ItemManager.Instance.GetItemById(kartSystem.item2_idx);
        if ((kartSystem.item2_count != 0) && (num >= kartSystem.item2_count))
        {
            int num4 = 0;
            num4 = KartSystemConfig.Instance.GetKartSystemLimitlevel(info.iItemPowerLevel + 1);
            if (num4 <= info.iItemLvl)
            {
                num2++;
            }
        }
        num = 0;
        if (ChipsManager.Instance.myDecomposeItems.ContainsKey(kartSystem.item3_idx))
        {
            num = ChipsManager.Instance.myDecomposeItems[kartSystem.item3_idx].iCount;
        }
        Item item2 = ItemManager.Instance.GetItemById(kartSystem.item3_idx);
        if ((kartSystem.item3_count != 0) && (num >= kartSystem.item3_count))
        {
            int num6 = 0;
            num6 = KartSystemConfig.Instance.GetKartSystemLimitlevel(info.iItemPowerLevel + 1);
            if (num6 <= info.iItemLvl)
            {
                num2++;
            }
        }
        return (num2 == 3);
    }

    /// <summary>
    /// Drops the shared instance, so the next Instance access builds a new manager with an empty
    /// myItems.
    /// </summary>
    public static void Destoryme()
    {
        instance_ = null;
    }

    /// <summary>
    /// Resolves the equipped body uid through the shared Instance, not this. An unowned uid gives
    /// null, which GetTotalAttackByRushItem turns into 0.
    /// </summary>
    public float GetAttackOfKart()
    {
        return this.GetTotalAttackByRushItem(Instance.GetRushItemByUid(KartOptions.Instance.KartBody));
    }

    /// <summary>
    /// Adds up the level-scaled values of equipped items whose attri_type matches type. The
    /// definition is read without a null check, so every equipped item id must resolve.
    /// </summary>
    public float GetAttributeValueOfKart(FUN_TYPE type)
    {
        float num = 0f;
        foreach (RushItemInfo info in KartOptions.Instance.CurItemList)
        {
            Item item = ItemManager.Instance.GetItemById(info.iItemId);
            if (item.attri_type == ((byte) ((int) type)))
            {
                num += ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl);
            }
        }
        return num;
    }

    /// <summary>
    /// mini_bubble_num keeps two values in one int: the last two digits here and the hundreds in
    /// getBubbleNum. For example, 1234 gives "34".
    /// </summary>
    public static string getBubbleMiniNum()
    {
        return ((KartOptions.Instance.mini_bubble_num % 100)).ToString();
    }

    /// <summary>
    /// Same remainder as getBubbleMiniNum, scaled to a fraction; 1234 gives 0.34.
    /// </summary>
    public static float getBubbleMiniNumF()
    {
        return ((KartOptions.Instance.mini_bubble_num % 100) / 100f);
    }

    /// <summary>
    /// Integer division drops the last two digits; 1234 gives "12".
    /// </summary>
    public static string getBubbleNum()
    {
        return ((KartOptions.Instance.mini_bubble_num / 100)).ToString();
    }

    /// <summary>
    /// Converts the current kart's total speed, including the 80 fallback, through
    /// ItemManager.GetForceBySpeed.
    /// </summary>
    public float GetCurrentForce()
    {
        return ItemManager.Instance.GetForceBySpeed(this.GetSpeedOfCurKart());
    }

    /// <summary>
    /// Returns the first equipped item whose definition has item_type 1, so the order of
    /// CurItemList decides ties. Returns null if there is none.
    /// </summary>
    public RushItemInfo GetCurrentKart()
    {
        foreach (RushItemInfo info in KartOptions.Instance.CurItemList)
        {
            Item item = ItemManager.Instance.GetItemById(info.iItemId);
            if ((item != null) && (item.item_type == 1))
            {
                return info;
            }
        }
        return null;
    }

    public float GetDefenceOfKart()
    {
        return this.GetTotalDefenceByRushItem(Instance.GetRushItemByUid(KartOptions.Instance.KartBody));
    }

    /// <summary>
    /// Adds a base of 0.5 to the summed HANDLING values; equipped values of 0.2 and 0.1 give 0.8.
    /// </summary>
    public float GetHandling()
    {
        return (0.5f + this.GetAttributeValueOfKart(FUN_TYPE.HANDLING));
    }

    /// <summary>
    /// KARTPART counts owned items of item_type 1, and CHARACTER counts types 3 to 5 inclusive. Any
    /// other enum value returns 0, and items with no definition are never counted.
    /// </summary>
    public int GetItemCountOfType(ITEM_COMMON_TYPE type)
    {
        int num = 0;
        switch (type)
        {
            case ITEM_COMMON_TYPE.KARTPART:
            {
                foreach (KeyValuePair<long, RushItemInfo> pair in this.myItems)
                {
                    Item item2 = ItemManager.Instance.GetItemById(pair.Value.iItemId);
                    if ((item2 != null) && (item2.item_type == 1))
                    {
                        num++;
                    }
                }
                return num;
            }
            case ITEM_COMMON_TYPE.CHARACTER:
            {
                foreach (KeyValuePair<long, RushItemInfo> pair2 in this.myItems)
                {
                    Item item = ItemManager.Instance.GetItemById(pair2.Value.iItemId);
                    if (((item != null) && (item.item_type >= 3)) && (item.item_type <= 5))
                    {
                        num++;
                    }
                }
                return num;
            }
        }
        return num;
    }

    /// <summary>
    /// An unknown uid returns 0, which callers cannot tell apart from an item whose id is 0.
    /// </summary>
    public int GetItemIdByUid(long uid)
    {
        if (this.myItems.ContainsKey(uid))
        {
            Log.Logger.Info("{0}", new object[] { "uid_ _______是否含有__________zhixingle " });
            return this.myItems[uid].iItemId;
        }
        return 0;
    }

    /// <summary>
    /// Builds a new list of owned items of item_type 1, in dictionary enumeration order.
    /// </summary>
    public List<RushItemInfo> GetKartRushItemList()
    {
        List<RushItemInfo> list = new List<RushItemInfo>();
        foreach (KeyValuePair<long, RushItemInfo> pair in this.myItems)
        {
            Item item = ItemManager.Instance.GetItemById(pair.Value.iItemId);
            if ((item != null) && (item.item_type == 1))
            {
                list.Add(pair.Value);
            }
        }
        return list;
    }

    public float GetMaxSpeed()
    {
        return this.GetAttributeValueOfKart(FUN_TYPE.TOPSPEED);
    }

    /// <summary>
    /// Uses the same type filter (3, 4 or 5) as the CHARACTER count in GetItemCountOfType.
    /// </summary>
    public List<RushItemInfo> GetRoleRushItemList()
    {
        List<RushItemInfo> list = new List<RushItemInfo>();
        foreach (KeyValuePair<long, RushItemInfo> pair in this.myItems)
        {
            Item item = ItemManager.Instance.GetItemById(pair.Value.iItemId);
            if (item != null)
            {
                if (((item.item_type == 3) || (item.item_type == 4)) || (item.item_type == 5))
                {
                    list.Add(pair.Value);
                }
                continue;
            }
        }
        return list;
    }

    /// <summary>
    /// Returns null for an unknown uid; the GetTotal*ByRushItem methods accept that null and return
    /// 0.
    /// </summary>
    public RushItemInfo GetRushItemByUid(long uid)
    {
        if (this.myItems.ContainsKey(uid))
        {
            return this.myItems[uid];
        }
        return null;
    }

    /// <summary>
    /// The list is a new container, so adding to or removing from it leaves myItems unchanged, but
    /// the elements are the same RushItemInfo objects.
    /// </summary>
    public List<RushItemInfo> GetRushItemList()
    {
        List<RushItemInfo> list = new List<RushItemInfo>();
        foreach (KeyValuePair<long, RushItemInfo> pair in this.myItems)
        {
            list.Add(pair.Value);
        }
        return list;
    }

    public List<RushItemInfo> GetRushItemListByType(ITEM_TYPE type)
    {
        List<RushItemInfo> list = new List<RushItemInfo>();
        foreach (KeyValuePair<long, RushItemInfo> pair in this.myItems)
        {
            Item item = ItemManager.Instance.GetItemById(pair.Value.iItemId);
            if ((item != null) && (item.item_type == ((byte) type)))
            {
                list.Add(pair.Value);
            }
        }
        return list;
    }

    /// <summary>
    /// Uses the first equipped item of item_type 1 and returns 80 when there is none. Items whose
    /// definition is missing are skipped.
    /// </summary>
    public float GetSpeedOfCurKart()
    {
        foreach (RushItemInfo info in KartOptions.Instance.CurItemList)
        {
            Item item = ItemManager.Instance.GetItemById(info.iItemId);
            if ((item != null) && (item.item_type == 1))
            {
                return this.GetTotalSpeedById(info);
            }
        }
        return 80f;
    }

    /// <summary>
    /// Converts the summed N2O attribute of the equipped items into a time through
    /// ItemManager.GetSprintTimeByN2O.
    /// </summary>
    public float GetSprintTime()
    {
        return ItemManager.Instance.GetSprintTimeByN2O(this.GetAttributeValueOfKart(FUN_TYPE.N2O));
    }

    /// <summary>
    /// A null info or an unknown item id gives 0. Otherwise ItemManager combines the id, level and
    /// stored attack points.
    /// </summary>
    public float GetTotalAttackByRushItem(RushItemInfo info)
    {
        if ((info == null) || (ItemManager.Instance.GetItemById(info.iItemId) == null))
        {
            return 0f;
        }
        return ItemManager.Instance.TotalAttack(info.iItemId, info.iItemLvl, info.iAttackPoint);
    }

    /// <summary>
    /// Same as GetTotalAttackByRushItem, but uses iDefencePoint and TotalDefence.
    /// </summary>
    public float GetTotalDefenceByRushItem(RushItemInfo info)
    {
        if ((info == null) || (ItemManager.Instance.GetItemById(info.iItemId) == null))
        {
            return 0f;
        }
        return ItemManager.Instance.TotalDefence(info.iItemId, info.iItemLvl, info.iDefencePoint);
    }

    /// <summary>
    /// Unlike the attack and defence versions, info is read without a null check, so callers must
    /// pass an item.
    /// </summary>
    public float GetTotalSpeedById(RushItemInfo info)
    {
        if (ItemManager.Instance.GetItemById(info.iItemId) == null)
        {
            return 0f;
        }
        return ItemManager.Instance.TotalSpeed(info.iItemId, info.iItemLvl, info.iSpeedPoint);
    }

    public int HasGarageItemCnt(AssetType assetType, int assetId)
    {
        return 0;
    }

    public int HasGarageItemRemain(AssetType assetType, int assetId)
    {
        return 0;
    }

    /// <summary>
    /// Linear scan by definition id, not uid; it stops at the first match.
    /// </summary>
    public bool HasItem(int itemId)
    {
        foreach (KeyValuePair<long, RushItemInfo> pair in this.myItems)
        {
            if (pair.Value.iItemId == itemId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Several uids can share one iItemId, so this counts copies of the same definition.
    /// </summary>
    public int HasItemCount(int itemId)
    {
        int num = 0;
        foreach (KeyValuePair<long, RushItemInfo> pair in this.myItems)
        {
            if (pair.Value.iItemId == itemId)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// For each BODY definition with attri_point_group 1 that the player does not own yet, reports
    /// true as soon as NeedComposeById finds enough chips for the first star. Owned definitions are
    /// passed over.
    /// </summary>
    public bool haveNeedCompose()
    {
        List<Item> list = ItemManager.Instance.GetItemsByType(ITEM_TYPE.BODY);
        for (int i = 0; i < list.Count; i++)
        {
            bool flag = false;
            long key = 0L;
            foreach (long num2 in this.myItems.Keys)
            {
                if (this.myItems[num2].iItemId == list[i].idx)
                {
                    flag = true;
                    key = num2;
                    break;
                }
            }
            if (!flag)
            {
                if ((list[i].attri_point_group == 1) && this.NeedComposeById(list[i].idx))
                {
                    return true;
                }
                continue;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps the item's type to a KartOptions slot: 0 to engine, 1 to body, 2 to tire, and 3 to 5 to
    /// character. Returns true only if this uid is the one equipped in that slot; an unknown uid, a
    /// missing definition or any other type returns false.
    /// </summary>
    public bool IsCarryItem(long uniqueId)
    {
        if (this.myItems.ContainsKey(uniqueId))
        {
            Item item = ItemManager.Instance.GetItemById(this.myItems[uniqueId].iItemId);
            if (item == null)
            {
                return false;
            }
            switch (item.item_type)
            {
                case 0:
                    return (uniqueId == KartOptions.Instance.KartEngine);

                case 1:
                    return (uniqueId == KartOptions.Instance.KartBody);

                case 2:
                    return (uniqueId == KartOptions.Instance.KartTire);

                case 3:
                case 4:
                case 5:
                    return (uniqueId == KartOptions.Instance.Character);
            }
        }
        return false;
    }

    /// <summary>
    /// Sets ItemManager.haveNewCar before the add. Dictionary.Add throws on an existing key, so the
    /// flag stays set even then, and callers should check first, as AddRushItem does.
    /// </summary>
    public void MyItemsAdd(long k, RushItemInfo vl)
    {
        ItemManager.haveNewCar = true;
        this.myItems.Add(k, vl);
    }

    /// <summary>
    /// Walks the BODY definitions with attri_point_group 1. If one is owned, it asks
    /// NeedStrengthById about the first matching uid only (the break stops the search); if not
    /// owned, it asks NeedComposeById. It returns true on the first positive answer.
    /// </summary>
    public bool NeedCompose()
    {
        List<Item> list = ItemManager.Instance.GetItemsByType(ITEM_TYPE.BODY);
        for (int i = 0; i < list.Count; i++)
        {
            bool flag = false;
            long key = 0L;
            foreach (long num2 in this.myItems.Keys)
            {
                if (this.myItems[num2].iItemId == list[i].idx)
                {
                    flag = true;
                    key = num2;
                    break;
                }
            }
            if (flag)
            {
                if ((list[i].attri_point_group == 1) && this.NeedStrengthById(key))
                {
                    return true;
                }
                continue;
            }
            if ((list[i].attri_point_group == 1) && this.NeedComposeById(list[i].idx))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when the chip count for the kart's StarItemIdx reaches a nonzero Star1Count. With
    /// Star1Count 30, owning 30 chips gives true and owning 29 gives false. The definition is read
    /// without a null check, so id must have one.
    /// </summary>
    public bool NeedComposeById(int id)
    {
        KartDefinition kartDefinition = KartDefinitionManager.Instance.getKartDefinition(id);
        if (ChipsManager.Instance.myDecomposeItems.ContainsKey(kartDefinition.StarItemIdx))
        {
            int iCount = ChipsManager.Instance.myDecomposeItems[kartDefinition.StarItemIdx].iCount;
            int star1Count = kartDefinition.Star1Count;
            if ((star1Count != 0) && (iCount >= star1Count))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks only owned BODY definitions with attri_point_group 1, using the first uid found for
    /// each, and returns true when any of them passes NeedEnhanceById.
    /// </summary>
    public bool NeedEnhance()
    {
        List<Item> list = ItemManager.Instance.GetItemsByType(ITEM_TYPE.BODY);
        for (int i = 0; i < list.Count; i++)
        {
            bool flag = false;
            long key = 0L;
            foreach (long num2 in this.myItems.Keys)
            {
                if (this.myItems[num2].iItemId == list[i].idx)
                {
                    key = num2;
                    flag = true;
                    break;
                }
            }
            if (flag && ((list[i].attri_point_group == 1) && this.NeedEnhanceById(key)))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when either the engine path or the control path of the kart's SystemGroup has all three
    /// materials and meets the level limit.
    /// </summary>
    public bool NeedEnhanceById(long uid)
    {
        if (!this.myItems.ContainsKey(uid))
        {
            return false;
        }
        RushItemInfo info = this.myItems[uid];
        int systemId = KartDefinitionManager.Instance.getKartDefinition(info.iItemId).SystemGroup;
        return (CheckSystemPowerFit(info, systemId) || CheckSystemControlFit(info, systemId));
    }

    /// <summary>
    /// Picks the chip threshold for the next star: star level 0 uses Star1Count, 1 uses Star2Count
    /// and 2 uses Star3Count. At level 3 or above the threshold stays 0, so the result is false.
    /// Example: star level 1, Star2Count 50 and 60 chips give true.
    /// </summary>
    public bool NeedStrengthById(long uid)
    {
        int iCount = 0;
        int num2 = 0;
        if (!this.myItems.ContainsKey(uid))
        {
            return false;
        }
        RushItemInfo info = this.myItems[uid];
        KartDefinition kartDefinition = KartDefinitionManager.Instance.getKartDefinition(this.myItems[uid].iItemId);
        if (ChipsManager.Instance.myDecomposeItems.ContainsKey(kartDefinition.StarItemIdx))
        {
            iCount = ChipsManager.Instance.myDecomposeItems[kartDefinition.StarItemIdx].iCount;
        }
        if ((info.iItemStarLevel + 1) == 1)
        {
            num2 = kartDefinition.Star1Count;
        }
        else if ((info.iItemStarLevel + 1) == 2)
        {
            num2 = kartDefinition.Star2Count;
        }
        else if ((info.iItemStarLevel + 1) == 3)
        {
            num2 = kartDefinition.Star3Count;
        }
        return ((num2 != 0) && (iCount >= num2));
    }

    public void RefreshMyItemList()
    {
        // Passes mission ids 0 up to TotalClearedMission - 1; a count of zero or below adds
        // nothing.
        for (int i = 0; i < KartOptions.Instance.TotalClearedMission; i++)
        {
            this.AddMissionReward1ToGarage(i);
        }
    }

    /// <summary>
    /// An unknown uid is a no-op. Removing an item changes neither the haveNewCar flag nor the
    /// equipped ids in KartOptions.
    /// </summary>
    public void RemoveRushItem(long uid)
    {
        if (this.myItems.ContainsKey(uid))
        {
            this.myItems.Remove(uid);
        }
    }

    public int UseGarageItem(AssetType assetType, int assetId)
    {
        return 0;
    }

    /// <summary>
    /// Creates the manager on first access and returns the same object until Destoryme clears it.
    /// </summary>
    public static GarageManager Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new GarageManager();
            }
            return instance_;
        }
    }

    /// <summary>
    /// Reading this property creates the "ranking" folder under recordPath if it is missing, then
    /// returns the path of plist.db inside it.
    /// </summary>
    private string RushPurchasedListLocalPath
    {
        get
        {
            string path = Path.Combine(TelvimexUtil.recordPath, "ranking");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return Path.Combine(path, "plist.db");
        }
    }
}
