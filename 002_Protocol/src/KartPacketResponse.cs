/*
 * Turns server replies and notices into client state. Each public handler casts the packet, checks
 * it, copies its data into singletons such as KartOptions, GarageManager and userData, and raises
 * the EventSystem events screens wait on, returning whether it succeeded. Shared helpers do the
 * repeated work: Fail hides the spinner and shows the error, StoreBag rebuilds the bag, the To*
 * methods turn config rows into client objects, and FillRoom rebuilds a room's players. Several
 * handlers send the next request themselves. A room entry runs check-in or quick start, then relay
 * login, then join or room-in, steered by the static roomIn flag.
 */
using System;
using System.Collections.Generic;
using Core;
using Protocol;
using UnityEngine;

/// <summary>
/// The replies' side of KartPacketRequest: one method per reply. Each takes the request the
/// reply came in (its GetRep() holds the reply), stores what the reply carries into the player's
/// state (KartOptions, GarageManager, ChipsManager) and the config singletons, and raises the
/// Core.EventSystem event its screen waits for. A null packet means the request failed (no
/// reply); a reply code other than 0 is an error. Either ends the wait and returns false.
/// The login goes login, config, player info, then LoginFinish.
/// </summary>
public sealed class KartPacketResponse
{
	/// <summary>
	/// Every reply code is compared against this value. Anything else, positive or negative, counts
	/// as an error.
	/// </summary>
	private const int OK = 0;
	/// <summary>
	/// Never a server code here, only a marker that tells Fail to skip the error box.
	/// </summary>
	private const int NO_REPLY = -1;

	// The local config tables are read once (LocalXmlLoad), at the first login.
	private static bool configLoading_ = false;

