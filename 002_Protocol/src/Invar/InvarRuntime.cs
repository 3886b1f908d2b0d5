/*
 * Maps alias strings to C# types and defines an attribute that tags a method or field with two
 * strings. InvarRule keeps its two constructor arguments in private fields exposed through the
 * read-write properties T and S. InvarRuntime holds three static builders: one for primitive and
 * container aliases, one for enum aliases, and one for struct aliases from the Protocol and
 * Test.Abc namespaces. Each builder returns a new dictionary on every call and they share no
 * state, so they need no particular call order and each caller gets its own mutable copy.
 */
using System;
using System.Collections.Generic;

namespace Invar {
    /// <summary>
    /// AllowMultiple = false lets a method or field carry at most one InvarRule, and placing it on
    /// any other member kind, such as a property or a class, is a compile error.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Field, AllowMultiple = false)]
    public class InvarRule : System.Attribute {
        /// <summary>
        /// Backing field for T, written by the constructor and by the T setter.
        /// </summary>
        private string _invarType;
        /// <summary>
        /// Backing field for S, written by the constructor and by the S setter.
        /// </summary>
        private string _shortName;

        /// <summary>
        /// Stores both arguments as given, with no check, so null or empty strings are kept; the
        /// first argument becomes T and the second becomes S.
        /// </summary>
        public InvarRule(string T, string S) {
            this._invarType = T;
            this._shortName = S;
        }

        /// <summary>
        /// Because S and T are public read-write properties, they can also be set as named
        /// arguments where the attribute is applied, and that overrides the positional value.
        /// Setting one on an instance read through reflection changes only that object, since each
        /// GetCustomAttributes call builds new attribute instances.
        /// </summary>
        public string S {
            get { return _shortName; }
            set { _shortName = value; }
        }

        /// <summary>
        /// Returns the first constructor argument unless it was later reassigned through this
        /// setter or a named argument.
        /// </summary>
        public string T {
            get { return _invarType; }
            set { _invarType = value; }
        }
    }

    /// <summary>
    /// Sealed, and its three alias builders are private static methods, so the alias tables are
    /// reached only from code inside this class.
    /// </summary>
    public sealed class InvarRuntime {
        
        /// <summary>
        /// Builds a new table from primitive and container alias names to C# types. Keys use the
        /// default case-sensitive comparer, so "Int32" finds nothing. Looking up an absent key with
        /// the indexer throws KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        static Dictionary<string, Type> aliasBasic() {
            Dictionary<string, Type> ret = new Dictionary<string, Type>();

            // Signed aliases give their bit width: int8 is sbyte, covering -128 to 127, while the
            // unsigned uint8 below is byte, covering 0 to 255.
            ret.Add("int8", typeof(sbyte));
            ret.Add("int16", typeof(short));
            ret.Add("int32", typeof(int));
            ret.Add("int64", typeof(long));
            ret.Add("uint8", typeof(byte));
            ret.Add("uint16", typeof(ushort));
            ret.Add("uint32", typeof(uint));
            ret.Add("uint64", typeof(ulong));
            // float is 32-bit single precision and double is 64-bit double precision, as in C#.
            ret.Add("float", typeof(float));
            ret.Add("double", typeof(double));
            // string is the only reference type among the scalar aliases, so a value resolved
            // through it may be null where the numeric and bool entries cannot.
            ret.Add("string", typeof(string));
            ret.Add("bool", typeof(bool));
            // vec and map hold open generic definitions, not usable types, and a caller must close
            // them with Type.MakeGenericType. For example, vec with the int32 entry gives
            // typeof(List<>).MakeGenericType(typeof(int)), which is List<int>. map needs two type
            // arguments, so int32 and string give Dictionary<int, string>. Calling
            // Activator.CreateInstance on the open form throws.
            ret.Add("vec", typeof(List<>));
            ret.Add("map", typeof(Dictionary<,>));

            return ret;
        }

        /// <summary>
        /// Builds a new table with a single enum alias. Add throws ArgumentException on a repeated
        /// key, so listing an alias twice would make every call fail at that point.
        /// </summary>
        static Dictionary<string, Type> aliasEnum() {
            Dictionary<string, Type> ret = new Dictionary<string, Type>();

            // The key is the enum's simple name while the type lives in Test.Abc, so the namespace
            // plays no part in the lookup.
            ret.Add("Gender", typeof(Test.Abc.Gender));

            // Returns the new table, which the caller then owns and may change without affecting
            // later calls.
            return ret;
        }

