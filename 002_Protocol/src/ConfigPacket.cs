/*
 * Decodes the server's configuration reply into the client's singleton managers. The stream is a
 * fixed run of sections, each opening with an Int16 record count, and each record's fields are
 * read in exact wire order. Most records are handed straight to a manager (UserBuyManager,
 * ItemManager, SkillManager, pve_map_config and others); the speed table is first gathered into a
 * dictionary. Sections depend on each other: the checkpoint section looks up tracks and PvE maps
 * registered by earlier sections, so the order of sections cannot change. WriteTo sends only the
 * store type byte as the request body.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class ConfigPacket : RushPacket
{
    /// <summary>
    /// ReadFrom only appends to this list, so reading into the same instance twice leaves both sets
    /// of entries in it.
    /// </summary>
    public List<rdb_conf_oil_money> confOilMoneyList = new List<rdb_conf_oil_money>();
    private List<rdb_conf_user_level> m_UserLevelList = new List<rdb_conf_user_level>();
    public ConfigPacket()
    {

    }

    /// <summary>
    /// Every read here must match the server's layout byte for byte, because one missing or extra
    /// read shifts every later field and section. A section count of zero or a negative count makes
    /// its loop run zero times.
    /// </summary>
    public override void ReadFrom(BinaryReader reader)
    {
        // Both locals are reused by every section; nameLength always holds the Int16 byte count of
        // the next UTF-8 string.
        short itemCount;
        short nameLength;
        //SECTION 1. Buy
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; i++)
        {
            // C# object initializers assign in the order written, so these ReadXxx calls consume
            // the stream in this exact order.
            rdb_conf_oil_money confOilMoney = new rdb_conf_oil_money
            {
                idx = reader.ReadInt32(),
                item_type = reader.ReadByte(),
                item_num = reader.ReadInt32(),
                item_add_num = reader.ReadInt32(),
                money_type = reader.ReadByte(),
                money_num = reader.ReadInt32(),
            };
            // Strings are length-prefixed: an Int16 byte count, then that many UTF-8 bytes. For
            // example, 5 followed by the bytes "kart1" gives "kart1", and a count of 0 gives an
            // empty string.
            nameLength = reader.ReadInt16();
            confOilMoney.asset_name = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            confOilMoney.view_order = reader.ReadInt32();
            confOilMoney.on_sale = reader.ReadBoolean();
            confOilMoney.daily_count_limit = reader.ReadInt32();
            confOilMoney.event_type = reader.ReadInt32();
            // Each entry goes both into the packet's own list and into UserBuyManager.
            confOilMoneyList.Add(confOilMoney);

            //添加购买的item
            UserBuyManager.Instance.AddBuyItem(confOilMoney);
        }

        //SECTION 2. UserLevel
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; i++)
        {
            // The level record is an Int16 level, then two Int32 experience values, then the glove
            // image name string.
            LevelItem item = new LevelItem
            {
                levelNum = reader.ReadInt16(),
                needDidExp = reader.ReadInt32(),
                needAllExp = reader.ReadInt32(),
            };
            nameLength = reader.ReadInt16();
            item.gloveImgName = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            // Level records are kept only by UserLevelManager; this packet keeps no copy.
            UserLevelManager.Instance.AddLevelItem(item);
        }

        //SECTION 3. Item
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; i++)
        {
            // The item record is long: id and type, four strings, attribute and level fields, a
            // level model string, a skill id list, rank and stat floats, and upgrade and
            // attribute-point integers.
            Item item = new Item
            {
                idx              = reader.ReadInt32(),
                item_type        = reader.ReadByte(),
            };
            nameLength      = reader.ReadInt16();
            item.item_name  = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            nameLength      = reader.ReadInt16();
            item.item_desc  = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            nameLength      = reader.ReadInt16();
            item.asset      = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            nameLength      = reader.ReadInt16();
            item.model      = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            item.attri_type = reader.ReadByte();
            item.attri_value= reader.ReadSingle();
            item.max_level  = reader.ReadByte();
            item.strengthen_value = reader.ReadSingle();
            nameLength      = reader.ReadInt16();
            item.level_model = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            
            nameLength      = reader.ReadInt16();
            // Skill ids arrive as one comma-separated string rather than as a counted list.
            string skills     = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            if (!String.IsNullOrEmpty(skills))
            {
                // For example, "101,,x,102" splits into four parts. The empty part and "x" fail
                // TryParse and are skipped, so only 101 and 102 are added. An empty string skips
                // the split entirely.
                string[] idSelect = skills.Split(new char[] { ',' });
                for (int j = 0; j < idSelect.Length; j++)
                {
                    int tmpID;
                    if (int.TryParse(idSelect[j], out tmpID))
                    {
                        item.m_skillList.Add(tmpID);
                    }
                }
            }

            // From here on the item fields are fixed width: a byte, six floats, a byte, two
            // Int32s, a byte, four Int32s and a closing byte.
            item.m_Rank = reader.ReadByte();
            item.m_Speed = reader.ReadSingle();
            item.m_SpeedBaseAdd = reader.ReadSingle();
            item.m_Attack = reader.ReadSingle();
            item.m_AttackBaseAdd = reader.ReadSingle();
            item.m_Defence = reader.ReadSingle();
            item.m_DefenceBaseAdd = reader.ReadSingle();

            item.max_skill_level = reader.ReadByte();
            item.upgrade_lucci = reader.ReadInt32();
            item.upgrade_gem = reader.ReadInt32();
            item.upgrade_success_probability = reader.ReadByte();
            item.attri_point_group = reader.ReadInt32();
            item.speed_increment_point = reader.ReadInt32();
            item.attack_increment_point = reader.ReadInt32();
            item.defense_increment_point = reader.ReadInt32();
            item.attri_desc = reader.ReadByte();

            // The item becomes visible to the rest of the client only once it is complete.
            ItemManager.Instance.AddItem(item);
        }
        

        //SECTION 4. cmall_conf_shop
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; i++)
        {
            // Each BinaryReader.ReadBoolean consumes one byte, with any nonzero value read as
            // true, so the seven flags take seven bytes.
            ShopItem shopItem = new ShopItem
            {
                productId       = reader.ReadInt32(),
                platFormId      = reader.ReadByte(),
                itemId          = reader.ReadInt32(),
                priceType       = reader.ReadByte(),
                price           = reader.ReadInt32(),
                viewOrer        = reader.ReadInt32(),
                onSale          = reader.ReadBoolean(),
                isDiscount      = reader.ReadBoolean(),
                isNew           = reader.ReadBoolean(),
                isHot           = reader.ReadBoolean(),
                isActive        = reader.ReadBoolean(),
                isShow          = reader.ReadBoolean(),
                isLimited       = reader.ReadBoolean()
            };
            ShopItemManager.Instance.AddShopItem(shopItem);
        }

        //SECTION 5. 速度梯度
        itemCount = reader.ReadInt16();
        // The speed table is keyed by speed. When a speed repeats, the first force is kept, so
        // (1.5, 100) followed by (1.5, 200) stores 1.5 → 100.
        Dictionary<float, int> speedInfo = new Dictionary<float, int>();
        for (int i = 0; i < itemCount; i++)
        {
            float speed = reader.ReadSingle();
            int force = reader.ReadInt32();
            if (!speedInfo.ContainsKey(speed))
            {
                speedInfo.Add(speed, force);
            }
        }

        // The whole table is handed over once, after the loop. A count of zero still passes an
        // empty dictionary.
        ItemManager.Instance.SetSpeedForce(speedInfo);

        //SECTION 6. KartDefinition
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; i++)
        {
            // Every field is a float except Id and Shadow, which are Int32.
            KartDefinition kart = new KartDefinition
            {
                Id              = reader.ReadInt32(),
                Mass            = reader.ReadSingle(),
                Airfriction     = reader.ReadSingle(),
                Dragfactor      = reader.ReadSingle(),
                Forwardaccelforce = reader.ReadSingle(),
                Backwardaccelforce = reader.ReadSingle(),
                Gripbrakeforce  = reader.ReadSingle(),
                Slipbrakeforce  = reader.ReadSingle(),
                Maxsteerangle   = reader.ReadSingle(),
                Steerconstraint = reader.ReadSingle(),
                Frontgripfactor = reader.ReadSingle(),
                Reargripfactor  = reader.ReadSingle(),
                Drifttriggerfactor = reader.ReadSingle(),
                Drifttriggertime = reader.ReadSingle(),
                Driftslipfactor = reader.ReadSingle(),
                Driftescapeforce= reader.ReadSingle(),
                Cornerdrawfactor= reader.ReadSingle(),
                Driftmaxgauge   = reader.ReadSingle(),
                Shadow          = reader.ReadInt32(),
                BoostChangeForce= reader.ReadSingle(),
            };
            KartDefinitionManager.Instance.addKartDefinition(kart);
        }

        //SECTION 7. TrackDefinition
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; i++)
        {
            TrackDefinition track = new TrackDefinition
            {
                Id              = reader.ReadInt32(),
            };
            nameLength = reader.ReadInt16();
            track.Asset     = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            track.Maxlap    = reader.ReadInt32();
            nameLength      = reader.ReadInt16();
            // Medaltime arrives as a length-prefixed string, not as a number.
            track.Medaltime = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            nameLength      = reader.ReadInt16();
            track.MapName   = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            // The byte is cast straight to TRACK_THEME with no range check, so a byte with no
            // named member becomes an unnamed enum value.
            track.mapTheme  = (TRACK_THEME)reader.ReadByte();
            nameLength      = reader.ReadInt16();
            track.cubeConfigName = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));

            // The checkpoint section further down resolves track ids through this manager, so this
            // section must be read before it.
            TrackDefinitionManager.Instance.addTrackDefinition(track);
        }

        //SECTION 8. Skill
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; i++)
        {
            Skill skill = new Skill
            {
                index = reader.ReadInt32()
            };
            nameLength = reader.ReadInt16();
            skill.name = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            nameLength = reader.ReadInt16();
            skill.desc = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            skill.skillType = reader.ReadByte();
            nameLength = reader.ReadInt16();
            // itemIds stays as the raw string here; it is not split into ids the way the item
            // section splits its skill list.
            skill.itemIds = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            skill.count = reader.ReadInt32();
            skill.precent = reader.ReadByte();
            skill.duration = reader.ReadSingle();
            skill.situation = reader.ReadByte();
            skill.addtype = reader.ReadByte();
            skill.addfunc = reader.ReadByte();
            skill.addvalue = reader.ReadInt32();      //运营修改说是要Int型的值
            skill.skill_group = reader.ReadInt32();
            skill.skill_level = reader.ReadInt32();
            skill.upgrade_lucci = reader.ReadInt32();
            skill.upgrade_gem = reader.ReadInt32();
            skill.success_probability = reader.ReadInt32();
            skill.next_level_id = reader.ReadInt32();
            nameLength = reader.ReadInt16();
            skill.icon_name = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            nameLength = reader.ReadInt16();
            skill.desc2 = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            skill.trigger_type = reader.ReadByte();
            skill.trigger_probability = reader.ReadByte();
            skill.trigger_track = reader.ReadInt32();
            nameLength = reader.ReadInt16();
            skill.trigger_item_idxs = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
            // SetTriggerItem runs as soon as trigger_item_idxs is assigned. It runs before
            // trigger_add_type, trigger_add_value, is_immune and new_item_idx are read, so those
            // fields still hold their defaults at that point.
            skill.SetTriggerItem(); //误速技能的
            skill.trigger_add_type = reader.ReadByte();
            skill.trigger_add_value = reader.ReadSingle();
            skill.is_immune = reader.ReadBoolean();
            skill.new_item_idx = reader.ReadInt32();

            SkillManager.Instance.AddSkill(skill);
        }

        // This data comes from the bundled "skill" resource, not from the network stream. The 'as'
        // cast yields null if the resource is missing or is not a TextAsset, and reading .text
        // then throws.
        TextAsset skillFile = Resources.Load("skill") as TextAsset;
        XMLElement root = new XMLElement();
        StringReader reader_ = new StringReader(skillFile.text);
        root.parseFromReader(reader_);

        // The first child row is the header row and is skipped.
        bool first = true;
        //是否是第一行，第一行是表头，不需要去解析了
        foreach (XMLElement rowElemnet in root.enumerateChildren())
        {
            if (first == true)
            {
                first = false;
                continue;
            }
            Skill skill = new Skill();

            foreach (XMLElement columnElement in rowElemnet.enumerateChildren())
            {
                // Columns are matched by element name, so column order in the file does not matter
                // and unknown columns are ignored.
                string columnHead = columnElement.getName();
                switch (columnHead)
                {
                    case "skill_type":
                        // byte.Parse and int.Parse throw on text that is not a number or that is
                        // out of range; for example, "300" overflows a byte.
                        skill.skillType = byte.Parse(columnElement.getContent());
                        break;
                    case "itemids":
                        skill.itemIds = columnElement.getContent();
                        break;
                    case "count":
                        skill.count = int.Parse(columnElement.getContent());
                        break;
                    case "precent":
                        skill.precent = byte.Parse(columnElement.getContent());
                        break;
                    case "duration":
                        // InvariantCulture keeps "1.5" parsing the same on devices whose locale
                        // uses a comma as the decimal separator.
                        skill.duration = float.Parse(columnElement.getContent(), System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "situation":
                        skill.situation = byte.Parse(columnElement.getContent());
                        break;
                    case "addtype":
                        skill.addtype = byte.Parse(columnElement.getContent());
                        break;
                    case "addvalue":
                        skill.addvalue = int.Parse(columnElement.getContent());
                        break;
                    case "addfunc":
                        skill.addfunc = byte.Parse(columnElement.getContent());
                        break;
                    case "skill_name":
                        skill.name = columnElement.getContent();
                        break;
                    case "skill_desc":
                        skill.desc = columnElement.getContent();
                        break;
                    case "skill_idx":
                        skill.index = int.Parse(columnElement.getContent());
                        break;
                }
            }
        }

        //SECTION 9. 道具概率
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; ++i)
        {
            // Each row is a one-byte key followed by exactly 33 bytes; a repeated key replaces the
            // earlier row.
            var key = reader.ReadByte();
            // A new array is made for every row, so no two keys share one buffer.
            byte[] prob = new byte[33];
            for (int j = 0; j < 33; j++)
            {
                prob[j] = reader.ReadByte();
            }

            GameItemManager.Instance.ITEM_PROBABILITY1[key] = prob;
        }

        //SECTION 10. AttriPointParam
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; ++i)
        {
            AttriPointParam info = new AttriPointParam()
            {
                rank        = reader.ReadInt32(),
                level       = reader.ReadInt32(),
                attriPoint  = reader.ReadInt32(),
            };
            AttriPointParamManager.Instance.AddInfo(info);
        }

        //SECTION 11. GameParamManager
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; ++i)
        {
            // The byte is cast to CONFIG_PARAM unchecked and paired with a single Int32 value.
            byte tmpType = reader.ReadByte();
            int  iValue  = reader.ReadInt32();
            GameParamManager.Instance.AddParam((CONFIG_PARAM)tmpType, iValue);
        }

		//SECTION 12. BingoTemplate
		itemCount = reader.ReadInt16();
		for (int i = 0; i < itemCount; ++i)
		{
			BingoTemplate info = new BingoTemplate()
			{
				id	= reader.ReadInt32()
			};

			// Each template is 4 + 16 + 9 + 10 × 9 = 119 bytes: an Int32 id, 16 number bytes, then
			// an overall reward and ten rewards.
			for (int j = 0; j < 16; ++j)
			{
				info.numbers[j] = reader.ReadByte();
			}

			info.ovreall_reward.type = reader.ReadByte();
			info.ovreall_reward.number= reader.ReadInt32();
			info.ovreall_reward.id	= reader.ReadInt32();

            // Each reward is a type byte, an Int32 count and an Int32 id, 9 bytes in all.
            for (int j = 0; j < 10; ++j)
			{
				info.rewards[j].type = reader.ReadByte();
				info.rewards[j].number = reader.ReadInt32();
				info.rewards[j].id = reader.ReadInt32();
			}

			BingoConfig.Instance.addTemplate(info);
		}
		
        //SECTION 13. CompoundConfInfo
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; ++i)
        {
            CompoundConfInfo info = new CompoundConfInfo
            {
                produceId   = reader.ReadInt32(),
                itemId      = reader.ReadInt32(),
                maxNum      = reader.ReadInt32(),
            };

            CompoundConfig.Instance.AddInfo(info);
        }
        //配置关卡所需要的值
        //map
        itemCount = reader.ReadInt16();
        // PvE maps must be registered here before the checkpoint section, because each checkpoint
        // is attached through get_map(map_id).
        for (int i = 0; i < itemCount; ++i)
        {
            pve_map_data map = new pve_map_data();
            map.map_id = reader.ReadInt32();
            int lengthTest = reader.ReadInt16();
            map.map_bg = Encoding.UTF8.GetString(reader.ReadBytes(lengthTest));
            pve_map_config.Instance.add_map(map); 
        }

        //check_point
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; ++i)
        {
            check_point check = new check_point();
            check.id = reader.ReadInt32();
            // map_id, diff and track are only used to place the checkpoint and to copy track data;
            // they are not stored on it.
            int map_id = reader.ReadInt32();
            PVE_DIFFICULTY diff = (PVE_DIFFICULTY)reader.ReadByte();
            check.index = reader.ReadByte();
            int track = reader.ReadInt32();
            // The track's Asset and MapName are copied from the definition read in the track
            // section.
            check.track_small_pic = TrackDefinitionManager.Instance.getTrackDefinition(track).Asset;
            check.track_name = TrackDefinitionManager.Instance.getTrackDefinition(track).MapName;
            int ai_length = reader.ReadInt16();
            // The AI name gets a "pve/" prefix; for example, "boss1" becomes "pve/boss1".
            check.ai = "pve/" + Encoding.UTF8.GetString(reader.ReadBytes(ai_length));
            // The main condition and both extra conditions share one layout: a type byte, a symbol
            // string, an Int32 value, a description string and a progress string.
            condition maincon = new condition();
            maincon.type = reader.ReadByte();
            int lengthInt16 = reader.ReadInt16();
            maincon.symbol = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));
            maincon.value = reader.ReadInt32();
            lengthInt16 = reader.ReadInt16();
            maincon.description = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));
            lengthInt16 = reader.ReadInt16();
            maincon.progres_info = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));
            condition new_con1 = new condition();
            new_con1.type = reader.ReadByte();
            lengthInt16 = reader.ReadInt16();
            new_con1.symbol = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));
            new_con1.value = reader.ReadInt32();
            lengthInt16 = reader.ReadInt16();
            new_con1.description = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));
            lengthInt16 = reader.ReadInt16();
            new_con1.progres_info = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));


            condition new_con2 = new condition();
            new_con2.type = reader.ReadByte();
            lengthInt16 = reader.ReadInt16();
            new_con2.symbol = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));
            new_con2.value = reader.ReadInt32();
            lengthInt16 = reader.ReadInt16();
            new_con2.description = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));
            lengthInt16 = reader.ReadInt16();
            new_con2.progres_info = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));

            check.main_conditions = maincon;
            check.conditions_1 = new_con1;
            check.conditions_2 = new_con2;
            check.last_times = reader.ReadByte();
            lengthInt16 = reader.ReadInt16();
            check.description = Encoding.UTF8.GetString(reader.ReadBytes(lengthInt16));
            lengthInt16 = reader.ReadInt16();
            lengthInt16 = reader.ReadInt16();
            check.max_played_times = reader.ReadInt32();
            // The checkpoint is filed under its map, grouped by difficulty.
            pve_map_config.Instance.get_map(map_id).add_check_point(diff, check);
        }
        // Sorting runs once, after every checkpoint has been added, not on each insertion.
        pve_map_config.Instance.sort_map_check_points();


        // Seven-day login rewards are the last section in the stream.
        itemCount = reader.ReadInt16();
        for (int i = 0; i < itemCount; ++i)
        {
            SevenDayLoginReward item = new SevenDayLoginReward()
            {
                id          = reader.ReadInt32(),
                day         = reader.ReadInt32(),
                item_type   = reader.ReadByte(),
                item_num    = reader.ReadInt32(),
                item_id     = reader.ReadInt32(),
                oil         = reader.ReadInt32(),
                gem         = reader.ReadInt32(),
                gold        = reader.ReadInt32()
            };

            SevenDayLoginConfig.Instance.addSevenDayLoginReward(item);
        }

        // Logging happens only if every section parsed; any exception above skips it.
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("[ConfigPacket]");
    }

    /// <summary>
    /// The request body is just the store type as one byte, so values above 255 are truncated.
    /// Unlike the RushPacket requests in DecomposePacket and DeleteFriendPacket, it does not call
    /// base.WriteTo.
    /// </summary>
    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)iOSUtil.STORE_TYPE);

        WriteLogToFile.Instance.SendMessage(this);
    }

    public class rdb_conf_item
    {
        public int idx;
        public byte item_type;
        public string item_name;
        public string item_desc;
        public string asset;
        public string model;
        public byte attri_type;
        public float attri_value;
        public byte max_level;
        public float strengthen_value;
        public byte skill_type;
        public byte skill_effective_level;
        public float skill_value;
        public string level_model;
    }

    public class rdb_conf_shop
    {
        public int product_idx;
        public byte platform_id;
        public int item_idx;
        public byte money_type;
        public int money_num;
        public int view_order;
        public bool is_sale;
        public bool is_discount;
        public bool is_new;
        public bool is_hot;
        public bool is_active;
        public bool is_show;
    }

    public class rdb_conf_user_level
    {
        public short level;
        public int experience;
        public string asset;
        public int total_exp;
    }

    /// <summary>
    /// ReadFrom never sets item_name, tag_asset or double_first_time, so parsed entries keep
    /// String.Empty, String.Empty and 0.
    /// </summary>
    public class rdb_conf_oil_money
    {
        public int idx;
        public byte item_type;
        public int item_num;
        public int item_add_num;
        public byte money_type;
        public int money_num;
        public string item_name = String.Empty;
        public byte double_first_time;
        public string asset_name;
        public string tag_asset = String.Empty;
        public int view_order;
        public bool on_sale;
        public int daily_count_limit;
        public int event_type;
    }

    /// <summary>
    /// The members are numbered by position, so Engine is 0 and Treasure is 7.
    /// </summary>
    public enum eItemType : byte
    {
        Engine,//发动机
        Kart,//车体
        Tyre,//轮胎 
        Male,//雄主
        Female,//雌主
        Other,//其他道具(摇杆)
        OneTime,//一次性道具（车体轮胎）
        Treasure,//其他道具（银币、金币、转盘券，转盘碎片）
    }

    /// <summary>
    /// The values are explicit and declared out of numeric order; RushPoint is 4.
    /// </summary>
    public enum eItemAttriType : byte
    {
        RushPoint = 4,
        Speed = 1,//速度
        Oil = 2,//油
        Control = 3,//操作
        Will = 5,//意志
        Victory = 6,//必胜
        Lucci = 7,//路奇
    }

    public enum eItemSkillType : byte
    {
        None,
        Lucci,
        RushPoint,
        Banana,
    }

    /// <summary>
    /// Numbering starts at 1, so 0 has no named member.
    /// </summary>
    public enum eMoneyType : byte
    {
        RMB = 1,
        Silver = 2,
        Lucci = 3,
    }

    public enum eMailType : byte
    {
        System = 2,
        User = 1,
    }

    public enum eMailItemType : byte
    {
        None,
        Lucci,
        Oil,
        Silver,
        Item,
        FriendRequest,
    }

    public enum eOilMoneyItemType : byte
    {
        None,
        Silver,
        Lucci,
        Oil,
        RankGem,
        /// <summary>
        /// Zhuan is an alias with the same value as Silver (1), so turning the value 1 into a name
        /// may give either.
        /// </summary>
        Zhuan = Silver,
    }
}