	/// <summary>
	/// Ends the wait for a reply that failed; an error code is shown to the player.
	/// </summary>
	private static bool Fail(int code)
	{
		// The spinner is hidden on every call, so each failing path ends the wait. Fail(3) shows
		// SERVER_ERROR formatted with 3, while Fail(NO_REPLY) only hides the spinner. It always
		// returns false, so callers can write return Fail(...).
		Logic_Manager.Instance.showNetLoading(false);
		if (code != NO_REPLY)
		{
			EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("SERVER_ERROR"), code), POPUP_MSG_TYPE.Tip, 1f);
		}
		return false;
	}

	/// <summary>
	/// A reply that changes money, diamonds or oil: the top bar shows the new values.
	/// </summary>
	private static void Money(int lucci, int silver)
	{
		// Lucci and Silver are replaced with the reply's totals, not added to, and the top bar
		// redraws only after both are set.
		KartOptions.Instance.Lucci = lucci;
		KartOptions.Instance.Silver = silver;
		EventSystem.RaiseRefreshTop();
	}

	private static RushItemInfo ToRushItem(UserItem item)
	{
		// Builds a new garage record each time, so callers replace the record stored at that key
		// instead of editing it. iItemNum is always 1. The int flags become bools by comparing
		// with 1, so a 2 reads as false.
		RushItemInfo info = new RushItemInfo();
		info.iUniqueId = item.GetKey();
		info.iItemId = item.GetItemIdx();
		info.iItemLvl = item.GetItemLevel();
		info.iItemExp = item.GetItemExp();
		info.iItemStarLevel = item.GetItemStarLevel();
		info.iItemPowerLevel = item.GetItemPowerLevel();
		info.iItemControlLevel = item.GetItemControlLevel();
		info.iItemNum = 1;
		info.iAttackPoint = item.GetAttackPoint();
		info.iDefencePoint = item.GetDefensePoint();
		info.iSpeedPoint = item.GetSpeedPoint();
		info.iSkill1 = item.GetSkill1();
		info.iSkill2 = item.GetSkill2();
		info.iSkill3 = item.GetSkill3();
		info.bNew = item.GetIsNew() == 1;
		info.maxSpeed = item.GetMaxSpeed();
		info.acceleration = item.GetAcceleration();
		info.boostChangeForce = item.GetBoostChangeForce();
		info.defense = item.GetDefense();
		info.flexibility = item.GetFlexibility();
		info.isActive = item.GetIsActive() == 1;
		info.iLife = item.GetLife();
		info.iRemainTime = item.GetLefttime();
		return info;
	}

	/// <summary>
	/// The player's whole bag from a reply: the garage items, and the counted items (parts count
	/// as one number, cards, tickets and race items go to ChipsManager).
	/// </summary>
	private static void StoreBag(Dictionary<long, UserItem> items, Dictionary<int, UserItemCount> counts)
	{
		// A null dictionary leaves that half of the bag as it was. A non-null one replaces that
		// half wholly, so an item missing from the reply disappears even if it was stored before.
		if (items != null)
		{
			GarageManager.Instance.myItems.Clear();
			foreach (UserItem item in items.Values)
			{
				GarageManager.Instance.myItems[item.GetKey()] = ToRushItem(item);
			}
			// Called only when the garage items were replaced, never when only counts came.
			KartOptions.Instance.ReloadEquipment();
		}
		if (counts != null)
		{
			ChipsManager.Instance.myDecomposeItems.Clear();
			foreach (UserItemCount count in counts.Values)
			{
				Item item = ItemManager.Instance.GetItemById(count.GetKey());
				// Counts for item ids the config reply did not define are skipped. The config
				// tables must therefore be loaded before any bag reply is stored.
				if (item == null)
				{
					continue;
				}
				// System parts are also the bag's parts tab and the control/engine upgrade's items.
				if (item.item_type == (byte)ITEM_TYPE.SystemChips)
				{
					// If several system-part entries come, the last one's count wins.
					KartOptions.Instance.PartsCommon = count.GetItemCount();
				}
				ChipsManager.Instance.AddItemById(count.GetKey(), count.GetItemCount());
			}
		}
		// Both refresh events fire even when both dictionaries were null.
		EventSystem.RaiseOnBagItemRefreshed();
		EventSystem.RaiseRefreshGarageDetail();
	}

	#region 登录
	/// <summary>
	/// The account login: the character id and session key, then the config tables.
	/// </summary>
	public static bool RushLoginInLoginResponse(RushPacket packet)
	{
		LoginReq req = packet as LoginReq;
		// A missing request or reply closes the RLogin loading and reports a failed login before
		// Fail, the same way a non-zero code does below.
		if (req == null || req.GetRep() == null)
		{
			RushUIManager.Instance.StopLoading("RLogin");
			EventSystem.EventLoginFinish(ResourceLoadScene.RLSCENE_CHECK_STATUS.RLSCENE_FAILED);
			return Fail(NO_REPLY);
		}
		LoginRep rep = req.GetRep();
		// Tested before the generic code check, which would otherwise catch it. This path does not
		// call Fail, so showNetLoading(false) is not called and no error box shows.
		if (rep.GetCode() == (int)RushPacket.Result.Error_NO_ACTIVE_NUMBER)
		{
			// A closed test and this account has no activation code yet: the gate asks for one.
			RushUIManager.Instance.StopLoading("RLogin");
			EventSystem.RaiseWindowVisible(UISTATE.ACTIVE_NUMBER, true);
			return false;
		}
		if (rep.GetCode() != OK)
		{
			RushUIManager.Instance.StopLoading("RLogin");
			EventSystem.EventLoginFinish(ResourceLoadScene.RLSCENE_CHECK_STATUS.RLSCENE_FAILED);
			return Fail(rep.GetCode());
		}
		// Stored before the follow-up config requests below are sent.
		KartOptions.Instance.CharID = rep.GetUserIdx();
		KartOptions.Instance.sessionKey = rep.GetSessionKey();
		// configLoading_ is static and never reset. LocalXmlLoad.instance.Init therefore runs at
		// most once per process, even after a second login.
		if (!configLoading_)
		{
			configLoading_ = true;
			LocalXmlLoad.instance.Init();
		}
		// The separate tables come first: their replies fill the lists the config reply reads.
		KartPacketRequest.RushConfigOilMoneyRequest();
		KartPacketRequest.RushConfigTConfConstRequest();
		KartPacketRequest.RushConfigLoginRewardRequest();
		KartPacketRequest.RushConfigTConfSportRequest();
		KartPacketRequest.RushConfigTConfMallRequest();
		KartPacketRequest.RushConfigTConfMallPackageRequest();
		KartPacketRequest.RushConfigTConfTreasureRequest();
		KartPacketRequest.RushConfigRequest();
		// True only means the requests went out. The login ends in RushLoginInGameResponse.
		return true;
	}

	/// <summary>
	/// The config tables into their managers, then the player's info is asked for.
	/// </summary>
	public static bool RushConfigResponse(RushPacket packet)
	{
		ConfigReq req = packet as ConfigReq;
		// One test covers all three failures. The ternary below passes NO_REPLY when there was no
		// reply and the server's code otherwise.
		if (req == null || req.GetRep() == null || req.GetRep().GetCode() != OK)
		{
			RushUIManager.Instance.StopLoading("RLogin");
			EventSystem.EventLoginFinish(ResourceLoadScene.RLSCENE_CHECK_STATUS.RLSCENE_FAILED);
			return Fail(req == null || req.GetRep() == null ? NO_REPLY : req.GetRep().GetCode());
		}
		ConfigRep rep = req.GetRep();
		// Nothing in this method clears ItemManager or SkillManager before adding, so rows from a
		// second config reply are handed to AddItem and AddSkill as well.
		foreach (t_conf_item conf in rep.GetConf_item_list())
		{
			ItemManager.Instance.AddItem(ToItem(conf));
		}
		foreach (t_conf_skill conf in rep.GetConf_skill_list())
		{
			SkillManager.Instance.AddSkill(ToSkill(conf));
		}
		// Built into a local map and handed over whole. A duplicated speed keeps the last row's
		// force: rows (10, 5) and (10, 8) leave 10 mapped to 8.
		Dictionary<float, int> speedForce = new Dictionary<float, int>();
		foreach (t_conf_speed_force conf in rep.GetConf_speed_force_list())
		{
			speedForce[conf.GetSpeed()] = conf.GetForce();
		}
		ItemManager.Instance.SetSpeedForce(speedForce);
		foreach (t_conf_kart_level conf in rep.GetConf_kart_level_list())
		{
			ItemManager.Instance.SetKartLevel(conf.GetLevel(), conf.GetProficiency());
		}
		foreach (t_conf_const conf in rep.GetConf_const_list())
		{
			// The idx column is cast straight to CONFIG_PARAM, so the table's idx values must
			// match that enum's numbers.
			GameParamManager.Instance.AddParam((CONFIG_PARAM)conf.GetIdx(), conf.GetValue());
		}
		foreach (t_conf_user_level conf in rep.GetConf_user_level_list())
		{
			LevelItem level = new LevelItem();
			level.levelNum = conf.GetLevel();
			level.needDidExp = conf.GetExperience();
			level.needAllExp = conf.GetTotal_exp();
			level.gloveImgName = conf.GetAsset();
			UserLevelManager.Instance.AddLevelItem(level);
		}
		foreach (t_conf_kart_definition conf in rep.GetConf_kart_definition_list())
		{
			KartDefinitionManager.Instance.addKartDefinition(ToKart(conf));
		}
		// Tracks must be loaded before StorePveMaps below, which looks up each check point's track
		// to copy its asset and name.
		foreach (t_conf_track_definition conf in rep.GetConf_track_definition_list())
		{
			TrackDefinition track = new TrackDefinition();
			track.Id = conf.GetIdx();
			track.Asset = conf.GetAsset();
			track.Maxlap = conf.GetMaxlap();
			track.Medaltime = conf.GetMedaltime();
			track.MapName = conf.GetName();
			track.mapTheme = (TRACK_THEME)conf.GetTheme();
			track.cubeConfigName = conf.GetItem_box_config();
			track.matchType = (MATCH_TYPE)conf.GetMatch_type();
			TrackDefinitionManager.Instance.addTrackDefinition(track);
		}
		foreach (t_conf_kart_system_group conf in rep.GetConf_kart_system_group_list())
		{
			KartSystem system = new KartSystem();
			system.id = conf.GetIdx();
			system.system_type = (byte)conf.GetSystem_type();
			system.level = conf.GetLevel();
			system.item1_idx = conf.GetItem1_idx();
			system.item1_count = conf.GetItem1_count();
			system.item2_idx = conf.GetItem2_idx();
			system.item2_count = conf.GetItem2_count();
			system.item3_idx = conf.GetItem3_idx();
			system.item3_count = conf.GetItem3_count();
			system.lucci = conf.GetLucci();
			KartSystemConfig.Instance.addKartSystem(system);
		}
		foreach (t_conf_kart_system_level conf in rep.GetConf_kart_system_level_list())
		{
			KartSystemConfig.Instance.addKartLevelSystem(conf.GetKart_level(), conf.GetKart_system_level());
		}
		foreach (t_conf_composition conf in rep.GetConf_composition_list())
		{
			CompoundConfInfo info = new CompoundConfInfo();
			info.produceId = conf.GetItem_idx();
			info.itemId = conf.GetDebris_item_idx();
			info.maxNum = conf.GetDebris_count();
			CompoundConfig.Instance.AddInfo(info);
		}
		foreach (t_conf_shop conf in rep.GetConf_shop_list())
		{
			ShopItemManager.Instance.AddShopItem(ToShopItem(conf));
		}
		foreach (t_conf_oil_money conf in rep.GetConf_oil_money_list())
		{
			// A later login brings the same table again.
			if (UserBuyManager.Instance.GetItemById(conf.GetIdx()) == null)
				UserBuyManager.Instance.AddBuyItem(ToOilMoney(conf));
		}
		foreach (t_conf_vip conf in rep.GetConf_vip_list().Values)
		{
			KartVipConfig.Instance.AddVip(conf);
		}
		// The mall list is the only table this method clears before refilling, so a second login
		// replaces it instead of adding to it.
		KartMallConfig.Instance.clearKartMail();
		foreach (t_conf_mall conf in rep.GetConf_mall_list().Values)
		{
			KartMallConfig.Instance.addKartShop(conf);
		}
		foreach (t_conf_mall_package conf in rep.GetConf_mall_package_list().Values)
		{
			KartMallConfig.Instance.addKartshopPackage(conf);
		}
		KartHeadIconConfig.Instance.addKartFace(rep.GetConf_face_list());
		KartLottoConfig.Instance.SetLottoConfig(rep.GetConf_treasure_list());
		KartActivityConfig.Instance.addnewSportConfigDic(rep.GetConf_sport_list());
		foreach (t_conf_login_reward conf in rep.GetConf_login_reward_list())
		{
			SevenDayLoginConfig.Instance.addSevenDayLoginReward(new SevenDayLoginReward { id = conf.GetIdx(), day = conf.GetDay_idx(), item_type = conf.GetItem_type(), item_num = conf.GetItem_num(), item_id = conf.GetItem_idx(), desc = conf.GetDesc(), doubleviplevel = conf.GetDouble_award_vip_level() });
		}
		// Stored as static lists on the cell classes and replaced on every config reply.
		AchievementPanelCell.Configs = rep.GetConf_achievement_list();
		MissionPanelCell.Configs = rep.GetConf_mission_list();
		// Runs before the player info request. StorePveProgress in that reply looks up the maps
		// and check points built here.
		StorePveMaps(rep.GetConf_pve_list(), rep.GetConf_pve_point_list());
		PveManager.Instance.InitConfs(rep.GetConf_pve_ai_list(), rep.GetConf_pve_point_list());
		// The next link of the login: the player info request, answered by
		// RushLoginInGameResponse.
		KartPacketRequest.RushLoginGameRequest();
		return true;
	}

	/// <summary>
	/// The player's state after login; the login is finished.
	/// </summary>
	public static bool RushLoginInGameResponse(RushPacket packet)
	{
		GetInfoReq req = packet as GetInfoReq;
		if (req == null || req.GetRep() == null || req.GetRep().GetCode() != OK)
		{
			RushUIManager.Instance.StopLoading("RLogin");
			EventSystem.EventLoginFinish(ResourceLoadScene.RLSCENE_CHECK_STATUS.RLSCENE_FAILED);
			return Fail(req == null || req.GetRep() == null ? NO_REPLY : req.GetRep().GetCode());
		}
		GetInfoRep rep = req.GetRep();
		KartOptions options = KartOptions.Instance;
		// CharID is written again from this reply, replacing the value from the login reply.
		options.CharID = rep.GetUserIdx();
		options.DefaultUserName = rep.GetName();
		options.RushPoint = rep.GetRushPoint();
		options.Lucci = rep.GetLucci();
		options.Silver = rep.GetSilver();
		options.RankGem = rep.GetGem();
		options.ExChangeTicket = rep.GetExchange_ticket();
		options.CurrnetOil = rep.GetOil();
		options.nextrecoveryoiltime = rep.GetNextRecoveryOilTime();
		options.current_power = rep.GetPower();
		options.buypowers = rep.GetBuyPowerCount();
		// The weekly challenge points and Point both take the same GetPoint value.
		options.current_weekly_challengepoint = rep.GetPoint();
		options.Point = rep.GetPoint();
		options.MultiWin = rep.GetWin();
		options.MultiLose = rep.GetLose();
		options.VipLevel = rep.GetVipLevel();
		options.silverTotalNum = rep.GetSilverRechargeTotalNum();
		options.Reputation = rep.GetReputation();
		options.KartFace = rep.GetFace();
		options.photoid = rep.GetFaceImgIdx();
		options.mini_bubble_num = rep.GetActive();
		options.CharSlotCount = rep.GetItemCharLimit();
		options.KartSlotCount = rep.GetItemKartLimit();
		options.CharegeNotifyIP = rep.GetChargeNotifyIP();
		options.ChargeNotifyPort = rep.GetChargeNotifyPort().ToString();
		options.KartLoginDay = rep.GetMarkNum();
		options.KartIsFirstDay = rep.GetCanMark();
		// The worn driver and kart parts are set before StoreBag, so its ReloadEquipment call runs
		// with these ids in place.
		options.Character = rep.GetItemChar();
		options.KartBody = rep.GetItemKart();
		options.KartEngine = rep.GetItemEngine();
		options.KartTire = rep.GetItemType();
		StoreBag(rep.GetUserItemDic(), rep.GetUserItemCountDic());
		foreach (KeyValuePair<int, UserMall> mall in rep.GetUserMallDic())
		{
			KartMallConfig.Instance.addMallInfo(mall.Key, mall.Value);
		}
		// Seconds become whole days by integer division: 200000 seconds gives 2, and anything
		// under 86400 gives 0.
		SevenDayLoginConfig.Instance.cardhavedays = rep.GetMonthCardLeftSeconds() / 86400;
		SevenDayLoginConfig.Instance.cardhaveAllLife = rep.GetIsForeverCardUser();
		// Needs the PVE maps from the config reply. A chapter id with no map here is skipped.
		StorePveProgress(rep.GetUserPveDic(), rep.GetUserPveDetailDic());
		// A null or empty name marks an account that still has to pick one.
		RushMainMenu.isRegister = string.IsNullOrEmpty(options.DefaultUserName);
		options.SaveRegistry();
		RushUIManager.Instance.StopLoading("RLogin");
		// Only this success event ends the login. Every earlier failure raised the failed status
		// instead.
		EventSystem.EventLoginFinish(ResourceLoadScene.RLSCENE_CHECK_STATUS.RLSCENE_SUCCESS);
		return true;
	}
	#endregion

	#region 配置表
	private static Item ToItem(t_conf_item conf)
	{
		Item item = new Item();
		item.idx = conf.GetIdx();
		item.serial_id = conf.GetSerial_id();
		item.item_type = conf.GetItem_type();
		item.item_name = conf.GetItem_name();
		item.item_desc = conf.GetItem_desc();
		item.asset = conf.GetAsset();
		item.model = conf.GetModel();
		item.attri_type = conf.GetAttri_type();
		item.attri_value = conf.GetAttri_value();
		item.attri_desc = conf.GetAttri_desc();
		item.max_level = conf.GetMax_level();
		item.strengthen_value = conf.GetStrengthen_value();
		item.level_model = conf.GetLevel_model();
		// skill_idxs is a comma list, and parts that are not integers are dropped, so "3,7,,x"
		// gives 3 and 7. A null column becomes an empty string, whose single empty part adds no
		// skill.
		foreach (string skill in (conf.GetSkill_idxs() ?? string.Empty).Split(','))
		{
			int id;
			if (int.TryParse(skill, out id))
			{
				item.m_skillList.Add(id);
			}
		}
		// attri_level is the item's rank, as in the rank up table.
		item.m_Rank = conf.GetAttri_level();
		item.m_Speed = conf.GetSpeed();
		item.m_SpeedBaseAdd = conf.GetSpeed_increment();
		item.m_Attack = conf.GetAttack();
		item.m_AttackBaseAdd = conf.GetAttack_increment();
		item.m_Defence = conf.GetDefense();
		item.m_DefenceBaseAdd = conf.GetDefense_increment();
		item.max_skill_level = conf.GetSkill_max_level();
		item.upgrade_lucci = conf.GetUpgrade_lucci();
		item.upgrade_gem = conf.GetUpgrade_gem();
		item.upgrade_success_probability = conf.GetUpgrade_success_probability();
		item.attri_point_group = conf.GetAttri_point_group();
		item.salePrice = conf.GetSale_lucci();
		// Only 1 means usable. Any other value reads as false.
		item.isCanUse = conf.GetIs_use() == 1;
		return item;
	}

	private static Skill ToSkill(t_conf_skill conf)
	{
		Skill skill = new Skill();
		skill.index = conf.GetIdx();
		skill.name = conf.GetSkill_name();
		skill.desc = conf.GetSkill_desc();
		skill.skillType = conf.GetSkill_type();
		skill.itemIds = conf.GetItem_ids();
		skill.count = conf.GetSkill_count();
		skill.precent = conf.GetSkill_percent();
		skill.duration = conf.GetSkill_duration();
		skill.situation = conf.GetSkill_situation();
		skill.addtype = conf.GetAdd_type();
		skill.addfunc = conf.GetAdd_func();
		skill.addvalue = conf.GetAdd_value();
		skill.skill_level = conf.GetSkill_level();
		skill.skill_group = conf.GetSkill_group();
		skill.upgrade_lucci = conf.GetUpgrade_lucci();
		skill.upgrade_gem = conf.GetUpgrade_gem();
		skill.success_probability = conf.GetSuccess_probability();
		skill.next_level_id = conf.GetNext_level_id();
		skill.icon_name = conf.GetIcon_name();
		skill.desc2 = conf.GetAdd_desc();
		skill.trigger_type = conf.GetTrigger_type();
		skill.trigger_probability = conf.GetTrigger_probability();
		skill.trigger_track = conf.GetTrigger_track();
		skill.trigger_item_idxs = conf.GetTrigger_item_idxs();
		skill.SetTriggerItem();
		skill.trigger_add_type = conf.GetTrigger_add_type();
		skill.trigger_add_value = conf.GetTrigger_add_value();
		skill.is_immune = conf.GetIs_immune();
		skill.new_item_idx = conf.GetNew_item_idx();
		return skill;
	}

	private static KartDefinition ToKart(t_conf_kart_definition conf)
	{
		// Copies the row field by field and computes nothing. The Increment values and the F and
		// Final groups stay separate fields.
		KartDefinition kart = new KartDefinition();
		kart.Id = conf.GetId();
		kart.Mass = conf.GetMass();
		kart.MassIncrement = conf.GetMassIncrement();
		kart.Airfriction = conf.GetAirfriction();
		kart.AirfrictionIncrement = conf.GetAirfrictionIncrement();
		kart.Dragfactor = conf.GetDragfactor();
		kart.DragfactorIncrement = conf.GetDragfactorIncrement();
		kart.Forwardaccelforce = conf.GetForwardaccelforce();
		kart.ForwardaccelforceIncrement = conf.GetForwardaccelforceIncrement();
		kart.Backwardaccelforce = conf.GetBackwardaccelforce();
		kart.Gripbrakeforce = conf.GetGripbrakeforce();
		kart.Slipbrakeforce = conf.GetSlipbrakeforce();
		kart.Maxsteerangle = conf.GetMaxsteerangle();
		kart.Steerconstraint = conf.GetSteerconstraint();
		kart.Frontgripfactor = conf.GetFrontgripfactor();
		kart.Reargripfactor = conf.GetReargripfactor();
		kart.Drifttriggerfactor = conf.GetDrifttriggerfactor();
		kart.Drifttriggertime = conf.GetDrifttriggertime();
		kart.Driftslipfactor = conf.GetDriftslipfactor();
		kart.Driftescapeforce = conf.GetDriftescapeforce();
		kart.Cornerdrawfactor = conf.GetCornerdrawfactor();
		kart.Driftmaxgauge = conf.GetDriftmaxgauge();
		kart.TwistForce = conf.GetTwistForce();
		kart.TwistForceIncrement = conf.GetTwistForceIncrement();
		kart.Defense = conf.GetDefense();
		kart.DefenseIncrement = conf.GetDefenseIncrement();
		kart.BoostChangeForce = conf.GetBoostChangeForce();
		kart.BoostChangeForceIncrement = conf.GetBoostChangeForceIncrement();
		kart.Shadow = conf.GetShadow();
		kart.Star1Count = conf.GetStar1_count();
		kart.Star2Count = conf.GetStar2_count();
		kart.Star3Count = conf.GetStar3_count();
		kart.SystemGroup = conf.GetSystem_group();
		kart.StarItemIdx = conf.GetStar_item_idx();
		kart.MaxSpeed = conf.GetMaxSpeedF();
		kart.Acceleration = conf.GetAccelerationF();
		kart.BoostChangeForceF = conf.GetBoostChangeForceF();
		kart.DefenseF = conf.GetDefenseF();
		kart.Flexibility = conf.GetFlexibilityF();
		kart.MaxSpeedFinal = conf.GetFinalMaxSpeedF();
		kart.AccelerationFinal = conf.GetFinalAccelerationF();
		kart.BoostChangeForceFFinal = conf.GetFinalBoostChangeForceF();
		kart.DefenseFFinal = conf.GetFinalDefenseF();
		kart.FlexibilityFinal = conf.GetFinalFlexibilityF();
		return kart;
	}

	private static ShopItem ToShopItem(t_conf_shop conf)
	{
		// Each int flag becomes true only when it equals 1.
		ShopItem shopItem = new ShopItem();
		shopItem.productId = conf.GetProduct_idx();
		shopItem.platFormId = conf.GetPlatform_id();
		shopItem.itemId = conf.GetItem_idx();
		shopItem.priceType = conf.GetMoney_type();
		shopItem.price = conf.GetMoney_num();
		shopItem.viewOrer = conf.GetView_order();
		shopItem.onSale = conf.GetIs_sale() == 1;
		shopItem.isDiscount = conf.GetIs_discount() == 1;
		shopItem.isNew = conf.GetIs_new() == 1;
		shopItem.isHot = conf.GetIs_hot() == 1;
		shopItem.isActive = conf.GetIs_active() == 1;
		shopItem.isShow = conf.GetIs_show() == 1;
		shopItem.isLimited = conf.GetIs_limit() == 1;
		return shopItem;
	}

	private static ConfigPacket.rdb_conf_oil_money ToOilMoney(t_conf_oil_money conf)
	{
		// Builds the ConfigPacket offer type that UserBuyManager stores. on_sale is true only for
		// 1.
		ConfigPacket.rdb_conf_oil_money offer = new ConfigPacket.rdb_conf_oil_money();
		offer.idx = conf.GetIdx();
		offer.item_type = conf.GetItem_type();
		offer.item_num = conf.GetItem_num();
		offer.item_add_num = conf.GetItem_add_num();
		offer.money_type = conf.GetMoney_type();
		offer.money_num = conf.GetMoney_num();
		offer.item_name = conf.GetItem_name();
		offer.double_first_time = conf.GetDouble_first_time();
		offer.asset_name = conf.GetAsset_name();
		offer.tag_asset = conf.GetTag_asset();
		offer.view_order = conf.GetView_order();
		offer.on_sale = conf.GetOn_sale() == 1;
		offer.daily_count_limit = conf.GetDaily_count_limit();
		offer.event_type = conf.GetEvent_type();
		return offer;
	}

	private static condition ToCondition(byte type, string symbol, int value, string desc, string progress)
	{
		// One of a check point's three conditions. StorePveMaps calls this with columns 1, 2 and 3
		// of the same row.
		condition con = new condition();
		con.type = type;
		con.symbol = symbol;
		con.value = value;
		con.description = desc;
		con.progres_info = progress;
		return con;
	}

	/// <summary>
	/// The PVE chapters and their check points, each point under its chapter and difficulty.
	/// </summary>
	private static void StorePveMaps(List<t_conf_pve> maps, List<t_conf_pve_point> points)
	{
		// A chapter already known by id is kept as it is, so a later config reply adds only new
		// chapters.
		foreach (t_conf_pve conf in maps)
		{
			if (pve_map_config.Instance.get_map(conf.GetIdx()) != null)
			{
				continue;
			}
			pve_map_data map = new pve_map_data();
			map.map_id = conf.GetIdx();
			map.map_bg = conf.GetImg();
			map.starNeeded = conf.GetCond_star_count();
			pve_map_config.Instance.add_map(map);
		}
		foreach (t_conf_pve_point conf in points)
		{
			pve_map_data map = pve_map_config.Instance.get_map(conf.GetPve_idx());
			// A point whose chapter is unknown is skipped, as is a point whose id is already in
			// the static all_check_points. This keeps a later login from adding the same point
			// twice.
			if (map == null || pve_map_data.all_check_points.ContainsKey(conf.GetIdx()))
			{
				continue;
			}
			check_point cp = new check_point();
			cp.id = conf.GetIdx();
			cp.index = conf.GetOrder_num();
			TrackDefinition track = TrackDefinitionManager.Instance.getTrackDefinition(conf.GetTrack_idx());
			// Without a matching track, the point gets no track picture or name from here.
			if (track != null)
			{
				cp.track_small_pic = track.Asset;
				cp.track_name = track.MapName;
			}
			cp.ai = conf.GetAi();
			// Condition column 1 becomes the main condition. Columns 2 and 3 fill conditions_1 and
			// conditions_2.
			cp.main_conditions = ToCondition(conf.GetConditions_1_type(), conf.GetConditions_1_symbol(), conf.GetConditions_1_value(), conf.GetConditions_1_desc(), conf.GetConditions_1_progress());
			cp.conditions_1 = ToCondition(conf.GetConditions_2_type(), conf.GetConditions_2_symbol(), conf.GetConditions_2_value(), conf.GetConditions_2_desc(), conf.GetConditions_2_progress());
			cp.conditions_2 = ToCondition(conf.GetConditions_3_type(), conf.GetConditions_3_symbol(), conf.GetConditions_3_value(), conf.GetConditions_3_desc(), conf.GetConditions_3_progress());
			cp.last_times = conf.GetSweep_count();
			cp.description = conf.GetPve_point_desc();
			cp.pveIcon = conf.GetPve_point_icon();
			cp.pveName = conf.GetPve_point_name();
			cp.reward_icon1 = conf.GetTreasure_icon1();
			cp.reward_icon2 = conf.GetTreasure_icon2();
			cp.reward_icon3 = conf.GetTreasure_icon3();
			cp.reward_icon4 = conf.GetTreasure_icon4();
			cp.Ai1_id = conf.GetAi1_id();
			cp.Ai1_star_level = conf.GetAi1_star_level();
			cp.Ai2_id = conf.GetAi2_id();
			cp.Ai2_star_level = conf.GetAi2_star_level();
			cp.Ai3_id = conf.GetAi3_id();
			cp.Ai3_star_level = conf.GetAi3_star_level();
			cp.cost_oil = conf.GetOil_cost();
			cp.max_played_times = conf.GetClear_count();
			cp.diff = conf.GetLevel_num();
			cp.match_type = conf.GetMatch_type();
			// The level number is both stored as diff and cast to PVE_DIFFICULTY to pick the list
			// the point joins.
			map.add_check_point((PVE_DIFFICULTY)conf.GetLevel_num(), cp);
		}
		// Points are sorted once, after all of them are added.
		pve_map_config.Instance.sort_map_check_points();
	}

	/// <summary>
	/// The player's PVE progress: the stars of each point played, which opens it and the next
	/// one; the first point of the first chapter is always open.
	/// </summary>
	private static void StorePveProgress(Dictionary<int, UserPves> pves, Dictionary<int, UserPveDetail> details)
	{
		List<pve_map_data> maps = pve_map_config.Instance.get_map_list();
		if (maps.Count > 0)
		{
			maps[0].unlocked = true;
			maps[0].unlock_check_point(0, PVE_DIFFICULTY.NORMAL);
		}
		// Both dictionaries are enumerated without a null test, so the reply must carry them.
		foreach (UserPves chapter in pves.Values)
		{
			pve_map_data map = pve_map_config.Instance.get_map(chapter.GetPveIdx());
			if (map == null)
			{
				continue;
			}
			map.unlocked = true;
			foreach (UserPve played in chapter.GetUserPveDic().Values)
			{
				check_point cp;
				if (!pve_map_data.all_check_points.TryGetValue(played.GetPvePointIdx(), out cp))
				{
					continue;
				}
				// The server's star count overwrites any local value.
				cp.haved_stars = played.GetStar();
				PVE_DIFFICULTY diff = (PVE_DIFFICULTY)cp.diff;
				// Any difficulty other than NORMAL and DIFFICULTY falls to limit_points.
				List<check_point> list = diff == PVE_DIFFICULTY.NORMAL ? map.normal_points : diff == PVE_DIFFICULTY.DIFFICULTY ? map.difficulty_points : map.limit_points;
				// Opens the point after the one played, so a point at index 2 opens index 3. A
				// point missing from the list gives IndexOf -1, so index 0 is opened instead.
				map.unlock_check_point(list.IndexOf(cp) + 1, diff);
			}
		}
		foreach (UserPveDetail detail in details.Values)
		{
			pve_map_data map = pve_map_config.Instance.get_map(detail.GetPveIdx());
			if (map != null)
			{
				// A chapter with a detail record is marked unlocked even if none of its points was
				// played.
				map.unlocked = true;
				for (int i = 0; i < map.starAward.Length; i++)
				{
					// Each bit of the mask is one flag. A mask of 5 (binary 101) gives true,
					// false, true for the first three entries.
					map.starAward[i] = (detail.GetStarAward() & (1 << i)) != 0;
				}
			}
		}
	}
	#endregion

	#region 主菜单
	/// <summary>
	/// The badges of the main menu: unread mails, finished missions and achievements.
	/// </summary>
	public static bool RushGetMailCount(RushPacket packet)
	{
		GetNewMailCountReq req = packet as GetNewMailCountReq;
		// The pattern most handlers share starts here. No request or reply fails with NO_REPLY and
		// no box, and a non-zero code fails with that code shown.
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		GetNewMailCountRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// The mail badge is the sum of the two counts, so 2 system and 3 power mails show 5.
		EventSystem.RaiseRefreshMailCount(rep.GetSystemType() + rep.GetPowerType());
		EventSystem.RaiseRefreshMissionCount(rep.GetMissionNewFinishedCount());
		EventSystem.RaiseRefreshAchievementCount(rep.GetAchievementNewFinishedCount());
		return true;
	}

	public static bool RushGetNewFriendCount(RushPacket packet)
	{
		GetFriendAskCountReq req = packet as GetFriendAskCountReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		GetFriendAskCountRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		EventSystem.RaiseRefreshFriendsCount(rep.GetCount());
		return true;
	}

	public static bool OilUpdateResp(RushPacket packet)
	{
		OilReq req = packet as OilReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		OilRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		KartOptions.Instance.CurrnetOil = rep.GetOil();
		EventSystem.RaiseOilUpdateResp(rep);
		return true;
	}

	/// <summary>
	/// The player's own card (rank, win rate) for the personal detail screen.
	/// </summary>
	public static bool RushPersonDetailRank(RushPacket packet)
	{
		RankReq req = packet as RankReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		RankRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		RankingUserInfo info = rep.GetRankingUserInfo();
		// Without a ranking card the stored values stay, but the refresh event still fires.
		if (info != null)
		{
			KartOptions.Instance.iRank = info.GetRank();
			KartOptions.Instance.fWinPercent = info.GetWinPercent();
			KartOptions.Instance.current_weekly_challengepoint = info.GetPvpPoint();
		}
		EventSystem.RaiseRefreshMyRankInfo();
		return true;
	}

	/// <summary>
	/// The name (and the driver the new player picked) is set; codes 2 to 5 say why a name is
	/// refused.
	/// </summary>
	public static bool RushUpdateNameRep(RushPacket packet)
	{
		UpdateNameReq req = packet as UpdateNameReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		UpdateNameRep rep = req.GetRep();
		// The spinner is hidden before the code test because refusals skip Fail. They go to
		// RaiseOnSetNameIllegal with the code, so no generic error box shows.
		Logic_Manager.Instance.showNetLoading(false);
		if (rep.GetCode() != OK)
		{
			EventSystem.RaiseOnSetNameIllegal(rep.GetCode());
			return false;
		}
		KartOptions.Instance.DefaultUserName = rep.GetName();
		KartOptions.Instance.KartFace = rep.GetFaceIdx();
		KartOptions.Instance.SaveRegistry();
		RushMainMenu.isRegister = false;
		EventSystem.RaiseOnSetNameSuccess(rep);
		EventSystem.RaiseWindowVisible(UISTATE.CREATE_USER, false);
		EventSystem.RaiseRefreshTop();
		return true;
	}

	public static bool RushHeadRep(RushPacket packet)
	{
		FaceReq req = packet as FaceReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		FaceRep rep = req.GetRep();
		if (rep.GetCode() != OK || !rep.GetRes()) return Fail(rep.GetCode());
		// The face stored is the one the request asked for. A reply with code 0 but a false GetRes
		// is refused above.
		KartOptions.Instance.KartFace = req.GetFaceIdx();
		EventSystem.RaisefreshHead();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	/// <summary>
	/// The daily sign-in: its award is booked and the award box shows.
	/// </summary>
	public static bool RushUpdateGetDayAwardRep(RushPacket packet)
	{
		MarkReq req = packet as MarkReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		MarkRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		KartOptions.Instance.KartLoginDay = rep.GetMonthMarkCount();
		SevenDayLoginConfig.Instance.todayaward = rep.GetMarkAwardInfo();
		// The popups to show in turn (DayAwardMain clears KartIsFirstDay once they are shown).
		SevenDayLoginConfig.Instance.showPopupNum[0] = rep.GetMarkAwardInfo() != null;
		SevenDayLoginConfig.Instance.showPopupNum[1] = rep.GetVipMarkAwardInfo().Count > 0;
		// This flag reads daycardSilverNum already held by SevenDayLoginConfig, not a value from
		// this reply.
		SevenDayLoginConfig.Instance.showPopupNum[2] = SevenDayLoginConfig.Instance.daycardSilverNum > 0;
		// The main award is booked once here, and each VIP award once in the loop below.
		KartOptions.Instance.SetAward(rep.GetMarkAwardInfo());
		// The VIP list is cleared first, so it holds only this sign-in's awards.
		SevenDayLoginConfig.Instance.clearVipLoginReward();
		foreach (LottoAwardInfo award in rep.GetVipMarkAwardInfo())
		{
			SevenDayLoginConfig.Instance.addVipLoginReward(award);
			KartOptions.Instance.SetAward(award);
		}
		EventSystem.DayAwardBoxShow();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	public static bool RushActivityInfo(RushPacket packet)
	{
		SportReq req = packet as SportReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		SportRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		KartActivityConfig.Instance.addnewSportfillDic(rep.GetSportDic());
		EventSystem.RaiseRefreshSport();
		EventSystem.RaiseInitActivityInfo();
		return true;
	}

	/// <summary>
	/// An activity's awards are booked and the activity is marked done.
	/// </summary>
	public static bool RushActivityAwardInfo(RushPacket packet)
	{
		SportDoReq req = packet as SportDoReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		SportDoRep rep = req.GetRep();
		if (rep.GetCode() != OK || !rep.GetRes()) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		foreach (LottoAwardInfo award in rep.GetSportAwardInfo())
		{
			KartOptions.Instance.SetAward(award);
		}
		KartActivityConfig.Instance.changeStyleSportfinish(rep.GetSportIdx());
		EventSystem.RaiseUpdateActivityInfo();
		EventSystem.RaiseRefreshSport();
		EventSystem.RaiseRefreshTop();
		return true;
	}
	#endregion

	#region 任务与成就
	public static bool MissionListResp(RushPacket packet)
	{
		MissionReq req = packet as MissionReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		MissionRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// The reply goes to the screen unchanged, and nothing is stored here. The achievement
		// handlers below work the same way.
		EventSystem.RaiseMissionListResp(rep);
		return true;
	}

	/// <summary>
	/// The cell that claimed books the award itself (KartOptions.SetAward).
	/// </summary>
	public static bool MissionDoResp(RushPacket packet)
	{
		MissionDoReq req = packet as MissionDoReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		MissionDoRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		EventSystem.RaiseMissionDoResp(rep);
		return true;
	}

	public static bool AchievementListResp(RushPacket packet)
	{
		AchievementReq req = packet as AchievementReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		AchievementRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		EventSystem.RaiseAchievementListResp(rep);
		return true;
	}

	public static bool AchievementDoResp(RushPacket packet)
	{
		AchievementDoReq req = packet as AchievementDoReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		AchievementDoRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		EventSystem.RaiseAchievementDoResp(rep);
		return true;
	}
	#endregion

	#region 邮件
	public static bool RushGetMail(RushPacket packet)
	{
		GetMailListReq req = packet as GetMailListReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		GetMailListRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// SetMails takes the reply's mails, and the list is sorted in descending order before the
		// mail screen opens.
		KartMailConfig.Instance.SetMails(rep.GetMailDic());
		KartMailConfig.Instance.SortMailDesc();
		EventSystem.RaiseShowMail();
		return true;
	}

	public static bool RushReadMail(RushPacket packet)
	{
		ReadMailReq req = packet as ReadMailReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		if (req.GetRep().GetCode() != OK) return Fail(req.GetRep().GetCode());
		// The mail id comes from the request, because only the reply's code is read.
		EventSystem.RaiseRefreshMail(req.GetMailIdx());
		return true;
	}

	public static bool RushDeleteMail(RushPacket packet)
	{
		DeleteMailReq req = packet as DeleteMailReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		if (req.GetRep().GetCode() != OK) return Fail(req.GetRep().GetCode());
		EventSystem.RaiseDeleteMail(req.GetMailIdx());
		return true;
	}

	/// <summary>
	/// The attachments are in the bag; the mails left and the player's new money come with them.
	/// </summary>
	public static bool RushAcceptAttach(RushPacket packet)
	{
		AcceptAttachmentReq req = packet as AcceptAttachmentReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		AcceptAttachmentRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// The current oil takes the reply's GetPower value.
		KartOptions.Instance.CurrnetOil = rep.GetPower();
		Money(rep.GetLucci(), rep.GetSilver());
		// Money, bag and mail list are all stored before the event, so its listeners read the new
		// state.
		StoreBag(rep.GetUserItemDic(), rep.GetUserItemCountDic());
		KartMailConfig.Instance.SetMails(rep.GetMailDic());
		EventSystem.RaiseMailAccepted(rep);
		return true;
	}
	#endregion

	#region 好友
	public static bool RushGetFriend(RushPacket packet)
	{
		GetFriendListReq req = packet as GetFriendListReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		GetFriendListRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// Cleared and rebuilt, so friends missing from the reply are dropped.
		KartFriendConfig.Instance.clearKartFriend();
		foreach (FriendInfo info in rep.GetFriendDic().Values)
		{
			KartFriendConfig.Instance.addKartFriend(info);
		}
		KartFriendConfig.Instance.SortFriendDesc(true);
		EventSystem.RaiseShowFriend();
		EventSystem.RaiseRefreshFriend(true, true);
		return true;
	}

	/// <summary>
	/// Players by the name asked for, or the recommended ones when no name matched.
	/// </summary>
	public static bool RushSearchFriend(RushPacket packet)
	{
		SearchUserReq req = packet as SearchUserReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		SearchUserRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		KartFriendConfig.Instance.ClearSearchResult();
		// Search hits take precedence. Only an empty hit list falls back to the recommended users,
		// so the two lists are never shown together.
		Dictionary<int, FriendInfo> found = rep.GetSearchUserList().Count > 0 ? rep.GetSearchUserList() : rep.GetRecommendUserList();
		foreach (FriendInfo info in found.Values)
		{
			KartFriendConfig.Instance.addSearchResult(info);
		}
		KartFriendConfig.Instance.SortSearchResultDesc();
		EventSystem.RaiseSearchFriend();
		return true;
	}

	public static bool RushApplyFriend(RushPacket packet)
	{
		FriendAskReq req = packet as FriendAskReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		if (req.GetRep().GetCode() != OK) return Fail(req.GetRep().GetCode());
		// The asked player is removed from the search results before they redraw.
		KartFriendConfig.Instance.deletSearchFriend(req.GetFriendIdx());
		EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("APPLY_FRIEND_SEND"), POPUP_MSG_TYPE.Tip, 1f);
		EventSystem.RaiseSearchFriend();
		return true;
	}

	public static bool RushAcceptFriend(RushPacket packet)
	{
		FriendAgreeReq req = packet as FriendAgreeReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		FriendAgreeRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// The status the reply gives is set on the friend whose id the request carried.
		KartFriendConfig.Instance.setStatus(req.GetFriendIdx(), rep.GetStatus());
		EventSystem.RaiseRefreshFriend(true, false);
		return true;
	}

	public static bool RushRefuseFriend(RushPacket packet)
	{
		FriendRefuseReq req = packet as FriendRefuseReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		if (req.GetRep().GetCode() != OK) return Fail(req.GetRep().GetCode());
		// Refusing a request and deleting a friend both drop the id and redraw the same way.
		KartFriendConfig.Instance.deletfriend(req.GetFriendIdx());
		EventSystem.RaiseRefreshFriend(true, true);
		return true;
	}

	public static bool RushDeleteFriend(RushPacket packet)
	{
		FriendDeleteReq req = packet as FriendDeleteReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		if (req.GetRep().GetCode() != OK) return Fail(req.GetRep().GetCode());
		KartFriendConfig.Instance.deletfriend(req.GetFriendIdx());
		EventSystem.RaiseRefreshFriend(true, true);
		return true;
	}

	public static bool RushSendPower(RushPacket packet)
	{
		SendPowerReq req = packet as SendPowerReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		if (req.GetRep().GetCode() != OK) return Fail(req.GetRep().GetCode());
		// This friend's send flag is turned off locally, and the list redraws with false, false.
		KartFriendConfig.Instance.setSendPower(req.GetFriendIdx(), false);
		EventSystem.RaisePowerSendSucceed();
		EventSystem.RaiseRefreshFriend(false, false);
		return true;
	}

	/// <summary>
	/// The friend a fight mail comes from, to race against.
	/// </summary>
	public static bool RunshGetFriendInfo(RushPacket packet)
	{
		GetFriendInfoReq req = packet as GetFriendInfoReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		GetFriendInfoRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		EventSystem.FriendInfotofight(rep.GetFriendData());
		return true;
	}

	/// <summary>
	/// A friend challenge can start: its opponent and the oil it cost.
	/// </summary>
	public static bool FriendChallengeResp(RushPacket packet)
	{
		ChallengeReq req = packet as ChallengeReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		ChallengeRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		KartOptions.Instance.CurrnetOil = rep.GetOil();
		EventSystem.RaiseFriendChallengeStart(rep);
		EventSystem.RaiseRefreshTop();
		return true;
	}

	public static bool RushChallengeEndRep(RushPacket packet)
	{
		ChallengeEndReq req = packet as ChallengeEndReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		ChallengeEndRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// The gold and exp are added by the result screen (PveResultFriend.SetResult).
		KartOptions.Instance.CurrnetOil += rep.GetAddOil();
		EventSystem.RaisePveFriendResult(rep);
		return true;
	}
	#endregion

	#region 车库与背包
	/// <summary>
	/// The garage data: the bag, then the garage opens (RushMainMenu) and refreshes.
	/// </summary>
	public static bool RushCarportRep(RushPacket packet)
	{
		KartPortReq req = packet as KartPortReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		KartPortRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// The bag is stored before the garage opens, so it opens on the reply's items.
		StoreBag(rep.GetUserItemDic(), rep.GetUserItemCountDic());
		EventSystem.RaiseMenuOpenGarage();
		EventSystem.RaiseRefreshGarage();
		return true;
	}

	/// <summary>
	/// The bag data: the bag opens.
	/// </summary>
	public static bool RushItemRep(RushPacket packet)
	{
		ItemReq req = packet as ItemReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		ItemRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		// After a mall buy (the shop open) the shop takes the new bag in and stays.
		if (GUIManager.Instance.is_visible(UISTATE.SHOP))
		{
			// In this branch the stored bag is left as it is and the BAG window does not open.
			EventSystem.RaiseRefreshShopToMyBag(rep.GetUserItemDic(), rep.GetUserItemCountDic());
			return true;
		}
		StoreBag(rep.GetUserItemDic(), rep.GetUserItemCountDic());
		EventSystem.RaiseWindowVisible(UISTATE.BAG, true);
		EventSystem.RaiseShowMask(true);
		return true;
	}

	/// <summary>
	/// The kart and driver put on.
	/// </summary>
	public static bool RushChangeKartResponse(RushPacket packet)
	{
		ChangeKartReq req = packet as ChangeKartReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		ChangeKartRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// A zero id means that part did not change, so nothing is put on for it.
		if (rep.GetItemKart() != 0)
		{
			KartOptions.Instance.PutOnEquip(rep.GetItemKart());
		}
		if (rep.GetItemChar() != 0)
		{
			KartOptions.Instance.PutOnEquip(rep.GetItemChar());
		}
		EventSystem.RaiseChangeKartSuccess();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	/// <summary>
	/// A garage change (compose 0, system upgrade 1, star up 2) done: the bag is the reply's,
	/// the garage shows its effect and the kart's detail again. A refused change shows why.
	/// </summary>
	private static bool GarageChanged(int code, int type, Dictionary<long, UserItem> items, Dictionary<int, UserItemCount> counts)
	{
		// The spinner is hidden first on every path. A refusal goes to RaiseGarageErr instead of
		// Fail, so no generic box shows.
		Logic_Manager.Instance.showNetLoading(false);
		if (code != OK)
		{
			EventSystem.RaiseGarageErr(code);
			return false;
		}
		StoreBag(items, counts);
		EventSystem.RaiseGarageSuccess(type);
		EventSystem.RushKartportDetail();
		EventSystem.RaiseRefreshGarage();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	public static bool RushComposeResponse(RushPacket packet)
	{
		ExchangeKartReq req = packet as ExchangeKartReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		ExchangeKartRep rep = req.GetRep();
		// Set before GarageChanged, and true only for a code of 0.
		ItemManager.haveNewCar = rep.GetCode() == OK;
		if (!GarageChanged(rep.GetCode(), 0, rep.GetUserItemDic(), rep.GetUserItemCountDic())) return false;
		// The garage follows the new kart.
		foreach (UserItem item in rep.GetUserItemDic().Values)
		{
			// Bag items are matched by the item id the request composed, and each match passes its
			// unique key on.
			if (item.GetItemIdx() == req.GetItemIdx()) EventSystem.RaiseStrength(item.GetItemIdx(), item.GetKey());
		}
		return true;
	}

	public static bool RushExchangeResponse(RushPacket packet)
	{
		UpgradePACReq req = packet as UpgradePACReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		UpgradePACRep rep = req.GetRep();
		if (rep.GetCode() == OK)
		{
			// Lucci is stored only on success and before GarageChanged, whose RaiseRefreshTop then
			// shows it.
			KartOptions.Instance.Lucci = rep.GetLucci();
		}
		return GarageChanged(rep.GetCode(), 1, rep.GetUserItemDic(), rep.GetUserItemCountDic());
	}

	public static bool RushEnhanceResponse(RushPacket packet)
	{
		UpgradeStarReq req = packet as UpgradeStarReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		UpgradeStarRep rep = req.GetRep();
		// No money is stored for a star up. The code is tested inside GarageChanged.
		return GarageChanged(rep.GetCode(), 2, rep.GetUserItemDic(), rep.GetUserItemCountDic());
	}

	/// <summary>
	/// A bag item used: the kart it was used on gains its experience.
	/// </summary>
	public static bool RushUseItemRep(RushPacket packet)
	{
		UseItemReq req = packet as UseItemReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		UseItemRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		// The reply always carries a kart record; it is the kart's only when it names the kart used on.
		if (rep.GetKartUserItem().GetKey() == req.GetUserItemIdx())
		{
			GarageManager.Instance.myItems[rep.GetKartUserItem().GetKey()] = ToRushItem(rep.GetKartUserItem());
		}
		// At least one is taken off: a request count of 0 removes 1, and a count of 3 removes 3.
		ChipsManager.Instance.RemoveItemById(req.GetItemIdx(), Math.Max(req.GetItemCount(), 1));
		EventSystem.RaiseOnBagItemUsed();
		EventSystem.RaiseRefreshGarageDetail();
		return true;
	}

	public static bool RushSaleItemRep(RushPacket packet)
	{
		SaleItemReq req = packet as SaleItemReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		SaleItemRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		KartOptions.Instance.Lucci = rep.GetLucci();
		// The whole stack of that item is removed, whatever count it had.
		ChipsManager.Instance.RemoveItemById(req.GetItemIdx(), ChipsManager.Instance.getCountById(req.GetItemIdx()));
		EventSystem.RaiseOnBagItemSaled();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	/// <summary>
	/// A coupon's awards are booked.
	/// </summary>
	public static bool RushCouponUsingRep(RushPacket packet)
	{
		CouponUsingReq req = packet as CouponUsingReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		CouponUsingRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		foreach (LottoAwardInfo award in rep.GetLottoAwardInfoList())
		{
			KartOptions.Instance.SetAward(award);
		}
		EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("COUPON_SUCCEED"), POPUP_MSG_TYPE.Tip, 1f);
		EventSystem.RaiseRefreshTop();
		return true;
	}
	#endregion

	#region 商店
	/// <summary>
	/// Which first charges were made: the money shop opens on the tab asked for.
	/// </summary>
	public static bool RushGetFirstChargeReqRep(RushPacket packet)
	{
		GetFirstChargeReq req = packet as GetFirstChargeReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		GetFirstChargeRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// Entries are added by key, and nothing is cleared first.
		foreach (KeyValuePair<int, GetFirstChargeInfo> charge in rep.GetGetFirstChargeInfo())
		{
			KartShopConfig.Instance.addfirstChargeInfo(charge.Key, charge.Value);
		}
		EventSystem.RaiseMenuOpenShop();
		return true;
	}

	/// <summary>
	/// The mall's goods for sale now: the shop opens and refreshes.
	/// </summary>
	public static bool RushGetMallReqRep(RushPacket packet)
	{
		MallReq req = packet as MallReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		MallRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		KartMallConfig.Instance.addAllGoodsList(rep.GetMallList());
		EventSystem.RaiseShowShopM();
		EventSystem.RaiseRefreshKartShop();
		return true;
	}

	/// <summary>
	/// A mall buy: the new money; the goods come with the next bag reply.
	/// </summary>
	public static bool RushBuyItem(RushPacket packet)
	{
		MallDoReq req = packet as MallDoReq;
		// Both failure paths tell the shop with RaiseOnBuyFailed before Fail.
		if (req == null || req.GetRep() == null)
		{
			EventSystem.RaiseOnBuyFailed();
			return Fail(NO_REPLY);
		}
		MallDoRep rep = req.GetRep();
		if (rep.GetCode() != OK)
		{
			EventSystem.RaiseOnBuyFailed();
			return Fail(rep.GetCode());
		}
		// The goods id from the request is counted as bought before the money is stored.
		KartMallConfig.Instance.mallcontbuy(req.GetGoodsIdx());
		Money(rep.GetLucci(), rep.GetSilver());
		EventSystem.RaiseOnBuySucceed();
		EventSystem.RaiseRefreshKartShop();
		// Asks for the bag again. RushItemRep then finds the shop open and hands the new bag to
		// it.
		KartPacketRequest.ItemReq();
		return true;
	}

	/// <summary>
	/// Oil or money bought with diamonds.
	/// </summary>
	public static bool RushBuyOilMoneyRep(RushPacket packet)
	{
		BuyOilMoneyReq req = packet as BuyOilMoneyReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		BuyOilMoneyRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		KartOptions.Instance.Silver = rep.GetSilver();
		KartOptions.Instance.CurrnetOil = rep.GetOil();
		EventSystem.RaiseRefreshMoneyShop(req.GetOilMoneyIdx(), 0);
		EventSystem.RaiseRefreshMoneyshop();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	/// <summary>
	/// A race item bought for a count of races.
	/// </summary>
	public static bool RushBuyItemCount(RushPacket packet)
	{
		BuyItemCountReq req = packet as BuyItemCountReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		// The slot bought from books it: the money and its count, or on a refusal the lack-money box.
		EventSystem.RaiseBuyItemCount(req);
		// Returns the code test without Fail, so no spinner change or error box comes from here.
		return req.GetRep().GetCode() == OK;
	}

	/// <summary>
	/// The random race items of a position bought.
	/// </summary>
	public static bool RushBuyGameItem(RushPacket packet)
	{
		BuyGameItemReq req = packet as BuyGameItemReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		BuyGameItemRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		KartOptions.Instance.Silver = rep.GetSilver();
		EventSystem.RaiseBuyGameItem(req);
		EventSystem.RaiseRefreshPVERandomItem();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	public static bool RushUseGameItem(RushPacket packet)
	{
		UseGameItemReq req = packet as UseGameItemReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		UseGameItemRep rep = req.GetRep();
		if (rep.GetCode() != OK || !rep.GetRes()) return Fail(rep.GetCode());
		EventSystem.RaiseRefreshPVERandomItem();
		return true;
	}

	/// <summary>
	/// A store receipt (or a test charge) paid: the diamonds, VIP level and member cards.
	/// </summary>
	private static bool Charged(int code, int silver, int vipLevel, int monthCardLeft, bool foreverCard)
	{
		// Both charge replies end here. Silver and VipLevel are replaced, and card days come from
		// seconds by integer division, so 2592000 seconds gives 30.
		Logic_Manager.Instance.showNetLoading(false);
		if (code != OK) return Fail(code);
		KartOptions.Instance.Silver = silver;
		KartOptions.Instance.VipLevel = vipLevel;
		SevenDayLoginConfig.Instance.cardhavedays = monthCardLeft / 86400;
		SevenDayLoginConfig.Instance.cardhaveAllLife = foreverCard;
		EventSystem.RaiseRefreshTop();
		EventSystem.RaiseRefreshVip();
		EventSystem.RaiseRefreshMonth();
		EventSystem.RaiseRefreshMoneyshop();
		return true;
	}

	public static bool RushGetAppleReceiptProductRep(RushPacket packet)
	{
		GetAppleReceiptProductReq req = packet as GetAppleReceiptProductReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		GetAppleReceiptProductRep rep = req.GetRep();
		return Charged(rep.GetCode(), rep.GetUserSilver(), rep.GetVipLevel(), rep.GetMonthCardLeftSeconds(), rep.GetIsForeverCardUser());
	}

	public static bool TestChargeResp(RushPacket packet)
	{
		TestChargeReq req = packet as TestChargeReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		TestChargeRep rep = req.GetRep();
		return Charged(rep.GetCode(), rep.GetUserSilver(), rep.GetVipLevel(), rep.GetMonthCardLeftSeconds(), rep.GetIsForeverCardUser());
	}

	public static bool RushAnonymousBindRep(RushPacket packet)
	{
		AnonymousBindReq req = packet as AnonymousBindReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		if (req.GetRep().GetCode() != OK) return Fail(req.GetRep().GetCode());
		EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("BIND_SUCCEED"), POPUP_MSG_TYPE.Tip, 1f);
		return true;
	}
	#endregion

	#region 抽奖与排行
	/// <summary>
	/// The lotto's draws and waits left: the treasure opens, with its countdowns.
	/// </summary>
	public static bool RushGetLotto(RushPacket packet)
	{
		LottoReq req = packet as LottoReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		LottoRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		KartLottoConfig lotto = KartLottoConfig.Instance;
		lotto.colorLottoCountLeft = rep.GetColorLottoCountLeft();
		lotto.colorLottoTimeLeft = rep.GetColorLottoTimeLeft();
		lotto.goldLottoCountLeft = rep.GetGoldLottoCountLeft();
		lotto.goldLottoTimeLeft = rep.GetGoldLottoTimeLeft();
		lotto.carLottoTotal = rep.GetPurpleLottoCount();
		// The seconds left are stored as the reply gives them. The two realtimeSinceStartup stamps
		// record when they were received.
		UITools.TreasureLesTime_Coin = rep.GetGoldLottoTimeLeft();
		UITools.TreasureLesTime_Diamond = rep.GetColorLottoTimeLeft();
		UITools.GetTreasureLesTime_Coin = Time.realtimeSinceStartup;
		UITools.GetTreasureLesTime_Diamond = Time.realtimeSinceStartup;
		// StartGet is set on the first reply only, so RaiseOpenLotto fires once and later replies
		// just refresh.
		if (!lotto.StartGet)
		{
			lotto.StartGet = true;
			EventSystem.RaiseOpenLotto();
		}
		EventSystem.RaiseRefreshLotto();
		return true;
	}

	/// <summary>
	/// A draw's awards: booked, then shown by the treasure.
	/// </summary>
	public static bool RushErnieLotto(RushPacket packet)
	{
		LottoDoReq req = packet as LottoDoReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		LottoDoRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// The awards are kept for the draw screen, and each one is booked once into the player's
		// state.
		KartLottoConfig.Instance.awards = rep.GetLottoAwardInfoList();
		KartLottoConfig.Instance.couponAward = rep.GetCouponAward();
		foreach (LottoAwardInfo award in rep.GetLottoAwardInfoList())
		{
			KartOptions.Instance.SetAward(award);
		}
		EventSystem.RaiseOpenDoLotto(req.GetIdx(), req.GetIsContinuous());
		EventSystem.RaiseRefreshTop();
		return true;
	}

	/// <summary>
	/// A ranking: the rank list opens.
	/// </summary>
	public static bool RushGetRank(RushPacket packet)
	{
		CupRankingReq req = packet as CupRankingReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		CupRankingRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// Cleared, refilled and sorted ascending before the rank screen opens.
		KartRankConfig.Instance.clearKartRank();
		foreach (RankingUserInfo info in rep.GetRankingUserInfoList())
		{
			KartRankConfig.Instance.addKartRank(info);
		}
		KartRankConfig.Instance.SortRankAsc();
		KartRankConfig.Instance.myrank = rep.GetMyRank();
		KartRankConfig.Instance.awardInfo = rep.GetRankingAwardInfo();
		KartRankConfig.Instance.leftTime = rep.GetLeftTime();
		EventSystem.RaiseShowRank();
		EventSystem.RaiseRefreshRank();
		return true;
	}
	#endregion

	#region PVE
	/// <summary>
	/// A PVE race may start (the info panel reads the code itself).
	/// </summary>
	public static bool RushPveStart(RushPacket packet)
	{
		PveBeginReq req = packet as PveBeginReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		PveBeginRep rep = req.GetRep();
		// The money and oil timer are taken only on success. RaisePVEStart fires for both
		// outcomes, and Fail is never called here.
		if (rep.GetCode() == OK)
		{
			KartOptions.Instance.Lucci = rep.GetLucci();
			KartOptions.Instance.nextrecoveryoiltime = rep.GetNextRecoveryOilTime();
		}
		EventSystem.RaisePVEStart(rep);
		return rep.GetCode() == OK;
	}

	/// <summary>
	/// A PVE race ended: what it gave is booked, the next points open and the result shows.
	/// </summary>
	public static bool RushPveEnd(RushPacket packet)
	{
		PveEndReq req = packet as PveEndReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		PveEndRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		PveResultUIData data = new PveResultUIData();
		// Gains are computed against the stored values before they are overwritten below, and a
		// drop counts as 0. For example, 1200 Lucci before and 1500 after gives goldAdd 300, while
		// 1500 before and 1200 after gives 0.
		data.expBefore = KartOptions.Instance.RushPoint;
		data.expAfter = rep.GetRushPoint();
		data.expAdd = Math.Max(0, rep.GetRushPoint() - KartOptions.Instance.RushPoint);
		data.goldAdd = Math.Max(0, rep.GetLucci() - (int)KartOptions.Instance.Lucci);
		data.gemAdd = Math.Max(0, rep.GetGem() - KartOptions.Instance.RankGem);
		data.addItemExp = rep.GetAddItemExp();
		data.useritem = rep.GetKartUserItem();
		data.unlocks = rep.GetNextPveIdx();
		data.levelUpflg = UserLevelManager.Instance.IsLevelUpdate(data.expBefore, data.expAfter);
		// The four reward slots come as parallel getters. A slot with a count of 0 or less is left
		// out.
		int[] types = { rep.GetItemType1(), rep.GetItemType2(), rep.GetItemType3(), rep.GetItemType4() };
		int[] nums = { rep.GetItemNum1(), rep.GetItemNum2(), rep.GetItemNum3(), rep.GetItemNum4() };
		int[] idxs = { rep.GetItemIdx1(), rep.GetItemIdx2(), rep.GetItemIdx3(), rep.GetItemIdx4() };
		for (int i = 0; i < types.Length; i++)
		{
			if (nums[i] > 0)
			{
				EndItem item = new EndItem();
				item.type = types[i];
				item.num = nums[i];
				item.index = idxs[i];
				data.items.Add(item);
			}
		}
		// From here the stored values are the reply's totals.
		KartOptions.Instance.RushPoint = rep.GetRushPoint();
		KartOptions.Instance.Lucci = rep.GetLucci();
		KartOptions.Instance.Silver = rep.GetSilver();
		KartOptions.Instance.RankGem = rep.GetGem();
		KartOptions.Instance.CurrnetOil = rep.GetOil();
		KartOptions.Instance.nextrecoveryoiltime = rep.GetNextRecoveryOilTime();
		if (rep.GetKartUserItem() != null)
		{
			GarageManager.Instance.myItems[rep.GetKartUserItem().GetKey()] = ToRushItem(rep.GetKartUserItem());
		}
		check_point cp;
		// starCount counts the request's three clear flags, so clear1 and clear3 give 2. Max keeps
		// the best result, so a weaker run never lowers the stars shown.
		if (pve_map_data.all_check_points.TryGetValue(req.GetPvePointIdx(), out cp))
		{
			data.starCount = (req.GetClear1() ? 1 : 0) + (req.GetClear2() ? 1 : 0) + (req.GetClear3() ? 1 : 0);
			cp.haved_stars = Math.Max(cp.haved_stars, data.starCount);
		}
		foreach (int next in rep.GetNextPveIdx())
		{
			check_point nextPoint;
			if (pve_map_data.all_check_points.TryGetValue(next, out nextPoint))
			{
				// Each point the reply names as next is unlocked. Ids unknown here are skipped.
				nextPoint.islock = false;
			}
		}
		EventSystem.RaisePVEEnd(rep);
		EventSystem.RaiseRefreshPveResult(data);
		return true;
	}

	/// <summary>
	/// A chapter opened with stars.
	/// </summary>
	public static bool RushPveUnlockRep(RushPacket packet)
	{
		PveUnlockReq req = packet as PveUnlockReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		PveUnlockRep rep = req.GetRep();
		// A false GetIsSuccess is refused like an error code.
		if (rep.GetCode() != OK || !rep.GetIsSuccess()) return Fail(rep.GetCode());
		pve_map_data map = pve_map_config.Instance.get_map(rep.GetPveIdx());
		if (map != null)
		{
			map.unlocked = true;
			// The newly opened chapter starts on its first normal point.
			map.unlock_check_point(0, PVE_DIFFICULTY.NORMAL);
		}
		EventSystem.RaiseChapterUnlock(rep.GetPveIdx(), rep.GetPvePointIdx());
		return true;
	}

	/// <summary>
	/// A chapter's progress award (all points passed) or star award taken: its flag for the
	/// difficulty (claimed, by difficulty minus 1) is set, so the map shows it taken.
	/// </summary>
	private static bool PveAward(int code, bool res, int lucci, int silver, bool[] claimed, int difficulty)
	{
		Logic_Manager.Instance.showNetLoading(false);
		if (code != OK || !res) return Fail(code);
		// Difficulty 1 sets index 0 and 2 sets index 1. The award amounts are added to the
		// balances, not stored as totals.
		claimed[difficulty - 1] = true;
		KartOptions.Instance.Lucci += lucci;
		KartOptions.Instance.Silver += silver;
		EventSystem.RaiseRefreshMapReward();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	public static bool RushGetProgressAwardRep(RushPacket packet)
	{
		PveAwardReq req = packet as PveAwardReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		PveAwardRep rep = req.GetRep();
		// The chapter is looked up by the request's pve id, and its progressAward array receives
		// the flag.
		return PveAward(rep.GetCode(), rep.GetRes(), rep.GetAwardLucci(), rep.GetAwardSilver(), pve_map_config.Instance.get_map(req.GetPveIdx()).progressAward, req.GetLevelNum());
	}

	public static bool RushGetStarAwardRep(RushPacket packet)
	{
		PveStarAwardReq req = packet as PveStarAwardReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		PveStarAwardRep rep = req.GetRep();
		// Sets the same kind of flag in starAward, which StorePveProgress fills from the bit mask
		// at login.
		return PveAward(rep.GetCode(), rep.GetRes(), rep.GetAwardLucci(), rep.GetAwardSilver(), pve_map_config.Instance.get_map(req.GetPveIdx()).starAward, req.GetLevelNum());
	}

	/// <summary>
	/// A point's records: the world's best with its holder, and the player's own.
	/// </summary>
	public static bool RushPveRankingReq(RushPacket packet)
	{
		PveRankingReq req = packet as PveRankingReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		PveRankingRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		EventSystem.RushPveMapRankInfo(rep.GetUserName(), rep.GetWorldRecord(), rep.GetSingleRecord());
		return true;
	}

	public static bool RushPveGetPartners(RushPacket packet)
	{
		GetPartnerListReq req = packet as GetPartnerListReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		GetPartnerListRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		Logic_Manager.Instance.showNetLoading(false);
		EventSystem.RaisePveGetPartners(rep);
		return true;
	}
	#endregion

	#region PVP
	/// <summary>
	/// A PVP race's result: what it gave is booked and the result shows.
	/// </summary>
	public static bool RushPvpResult(RushPacket packet)
	{
		PvpResultReq req = packet as PvpResultReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		PvpResultRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		// The reward slots go in as three parallel arrays, and PvpResultData keeps only those with
		// a count above 0.
		PvpResultUIData data = PvpResultData(rep.GetRushPoint(), rep.GetLucci(), rep.GetSilver(), rep.GetOil(), rep.GetNextRecoveryOilTime(), rep.GetAddKartExp(), rep.GetAddPvpPoint(), rep.GetKartUserItem(),
			new sbyte[] { rep.GetItemType1(), rep.GetItemType2(), rep.GetItemType3() },
			new int[] { rep.GetItemNum1(), rep.GetItemNum2(), rep.GetItemNum3() },
			new int[] { rep.GetItemIdx1(), rep.GetItemIdx2(), rep.GetItemIdx3() });
		data.winTime = rep.GetStreakCount();
		// The ticket gain is taken before ExChangeTicket is overwritten, so 4 before and 6 after
		// gives 2.
		data.addquan = rep.GetExchangeTicket() - KartOptions.Instance.ExChangeTicket;
		KartOptions.Instance.ExChangeTicket = rep.GetExchangeTicket();
		// Four fixed rows, one per possible racer. A solo result passes team 0.
		AddPvpUser(data, rep.GetUserIdx1(), rep.GetUserId1(), rep.GetUserRank1(), rep.GetUserName1(), rep.GetUserRecord1(), rep.GetKartItemIdx1(), rep.GetKartStar1(), rep.GetCharItemIdx1(), 0);
		AddPvpUser(data, rep.GetUserIdx2(), rep.GetUserId2(), rep.GetUserRank2(), rep.GetUserName2(), rep.GetUserRecord2(), rep.GetKartItemIdx2(), rep.GetKartStar2(), rep.GetCharItemIdx2(), 0);
		AddPvpUser(data, rep.GetUserIdx3(), rep.GetUserId3(), rep.GetUserRank3(), rep.GetUserName3(), rep.GetUserRecord3(), rep.GetKartItemIdx3(), rep.GetKartStar3(), rep.GetCharItemIdx3(), 0);
		AddPvpUser(data, rep.GetUserIdx4(), rep.GetUserId4(), rep.GetUserRank4(), rep.GetUserName4(), rep.GetUserRecord4(), rep.GetKartItemIdx4(), rep.GetKartStar4(), rep.GetCharItemIdx4(), 0);
		EventSystem.RaiseRefreshPvpResult(data);
		return true;
	}

	/// <summary>
	/// A team race's result: the same gains and rows, each row with its team.
	/// </summary>
	public static bool RushPvpTeamResult(RushPacket packet)
	{
		PvpTeamResultReq req = packet as PvpTeamResultReq;
		if (req == null || req.GetRep() == null) return Fail(NO_REPLY);
		PvpTeamResultRep rep = req.GetRep();
		if (rep.GetCode() != OK) return Fail(rep.GetCode());
		PvpResultUIData data = PvpResultData(rep.GetRushPoint(), rep.GetLucci(), rep.GetSilver(), rep.GetOil(), rep.GetNextRecoveryOilTime(), rep.GetAddKartExp(), rep.GetAddPvpPoint(), rep.GetKartUserItem(),
			new sbyte[] { rep.GetItemType1(), rep.GetItemType2(), rep.GetItemType3() },
			new int[] { rep.GetItemNum1(), rep.GetItemNum2(), rep.GetItemNum3() },
			new int[] { rep.GetItemIdx1(), rep.GetItemIdx2(), rep.GetItemIdx3() });
		// Team rows pass string.Empty as the user SN.
		AddPvpUser(data, rep.GetUserIdx1(), string.Empty, rep.GetUserRank1(), rep.GetUserName1(), rep.GetUserRecord1(), rep.GetKartItemIdx1(), rep.GetKartStar1(), rep.GetCharItemIdx1(), rep.GetTeam1());
		AddPvpUser(data, rep.GetUserIdx2(), string.Empty, rep.GetUserRank2(), rep.GetUserName2(), rep.GetUserRecord2(), rep.GetKartItemIdx2(), rep.GetKartStar2(), rep.GetCharItemIdx2(), rep.GetTeam2());
		AddPvpUser(data, rep.GetUserIdx3(), string.Empty, rep.GetUserRank3(), rep.GetUserName3(), rep.GetUserRecord3(), rep.GetKartItemIdx3(), rep.GetKartStar3(), rep.GetCharItemIdx3(), rep.GetTeam3());
		AddPvpUser(data, rep.GetUserIdx4(), string.Empty, rep.GetUserRank4(), rep.GetUserName4(), rep.GetUserRecord4(), rep.GetKartItemIdx4(), rep.GetKartStar4(), rep.GetCharItemIdx4(), rep.GetTeam4());
		EventSystem.RaiseRefreshPvpResult(data);
		return true;
	}

	/// <summary>
	/// What a PVP race gave, as the result panel reads it; the raced kart's record is booked.
	/// </summary>
	private static PvpResultUIData PvpResultData(int rushPoint, int lucci, int silver, int oil, int nextRecoveryOilTime, int addKartExp, int addPvpPoint, UserItem kart, sbyte[] types, int[] nums, int[] idxs)
	{
		PvpResultUIData data = new PvpResultUIData();
		// expAdd and goldAdd are clamped at 0 against the stored values. This method leaves those
		// values unchanged and writes only the oil timer and the raced kart's record.
		data.expBefore = KartOptions.Instance.RushPoint;
		data.expAfter = rushPoint;
		data.expAdd = Math.Max(0, rushPoint - KartOptions.Instance.RushPoint);
		data.goldAdd = Math.Max(0, lucci - (int)KartOptions.Instance.Lucci);
		data.addItemExp = addKartExp;
		data.addPvpPoint = addPvpPoint;
		data.useritem = kart;
		data.lucci = lucci;
		data.rushPoint = rushPoint;
		data.silver = silver;
		data.oil = oil;
		data.levelUpflg = UserLevelManager.Instance.IsLevelUpdate(data.expBefore, data.expAfter);
		for (int i = 0; i < types.Length; i++)
		{
			if (nums[i] > 0)
			{
				EndItem item = new EndItem();
				item.type = types[i];
				item.num = nums[i];
				item.index = idxs[i];
				data.items.Add(item);
			}
		}
		// The balances and the weekly points are stored by the result panel, which counts the gains against the old ones.
		KartOptions.Instance.nextrecoveryoiltime = nextRecoveryOilTime;
		if (kart != null)
		{
			GarageManager.Instance.myItems[kart.GetKey()] = ToRushItem(kart);
		}
		return data;
	}

	/// <summary>
	/// A racer's row of a PVP result; a row with no racer (no user index) is left out.
	/// </summary>
	private static void AddPvpUser(PvpResultUIData data, long userIdx, string userSN, int rank, string name, int record, int kartItemIdx, int kartStar, int charItemIdx, int team)
	{
		// An index of 0 or below ends the call, so a three-racer result gives three rows.
		if (userIdx <= 0) return;
		PVPUser user = new PVPUser();
		user.userIdx = userIdx;
		user.userSN = userSN;
		user.userRank = rank;
		user.userName = name;
		user.userRecord = record;
		user.kartItemIdx = kartItemIdx;
		user.kartStar = kartStar;
		user.charItemIdx = charItemIdx;
		user.team = team;
		data.users.Add(user);
	}
	#endregion

	#region 房间与中继
	/// <summary>
	/// The relay server for a race is known (the HTTP path of the relay gateway): the menu goes
	/// on with the race asked for.
	/// </summary>
	public static bool RelayServerResp(RushPacket packet)
	{
		// The event gets true when the request failed (a null packet), and the return value is the
		// opposite.
		EventSystem.RaiseRelayServerUpdated(packet == null);
		return packet != null;
	}

	/// <summary>
	/// A room was entered for a match: its screen opens, by the race type chosen.
	/// </summary>
	public static bool QuickStartRoom()
	{
		Logic_Manager.Instance.showNetLoading(false);
		// Only the team item race opens the team match screen. Every other race type opens the
		// item match screen.
		switch (Pvp.LogicManage.getLogicManage.selectType)
		{
			case Pvp.RaceType.Team_Item_Model:
				EventSystem.RaiseShowPVPTeamMatch();
				break;
			default:
				EventSystem.RaiseShowPVPItemMatch();
				break;
		}
		return true;
	}

	/// <summary>
	/// The players of a room, by slot, from a room reply's parallel lists.
	/// </summary>
	private static void FillRoom(string moderator, List<string> ids, List<string> names, List<int> characters, List<int> karts, List<byte> ready, List<int> rushPoints, List<byte> slots, List<int> lucci, List<int> grades, List<int> vips, List<RushItemInfo> infos)
	{
		// Rebuilt from scratch and keyed by slot. The lists are parallel and indexed by position,
		// and ids.Count sets how many players are read, so every other list must be at least that
		// long. MyLocation takes the list position, not the slot: a player third in the list and
		// in slot 5 gets MyLocation 2 and is stored under key 5.
		userData.Instance.mUserDataDict.Clear();
		for (int i = 0; i < ids.Count; i++)
		{
			if (KartOptions.Instance.DefaultUserSN.Equals(ids[i]))
			{
				userData.Instance.mWaitRoomData.MyLocation = i;
			}
			// The player whose id equals the moderator id gets 1 as moderator. All others get 0.
			MultiUserData user = new MultiUserData(false, ids[i], names[i], characters[i], karts[i], 0, 0, 255, 255, 255, 255, ready[i], rushPoints[i], slots[i], moderator == ids[i] ? 1 : 0, lucci[i], grades[i], vips[i]);
			// infos may be null or shorter than ids. Players past its end get no info.
			if (infos != null && i < infos.Count)
			{
				user.info = infos[i];
			}
			userData.Instance.mUserDataDict[slots[i]] = user;
		}
		// teamMember is true whenever the player is not the room's leader.
		Pvp.LogicManage.getLogicManage.teamMember = moderator != KartOptions.Instance.DefaultUserSN;
		EventSystem.RaiseSetRoomPlayerInfoLst();
	}

	public static bool RushRoomInResponse(RushPacket packet)
	{
		RoomInPacket p = packet as RoomInPacket;
		// Loading stops before the test, so it stops on a failure too.
		RushUIManager.Instance.StopLoading("RRoomIn");
		if (p == null || p.Response != OK) return Fail(p == null ? NO_REPLY : p.Response);
		FillRoom(p.ModeratorsID, p.userID, p.Name, p.Character, p.Kart, p.Ready, p.RushPoint, p.Slot, p.Lucci, p.RecentGrade, p.vipLevel, p.infos);
		userData.Instance.mWaitRoomData.TrackIndex = p.Track;
		userData.Instance.mWaitRoomData.GameMode = p.GameMode;
		userData.Instance.mWaitRoomData.RoomNumber = p.RoomNumberServer;
		userData.Instance.mWaitRoomData.RoomTicket = p.RoomTicketServer;
		// Matching is off unless isMatch is exactly 1.
		KartOptions.Instance.m_bNoMatching = p.isMatch != 1;
		// QuickStartRoom hides the spinner and opens the screen for the chosen race type.
		return QuickStartRoom();
	}

	/// <summary>
	/// The room again after a race.
	/// </summary>
	public static bool RushRoomInforResponse(RushPacket packet)
	{
		RoomInforPacket p = packet as RoomInforPacket;
		if (p == null || p.Response != OK) return Fail(p == null ? NO_REPLY : p.Response);
		// bInGame is cleared before the room is refilled.
		userData.Instance.mWaitRoomData.bInGame = false;
		FillRoom(p.ModeratorsID, p.userID, p.Name, p.Character, p.Kart, p.Ready, p.RushPoint, p.Slot, p.Lucci, p.RecentGrade, p.vipLevel, p.infos);
		userData.Instance.mWaitRoomData.TrackIndex = p.Track;
		userData.Instance.mWaitRoomData.GameMode = p.GameMode;
		return true;
	}

	/// <summary>
	/// A team room joined (a friend's invite): its screen opens.
	/// </summary>
	public static bool RushRoomJoinResponse(RushPacket packet)
	{
		RJoinRoomPacket p = packet as RJoinRoomPacket;
		if (p == null || p.Response != OK)
		{
			// A refusal shows CANT_ENTER_ROOM, and Fail gets NO_REPLY, so the server code is not
			// shown and only one box appears.
			EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("CANT_ENTER_ROOM"), POPUP_MSG_TYPE.OK);
			return Fail(NO_REPLY);
		}
		FillRoom(p.ModeratorsID, p.userID, p.Name, p.Character, p.Kart, p.Ready, p.RushPoint, p.Slot, p.Lucci, p.RecentGrade, p.vipLevel, p.infos);
		userData.Instance.mWaitRoomData.TrackIndex = p.Track;
		userData.Instance.mWaitRoomData.GameMode = p.GameMode;
		userData.Instance.mWaitRoomData.RoomNumber = p.roomNo;
		userData.Instance.mWaitRoomData.RoomTicket = p.roomKey;
		// roomIn goes back to false, so a later relay login takes the room-in path instead of
		// joining.
		Pvp.LogicManage.getLogicManage.roomIn = false;
		return QuickStartRoom();
	}

	/// <summary>
	/// Another player came into the room.
	/// </summary>
	public static bool RushRoomInResponse2(RushPacket packet)
	{
		RoomInResponse2Packet p = packet as RoomInResponse2Packet;
		if (p == null) return false;
		// The newcomer replaces whatever held that slot and is never the moderator here.
		MultiUserData user = new MultiUserData(false, p.userID, p.Name, p.Character, p.Kart, 0, 0, 255, 255, 255, 255, p.Ready, p.RushPoint, p.Slot, 0, p.Lucci, p.RecentGrade, p.vipLevel);
		user.info = p.info;
		userData.Instance.mUserDataDict[p.Slot] = user;
		EventSystem.RaiseSetRoomPlayerInfoLst();
		return true;
	}

	/// <summary>
	/// The player left the room.
	/// </summary>
	public static bool RushRoomOutResponse(RushPacket packet)
	{
		RoomOutPacket p = packet as RoomOutPacket;
		if (p == null || p.Response != OK) return Fail(p == null ? NO_REPLY : p.Response);
		userData.Instance.mUserDataDict.Clear();
		userData.Instance.mWaitRoomData.RoomNumber = 0;
		EventSystem.RaiseOutRoom();
		return true;
	}

	/// <summary>
	/// Another player left; the room may have a new leader.
	/// </summary>
	public static bool RushRoomOutResponse2(RushPacket packet)
	{
		RoomOutResponse2Packet p = packet as RoomOutResponse2Packet;
		if (p == null) return false;
		// The loop walks a copy, because removing from the dictionary while enumerating it would
		// throw. Every player who stays has their moderator flag recomputed from the new leader
		// id.
		foreach (KeyValuePair<int, MultiUserData> user in new Dictionary<int, MultiUserData>(userData.Instance.mUserDataDict))
		{
			if (user.Value.UserID == p.OutUserID)
			{
				userData.Instance.mUserDataDict.Remove(user.Key);
			}
			else
			{
				user.Value.Moderators = user.Value.UserID == p.ModeratorsUserID ? 1 : 0;
			}
		}
		Pvp.LogicManage.getLogicManage.teamMember = p.ModeratorsUserID != KartOptions.Instance.DefaultUserSN;
		EventSystem.RaiseSetRoomPlayerInfoLst();
		return true;
	}

	public static bool RushReadyChangeResponse(RushPacket packet)
	{
		ReadyChangePacket p = packet as ReadyChangePacket;
		if (p == null || p.Response != OK) return false;
		foreach (MultiUserData user in userData.Instance.mUserDataDict.Values)
		{
			// User ids are compared ignoring case here, while FillRoom compares them exactly.
			if (string.Compare(user.UserID, p.userID, true) == 0)
			{
				user.Ready = p.Ready;
			}
		}
		EventSystem.RaiseSetRoomPlayerInfoLst();
		return true;
	}

	/// <summary>
	/// The race starts on the track the room chose.
	/// </summary>
	public static bool RushGameStartResponse(RushPacket packet)
	{
		GameStartPacket p = packet as GameStartPacket;
		if (p == null || p.Response != OK) return false;
		userData.Instance.mWaitRoomData.bInGame = true;
		userData.Instance.mWaitRoomData.TrackIndex = p.Track;
		userData.Instance.mWaitRoomData.GameMode = p.Mode;
		// StartTime holds Unity's Time.time at the moment the start reply arrives.
		userData.Instance.mWaitRoomData.StartTime = Time.time;
		EventSystem.MacthStart();
		return true;
	}

	/// <summary>
	/// A room race's end: the wins and losses, kept with the room.
	/// </summary>
	public static bool RushGameEndResponse(RushPacket packet)
	{
		GameEndPacket p = packet as GameEndPacket;
		if (p == null || p.Response != OK) return false;
		KartOptions.Instance.MultiWin = p.Win;
		KartOptions.Instance.MultiLose = p.Lose;
		// The whole end packet is kept with the room data for the result screen.
		userData.Instance.mWaitRoomData.match_result = p;
		userData.Instance.mWaitRoomData.bInGame = false;
		EventSystem.RaiseGameResult();
		return true;
	}

	public static bool RushTrackChangeResponse(RushPacket packet)
	{
		TrackChangePacket p = packet as TrackChangePacket;
		// Reports the result only, and stores nothing.
		return p != null && p.result == OK;
	}

	/// <summary>
	/// A room was made on the relay server.
	/// </summary>
	public static bool RushCreateRoomInRelayResponse(RushPacket packet)
	{
		RRoomCreatePacket p = packet as RRoomCreatePacket;
		// Loading stops before the test, so a failure stops it too.
		RushUIManager.Instance.StopLoading("RoomCreate");
		if (p == null || p.Response != OK) return Fail(p == null ? NO_REPLY : p.Response);
		EventSystem.RaiseEnterRoom();
		return true;
	}

	/// <summary>
	/// The relay server and room to join: the relay login follows.
	/// </summary>
	public static bool RushCheckInRoomResponse(RushPacket packet)
	{
		GCheckInPacket p = packet as GCheckInPacket;
		// No response code is read, so any check-in packet sets the relay address and room key.
		// roomIn set to true makes the relay login reply send the join request.
		if (p == null) return Fail(NO_REPLY);
		SelriRex.LoginManager.RELAY_SERVER_IP = p.IP;
		SelriRex.LoginManager.RELAY_SERVER_PORT = p.Port;
		Pvp.LogicManage.getLogicManage.roomKey = p.RoomKey;
		Pvp.LogicManage.getLogicManage.roomIn = true;
		KartPacketRequest.RushLoginInRelayRequest();
		return true;
	}

	/// <summary>
	/// A room found (or made) by the quick start: the relay login follows.
	/// </summary>
	public static bool RushQuickInRoomResponse(RushPacket packet)
	{
		GQucikInPacket p = packet as GQucikInPacket;
		if (p == null || p.Response != OK) return Fail(p == null ? NO_REPLY : p.Response);
		SelriRex.LoginManager.RELAY_SERVER_IP = p.IP;
		SelriRex.LoginManager.RELAY_SERVER_PORT = p.Port;
		// roomIn is left as it was, so the relay login reply follows whatever path it already
		// holds.
		Pvp.LogicManage.getLogicManage.roomNo = p.number;
		Pvp.LogicManage.getLogicManage.roomKey = p.ticket;
		KartPacketRequest.RushLoginInRelayRequest();
		return true;
	}

	/// <summary>
	/// Logged in on the relay: the room is joined (an invite) or entered.
	/// </summary>
	public static bool RushLoginInRelayResponse(RushPacket packet)
	{
		RLoginPacket p = packet as RLoginPacket;
		RushUIManager.Instance.StopLoading("RLogin");
		// isLoggingRelay is cleared before the test, so a failed relay login does not leave it
		// set.
		Logic_Manager.Instance.isLoggingRelay = false;
		if (p == null || p.Response != OK)
		{
			EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("CANT_ENTER_ROOM"), POPUP_MSG_TYPE.OK);
			return Fail(NO_REPLY);
		}
		// roomIn picks the path. True joins the room (check-in or invite), and false enters it by
		// room-in.
		if (Pvp.LogicManage.getLogicManage.roomIn)
		{
			KartPacketRequest.RushJoinRequest();
		}
		else
		{
			KartPacketRequest.RushRoomInRequest();
		}
		return true;
	}

	/// <summary>
	/// Logged in on the notify server (invites and friend notices come that way).
	/// </summary>
	public static bool RushLoginInNotifyResponse(RushPacket packet)
	{
		NLoginPacket p = packet as NLoginPacket;
		return p != null && p.Response == OK;
	}

	public static bool RushQuickMatchGameResponse(RushPacket packet)
	{
		QuickMatchGamePacket p = packet as QuickMatchGamePacket;
		if (p == null || p.m_Result != OK) return false;
		// m_bMatched goes to the listener. A non-zero result returns false without any event.
		EventSystem.RaiseOnGameMatchResultRecv(p.m_bMatched);
		return true;
	}

	/// <summary>
	/// The karts of the players of a ranked room, to show before the race.
	/// </summary>
	public static bool RoomInRPKartsResponse(RushPacket packet)
	{
		RoomInRPKarts p = packet as RoomInRPKarts;
		if (p == null) return false;
		EventSystem.RaiseRoomInRPKartsResp(p);
		return true;
	}
	#endregion

	#region 邀请与通知
	/// <summary>
	/// A friend invites the player into a room: on yes, the player goes to it through the relay.
	/// </summary>
	private static void Invited(string name, long roomNo, long roomKey)
	{
		// The callback runs only when the player picks yes. It captures roomNo and roomKey, sets
		// roomIn so the relay login reply joins, and starts the relay login.
		EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("INVITE_RECEIVED"), name), POPUP_MSG_TYPE.YESORNO, 0f, delegate
		{
			Pvp.LogicManage.getLogicManage.roomNo = roomNo;
			Pvp.LogicManage.getLogicManage.roomKey = roomKey;
			Pvp.LogicManage.getLogicManage.roomIn = true;
			KartPacketRequest.RushLoginInRelayRequest();
		});
	}

	public static bool RushInviteResponse(RushPacket packet)
	{
		NInviteResponsePacket p = packet as NInviteResponsePacket;
		if (p == null) return false;
		// Both invite notices go through Invited the same way.
		Invited(p.name, p.roomNo, p.roomKey);
		return true;
	}

	public static bool RushInviteListResponse(RushPacket packet)
	{
		NInviteListResponsePacket p = packet as NInviteListResponsePacket;
		if (p == null) return false;
		Invited(p.name, p.roomNo, p.roomKey);
		return true;
	}

	public static bool RushReceiveInviteMatchResponse(RushPacket packet)
	{
		ReceiveMatchInvitePacket p = packet as ReceiveMatchInvitePacket;
		if (p == null) return false;
		EventSystem.RaiseInviteMsgReceived(p);
		return true;
	}

	public static bool RushInviteMathcFriendResponse(RushPacket packet)
	{
		InviteMatchFriendPacket p = packet as InviteMatchFriendPacket;
		if (p == null) return false;
		// RaiseOnInviteSendFinish fires for both outcomes, and the return value carries the
		// result.
		EventSystem.RaiseOnInviteSendFinish();
		return p.m_Result == OK;
	}

	/// <summary>
	/// An invited friend said no.
	/// </summary>
	public static bool RushInviteFriendRejectResponse(RushPacket packet)
	{
		GRejectCheckInNotifyPacket p = packet as GRejectCheckInNotifyPacket;
		if (p == null) return false;
		EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("FRIEND_REFUSE"), p.username), POPUP_MSG_TYPE.Tip, 1f);
		return true;
	}

	/// <summary>
	/// Someone asked to be the player's friend: the friend badge is asked for again.
	/// </summary>
	public static bool RushApplyInNotifyResponse(RushPacket packet)
	{
		NApplyPacket p = packet as NApplyPacket;
		if (p == null) return false;
		// The friend count is asked for again whether or not the notice's response is OK. The
		// handler below does the same for answered requests.
		KartPacketRequest.RushGetFriendsCount();
		return p.Response == OK;
	}

	/// <summary>
	/// The player's own friend request was answered: the friends are asked for again.
	/// </summary>
	public static bool RushApplyInNotifyResponseMine(RushPacket packet)
	{
		NMineApplyPacket p = packet as NMineApplyPacket;
		if (p == null) return false;
		KartPacketRequest.RushGetFriendsCount();
		return p.Response == OK;
	}

	public static bool RushRefreshTopMsgResponse(RushPacket packet)
	{
		TopMsgPacket p = packet as TopMsgPacket;
		return p != null && p.result == OK;
	}

	/// <summary>
	/// Another player's card, asked for from a ranking or a race.
	/// </summary>
	public static bool RushRankerInfoResponse(RushPacket packet)
	{
		RankerInfoPacket p = packet as RankerInfoPacket;
		if (p == null) return Fail(NO_REPLY);
		// Only the user id is passed on. The card itself comes from whatever the event's listener
		// requests.
		EventSystem.RaiseFriendStrangerDetailReq(p.userId);
		return true;
	}
	#endregion

	#region 旧商店与强化
	public static bool RushLucciItemBuyResponse(RushPacket packet)
	{
		LucciItemBuyPacket p = packet as LucciItemBuyPacket;
		// This packet compares its result with RushPacket.Result.RES_SUCCESS instead of OK.
		if (p == null || p.result != RushPacket.Result.RES_SUCCESS)
		{
			EventSystem.RaiseOnBuyFailed();
			return false;
		}
		if (p.m_RushItem != null)
		{
			// A reply without an item still counts as a successful buy.
			GarageManager.Instance.AddRushItem(p.m_RushItem);
		}
		EventSystem.RaiseOnBuySucceed();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	/// <summary>
	/// How many money and oil buys the day has seen.
	/// </summary>
	public static bool RushMoneyShopCheckResponse(RushPacket packet)
	{
		RushMoneyShopCheckPacket p = packet as RushMoneyShopCheckPacket;
		if (p == null) return false;
		EventSystem.RaiseFinishCheckLimits(p.MoneyCount, p.OilCount);
		return true;
	}

	public static bool RushBuyItemLimitResponse(RushPacket packet)
	{
		GBuyItemLimitPacket p = packet as GBuyItemLimitPacket;
		if (p == null || p.result != OK) return Fail(p == null ? NO_REPLY : p.result);
		Money(p.gold, p.silver);
		// The money shop receives the product id and its new buy count.
		EventSystem.RaiseRefreshMoneyShop(p.productId, p.newCount);
		EventSystem.RaiseOnLimitBuySucceed();
		return true;
	}

	public static bool RushPVEMatchItemResponse(RushPacket packet)
	{
		PVEMatchItemPacket p = packet as PVEMatchItemPacket;
		if (p == null || p.result != RushPacket.Result.RES_SUCCESS) return Fail(NO_REPLY);
		Money(p.lucci, p.silver);
		EventSystem.RaiseRefreshPVEMatchItem();
		return true;
	}

	public static bool RushPVERandomItemResponse(RushPacket packet)
	{
		PVERandomItemPacket p = packet as PVERandomItemPacket;
		if (p == null || p.result != RushPacket.Result.RES_SUCCESS) return Fail(NO_REPLY);
		Money(p.lucci, p.silver);
		// The stored random items are reset before id1 and id2 are added.
		userData.Instance.mWaitRoomData.ResetRandomItems();
		userData.Instance.mWaitRoomData.AddRandomItem(p.id1);
		userData.Instance.mWaitRoomData.AddRandomItem(p.id2);
		EventSystem.RaiseRefreshPVERandomItem();
		return true;
	}

	/// <summary>
	/// An item strengthened to a new level (the packet tells its screens itself).
	/// </summary>
	public static bool RushStrengthItemResponse(RushPacket packet)
	{
		ItemStrengthPacket p = packet as ItemStrengthPacket;
		if (p == null || p.result != OK)
		{
			EventSystem.RaiseOnStrengthFailed();
			return false;
		}
		// Only the local record's level changes. An unknown uid is skipped, but Lucci and the
		// events still follow.
		RushItemInfo info = GarageManager.Instance.GetRushItemByUid(p.Uid);
		if (info != null)
		{
			info.iItemLvl = p.level;
		}
		KartOptions.Instance.Lucci = p.lucci;
		EventSystem.RaiseOnStrengthSucceed();
		EventSystem.RaiseRefreshTop();
		return true;
	}

	/// <summary>
	/// Two karts ranked up into a new one.
	/// </summary>
	public static bool RushRankUpItemResponse(RushPacket packet)
	{
		GRankUpItemPacket p = packet as GRankUpItemPacket;
		if (p == null || p.result != RushPacket.Result.RES_SUCCESS)
		{
			EventSystem.RaiseRankUpFailed();
			return false;
		}
		// Both source karts are removed before the new one is added.
		GarageManager.Instance.RemoveRushItem(p.srcCarUid);
		GarageManager.Instance.RemoveRushItem(p.subCarUid);
		RushItemInfo info = new RushItemInfo();
		info.iUniqueId = p.newCarUid;
		info.iItemId = p.newCarItemId;
		// Only id, attack, defence and the three skills are set. The other fields keep
		// RushItemInfo's defaults.
		info.iAttackPoint = p.attackPoint;
		info.iDefencePoint = p.defencePoint;
		info.iSkill1 = p.skill1;
		info.iSkill2 = p.skill2;
		info.iSkill3 = p.skill3;
		GarageManager.Instance.AddRushItem(info);
		KartOptions.Instance.Lucci = p.gold;
		KartOptions.Instance.RankGem = p.gem;
		// If the worn kart was one of the two consumed, the new kart is put on.
		if (KartOptions.Instance.KartBody == p.srcCarUid || KartOptions.Instance.KartBody == p.subCarUid)
		{
			KartOptions.Instance.PutOnEquip(p.newCarUid);
		}
		EventSystem.RaiseRankUpSucceed(p.newCarUid);
		EventSystem.RaiseRefreshTop();
		return true;
	}

	public static bool RushUpgradeSkillResponse(RushPacket packet)
	{
		UpgradeSkillPacket p = packet as UpgradeSkillPacket;
		if (p == null || p.result != RushPacket.Result.RES_SUCCESS) return Fail(NO_REPLY);
		EventSystem.RaiseRespUpgradeSkill(p);
		return true;
	}

	public static bool RushAddItemAttrPointResponse(RushPacket packet)
	{
		AddItemAttrPointPacket p = packet as AddItemAttrPointPacket;
		if (p == null || p.result != RushPacket.Result.RES_SUCCESS) return Fail(NO_REPLY);
		RushItemInfo info = GarageManager.Instance.GetRushItemByUid(p.item_idx);
		if (info != null)
		{
			// The reply's values are added to the current points, so speed 10 with speed_add 3
			// gives 13.
			info.iSpeedPoint += p.speed_add;
			info.iAttackPoint += p.attack_add;
			info.iDefencePoint += p.defense_add;
		}
		EventSystem.RaiseRespAddItemAttrPoint(p);
		return true;
	}

	/// <summary>
	/// The kart and driver the legacy server put on.
	/// </summary>
	public static bool RushChangeKartCharacterResponse(RushPacket packet)
	{
		RushChangeKartCharacter p = packet as RushChangeKartCharacter;
		if (p == null || p.result != OK) return false;
		// All four worn ids are replaced before ReloadEquipment runs.
		KartOptions.Instance.Character = p.character;
		KartOptions.Instance.KartBody = p.body;
		KartOptions.Instance.KartEngine = p.engine;
		KartOptions.Instance.KartTire = p.tire;
		KartOptions.Instance.ReloadEquipment();
		EventSystem.RaiseChangeKartSuccess();
		return true;
	}

	public static bool RushQAGetResponse(RushPacket packet)
	{
		RushQAGetPacket p = packet as RushQAGetPacket;
		if (p == null || p.result != RushPacket.Result.RES_SUCCESS) return false;
		// The survey's window opens with its questions (it listens from its Awake on).
		EventSystem.RaiseWindowVisible(UISTATE.QUESTION, true);
		EventSystem.RaiseQuestionReceived(p.questions);
		return true;
	}

	/// <summary>
	/// The questionnaire's answers taken (the packet books its reward itself).
	/// </summary>
	public static bool RushQAResponse(RushPacket packet)
	{
		// Any packet of that type counts as success, and no result field is read.
		return packet is RushQAPacket;
	}
	#endregion
}