        /// <summary>
        /// Builds a new table from message and config struct names to their types. Each key equals
        /// its type's simple name, so two types with the same simple name in different namespaces
        /// cannot both be listed, because Add would throw ArgumentException on the second.
        /// </summary>
        static Dictionary<string, Type> aliasStruct() {
            Dictionary<string, Type> ret = new Dictionary<string, Type>();

            // Entries mostly come in Req and Rep pairs. Insertion order does not affect dictionary
            // lookups, so the pairs can be reordered freely.
            ret.Add("AcceptAttachmentReq", typeof(Protocol.AcceptAttachmentReq));
            ret.Add("AcceptAttachmentRep", typeof(Protocol.AcceptAttachmentRep));
            ret.Add("AchievementReq", typeof(Protocol.AchievementReq));
            ret.Add("AchievementRep", typeof(Protocol.AchievementRep));
            ret.Add("AchievementInfo", typeof(Protocol.AchievementInfo));
            ret.Add("AchievementDoReq", typeof(Protocol.AchievementDoReq));
            ret.Add("AchievementDoRep", typeof(Protocol.AchievementDoRep));
            ret.Add("BuyGameItemReq", typeof(Protocol.BuyGameItemReq));
            ret.Add("BuyGameItemRep", typeof(Protocol.BuyGameItemRep));
            ret.Add("BuyItemCountReq", typeof(Protocol.BuyItemCountReq));
            ret.Add("BuyItemCountRep", typeof(Protocol.BuyItemCountRep));
            ret.Add("BuyOilMoneyReq", typeof(Protocol.BuyOilMoneyReq));
            ret.Add("BuyOilMoneyRep", typeof(Protocol.BuyOilMoneyRep));
            ret.Add("ChangeKartReq", typeof(Protocol.ChangeKartReq));
            ret.Add("ChangeKartRep", typeof(Protocol.ChangeKartRep));
            ret.Add("ConfigReq", typeof(Protocol.ConfigReq));
            ret.Add("ConfigRep", typeof(Protocol.ConfigRep));
            // The t_conf_ keys keep their underscores and lower case to match the type names
            // exactly, so lookups must use that same spelling.
            ret.Add("t_conf_attribute_point", typeof(Protocol.t_conf_attribute_point));
            ret.Add("t_conf_bingo", typeof(Protocol.t_conf_bingo));
            ret.Add("t_conf_bingo_treasure", typeof(Protocol.t_conf_bingo_treasure));
            ret.Add("t_conf_composition", typeof(Protocol.t_conf_composition));
            ret.Add("t_conf_const", typeof(Protocol.t_conf_const));
            ret.Add("t_conf_decomposition", typeof(Protocol.t_conf_decomposition));
            ret.Add("t_conf_egg", typeof(Protocol.t_conf_egg));
            ret.Add("t_conf_game_item_probability", typeof(Protocol.t_conf_game_item_probability));
            ret.Add("t_conf_item", typeof(Protocol.t_conf_item));
            ret.Add("t_conf_item_upgrade", typeof(Protocol.t_conf_item_upgrade));
            ret.Add("t_conf_kart_definition", typeof(Protocol.t_conf_kart_definition));
            ret.Add("t_conf_login_reward", typeof(Protocol.t_conf_login_reward));
            ret.Add("t_conf_mail", typeof(Protocol.t_conf_mail));
            ret.Add("t_conf_match_item", typeof(Protocol.t_conf_match_item));
            ret.Add("t_conf_notice", typeof(Protocol.t_conf_notice));
            ret.Add("t_conf_oil_money", typeof(Protocol.t_conf_oil_money));
            ret.Add("t_conf_pve", typeof(Protocol.t_conf_pve));
            ret.Add("t_conf_pve_point", typeof(Protocol.t_conf_pve_point));
            ret.Add("t_conf_questionnaire", typeof(Protocol.t_conf_questionnaire));
            ret.Add("t_conf_shop", typeof(Protocol.t_conf_shop));
            ret.Add("t_conf_skill", typeof(Protocol.t_conf_skill));
            ret.Add("t_conf_skill_random", typeof(Protocol.t_conf_skill_random));
            ret.Add("t_conf_skill_treasure", typeof(Protocol.t_conf_skill_treasure));
            ret.Add("t_conf_speed_force", typeof(Protocol.t_conf_speed_force));
            ret.Add("t_conf_track_definition", typeof(Protocol.t_conf_track_definition));
            ret.Add("t_conf_treasure", typeof(Protocol.t_conf_treasure));
            ret.Add("t_conf_treasure_const", typeof(Protocol.t_conf_treasure_const));
            ret.Add("t_conf_treasure_in_item", typeof(Protocol.t_conf_treasure_in_item));
            ret.Add("t_conf_user_level", typeof(Protocol.t_conf_user_level));
            ret.Add("t_conf_kart_level", typeof(Protocol.t_conf_kart_level));
            ret.Add("t_conf_kart_system_group", typeof(Protocol.t_conf_kart_system_group));
            ret.Add("t_conf_kart_system_level", typeof(Protocol.t_conf_kart_system_level));
            ret.Add("t_conf_pve_ai", typeof(Protocol.t_conf_pve_ai));
            ret.Add("t_conf_item_fall_address", typeof(Protocol.t_conf_item_fall_address));
            ret.Add("t_conf_mall", typeof(Protocol.t_conf_mall));
            ret.Add("t_conf_mall_package", typeof(Protocol.t_conf_mall_package));
            ret.Add("t_conf_mission", typeof(Protocol.t_conf_mission));
            ret.Add("t_conf_vip", typeof(Protocol.t_conf_vip));
            ret.Add("t_conf_face", typeof(Protocol.t_conf_face));
            ret.Add("t_conf_achievement", typeof(Protocol.t_conf_achievement));
            ret.Add("CupRankingReq", typeof(Protocol.CupRankingReq));
            ret.Add("CupRankingRep", typeof(Protocol.CupRankingRep));
            ret.Add("RankingUserInfo", typeof(Protocol.RankingUserInfo));
            ret.Add("RankingAwardInfo", typeof(Protocol.RankingAwardInfo));
            ret.Add("DeleteMailReq", typeof(Protocol.DeleteMailReq));
            ret.Add("DeleteMailRep", typeof(Protocol.DeleteMailRep));
            ret.Add("ExchangeKartReq", typeof(Protocol.ExchangeKartReq));
            ret.Add("ExchangeKartRep", typeof(Protocol.ExchangeKartRep));
            // TestBasic is the only struct here taken from Test.Abc rather than Protocol, and like
            // the others its key carries no namespace.
            ret.Add("TestBasic", typeof(Test.Abc.TestBasic));
            ret.Add("FaceReq", typeof(Protocol.FaceReq));
            ret.Add("FaceRep", typeof(Protocol.FaceRep));
            ret.Add("FriendAgreeReq", typeof(Protocol.FriendAgreeReq));
            ret.Add("FriendAgreeRep", typeof(Protocol.FriendAgreeRep));
            ret.Add("FriendAskReq", typeof(Protocol.FriendAskReq));
            ret.Add("FriendAskRep", typeof(Protocol.FriendAskRep));
            ret.Add("FriendDeleteReq", typeof(Protocol.FriendDeleteReq));
            ret.Add("FriendDeleteRep", typeof(Protocol.FriendDeleteRep));
            ret.Add("FriendRefuseReq", typeof(Protocol.FriendRefuseReq));
            ret.Add("FriendRefuseRep", typeof(Protocol.FriendRefuseRep));
            ret.Add("GetFriendAskCountReq", typeof(Protocol.GetFriendAskCountReq));
            ret.Add("GetFriendAskCountRep", typeof(Protocol.GetFriendAskCountRep));
            ret.Add("GetFriendListReq", typeof(Protocol.GetFriendListReq));
            ret.Add("GetFriendListRep", typeof(Protocol.GetFriendListRep));
            ret.Add("FriendInfo", typeof(Protocol.FriendInfo));
            ret.Add("GetInfoReq", typeof(Protocol.GetInfoReq));
            ret.Add("GetInfoRep", typeof(Protocol.GetInfoRep));
            ret.Add("UserItem", typeof(Protocol.UserItem));
            ret.Add("UserItemCount", typeof(Protocol.UserItemCount));
            ret.Add("UserPves", typeof(Protocol.UserPves));
            ret.Add("UserPve", typeof(Protocol.UserPve));
            ret.Add("UserPveDetail", typeof(Protocol.UserPveDetail));
            ret.Add("GetMailListReq", typeof(Protocol.GetMailListReq));
            ret.Add("GetMailListRep", typeof(Protocol.GetMailListRep));
            ret.Add("MailInfo", typeof(Protocol.MailInfo));
            ret.Add("GetNewMailCountReq", typeof(Protocol.GetNewMailCountReq));
            ret.Add("GetNewMailCountRep", typeof(Protocol.GetNewMailCountRep));
            ret.Add("GetPartnerListReq", typeof(Protocol.GetPartnerListReq));
            ret.Add("GetPartnerListRep", typeof(Protocol.GetPartnerListRep));
            ret.Add("ItemReq", typeof(Protocol.ItemReq));
            ret.Add("ItemRep", typeof(Protocol.ItemRep));
            ret.Add("KartPortReq", typeof(Protocol.KartPortReq));
            ret.Add("KartPortRep", typeof(Protocol.KartPortRep));
            ret.Add("LoginReq", typeof(Protocol.LoginReq));
            ret.Add("LoginRep", typeof(Protocol.LoginRep));
            ret.Add("LottoReq", typeof(Protocol.LottoReq));
            ret.Add("LottoRep", typeof(Protocol.LottoRep));
            ret.Add("LottoDoReq", typeof(Protocol.LottoDoReq));
            ret.Add("LottoDoRep", typeof(Protocol.LottoDoRep));
            ret.Add("LottoAwardInfo", typeof(Protocol.LottoAwardInfo));
            ret.Add("MallDoReq", typeof(Protocol.MallDoReq));
            ret.Add("MallDoRep", typeof(Protocol.MallDoRep));
            ret.Add("MissionReq", typeof(Protocol.MissionReq));
            ret.Add("MissionRep", typeof(Protocol.MissionRep));
            ret.Add("MissionInfo", typeof(Protocol.MissionInfo));
            ret.Add("MissionDoReq", typeof(Protocol.MissionDoReq));
            ret.Add("MissionDoRep", typeof(Protocol.MissionDoRep));
            ret.Add("PveBeginReq", typeof(Protocol.PveBeginReq));
            ret.Add("PveBeginRep", typeof(Protocol.PveBeginRep));
            ret.Add("PveEndReq", typeof(Protocol.PveEndReq));
            ret.Add("PveEndRep", typeof(Protocol.PveEndRep));
            ret.Add("PvpResultReq", typeof(Protocol.PvpResultReq));
            ret.Add("PvpResultRep", typeof(Protocol.PvpResultRep));
            ret.Add("PvpTeamResultReq", typeof(Protocol.PvpTeamResultReq));
            ret.Add("PvpTeamResultRep", typeof(Protocol.PvpTeamResultRep));
            ret.Add("ReadMailReq", typeof(Protocol.ReadMailReq));
            ret.Add("ReadMailRep", typeof(Protocol.ReadMailRep));
            ret.Add("RegisterReq", typeof(Protocol.RegisterReq));
            ret.Add("RegisterRep", typeof(Protocol.RegisterRep));
            ret.Add("SaleItemReq", typeof(Protocol.SaleItemReq));
            ret.Add("SaleItemRep", typeof(Protocol.SaleItemRep));
            ret.Add("SearchUserReq", typeof(Protocol.SearchUserReq));
            ret.Add("SearchUserRep", typeof(Protocol.SearchUserRep));
            ret.Add("SearchUserInfo", typeof(Protocol.SearchUserInfo));
            ret.Add("SendPowerReq", typeof(Protocol.SendPowerReq));
            ret.Add("SendPowerRep", typeof(Protocol.SendPowerRep));
            ret.Add("UpdateNameReq", typeof(Protocol.UpdateNameReq));
            ret.Add("UpdateNameRep", typeof(Protocol.UpdateNameRep));
            ret.Add("UpgradePACReq", typeof(Protocol.UpgradePACReq));
            ret.Add("UpgradePACRep", typeof(Protocol.UpgradePACRep));
            ret.Add("UpgradeStarReq", typeof(Protocol.UpgradeStarReq));
            ret.Add("UpgradeStarRep", typeof(Protocol.UpgradeStarRep));
            ret.Add("UseGameItemReq", typeof(Protocol.UseGameItemReq));
            ret.Add("UseGameItemRep", typeof(Protocol.UseGameItemRep));
            ret.Add("UseItemReq", typeof(Protocol.UseItemReq));
            ret.Add("UseItemRep", typeof(Protocol.UseItemRep));

            // Hands back the freshly built table, so changes a caller makes to it never reach
            // later calls, which rebuild every entry.
            return ret;
        }
        
    }
}
