/*
 * Decodes, encodes, copies and prints one packet that holds an int32 code followed by 31
 * configuration collections: 19 lists and 12 int-keyed dictionaries. Both Read overloads and Write
 * walk the fields in one fixed order. Each collection is prefixed by a four-byte element count,
 * and each dictionary entry is prefixed by its int32 key, so the two directions have to be changed
 * together. Reuse resets the instance and Copy refills it from another one, and both keep the
 * existing collection objects. The Set methods replace those objects with the caller's own. Of the
 * Get methods, only GetCode, GetConf_attribute_point_list and GetConf_composition_list return this
 * instance's fields; the rest return collections held by other classes.
 */
namespace Protocol
{
    /// <summary>
    /// Sealed packet type deriving from RushPacket. It overrides Read for a BinaryReader, Read for
    /// a SelriRex.DataStreamReader, and Write. Copy, Reuse, Read, Write and every setter return the
    /// same instance, so calls chain, for example new
    /// ConfigRep().SetCode(0).SetConf_bingo_list(list).Write(writer).
    /// </summary>
    public sealed class ConfigRep : RushPacket
    {
        /// <summary>
        /// Status code, first on the wire as a four-byte int32. It starts at -1, Reuse puts it back
        /// to -1, and Copy takes the source's value. For example, -1 goes out through BinaryWriter
        /// as FF FF FF FF and comes back as -1 through ReadInt32.
        /// </summary>
        private int code_ = -1;
        /// <summary>
        /// This list and the next eighteen occupy wire positions 1 to 19 in declaration order. Each
        /// is encoded as a count followed by its elements, keeps element order, and may hold equal
        /// or repeated elements because nothing here removes them. They start empty. Read, Reuse
        /// and Copy clear and refill whichever list object the field currently holds instead of
        /// allocating a new one.
        /// </summary>
        private System.Collections.Generic.List<Protocol.t_conf_oil_money> conf_oil_money_list_ = new System.Collections.Generic.List<Protocol.t_conf_oil_money>();
        private System.Collections.Generic.List<Protocol.t_conf_user_level> conf_user_level_list_ = new System.Collections.Generic.List<Protocol.t_conf_user_level>();
        private System.Collections.Generic.List<Protocol.t_conf_item> conf_item_list_ = new System.Collections.Generic.List<Protocol.t_conf_item>();
        private System.Collections.Generic.List<Protocol.t_conf_shop> conf_shop_list_ = new System.Collections.Generic.List<Protocol.t_conf_shop>();
        private  System.Collections.Generic.List<Protocol.t_conf_speed_force> conf_speed_force_list_ =
            new System.Collections.Generic.List<Protocol.t_conf_speed_force>();
        private System.Collections.Generic.List<Protocol.t_conf_kart_definition> conf_kart_definition_list_ = new System.Collections.Generic.List<Protocol.t_conf_kart_definition>();
        private System.Collections.Generic.List<Protocol.t_conf_track_definition> conf_track_definition_list_ = new System.Collections.Generic.List<Protocol.t_conf_track_definition>();
        private System.Collections.Generic.List<Protocol.t_conf_skill> conf_skill_list_ = new System.Collections.Generic.List<Protocol.t_conf_skill>();
        private System.Collections.Generic.List<Protocol.t_conf_game_item_probability> conf_game_item_probability_list_ = new System.Collections.Generic.List<Protocol.t_conf_game_item_probability>();
        private System.Collections.Generic.List<Protocol.t_conf_attribute_point> conf_attribute_point_list_ = new System.Collections.Generic.List<Protocol.t_conf_attribute_point>();
        private System.Collections.Generic.List<Protocol.t_conf_const> conf_const_list_ = new System.Collections.Generic.List<Protocol.t_conf_const>();
        private System.Collections.Generic.List<Protocol.t_conf_bingo> conf_bingo_list_ = new System.Collections.Generic.List<Protocol.t_conf_bingo>();
        private System.Collections.Generic.List<Protocol.t_conf_composition> conf_composition_list_ = new System.Collections.Generic.List<Protocol.t_conf_composition>();
        private System.Collections.Generic.List<Protocol.t_conf_pve> conf_pve_list_ = new System.Collections.Generic.List<Protocol.t_conf_pve>();
        private System.Collections.Generic.List<Protocol.t_conf_pve_point> conf_pve_point_list_ = new System.Collections.Generic.List<Protocol.t_conf_pve_point>();
        private System.Collections.Generic.List<Protocol.t_conf_login_reward> conf_login_reward_list_ = new System.Collections.Generic.List<Protocol.t_conf_login_reward>();
        private System.Collections.Generic.List<Protocol.t_conf_kart_level> conf_kart_level_list_ = new System.Collections.Generic.List<Protocol.t_conf_kart_level>();
        private System.Collections.Generic.List<Protocol.t_conf_kart_system_group> conf_kart_system_group_list_ = new System.Collections.Generic.List<Protocol.t_conf_kart_system_group>();
        private System.Collections.Generic.List<Protocol.t_conf_kart_system_level> conf_kart_system_level_list_ = new System.Collections.Generic.List<Protocol.t_conf_kart_system_level>();
        /// <summary>
        /// This dictionary and the next eleven follow the lists on the wire at positions 20 to 31,
        /// in declaration order. Each entry is an int32 key followed by the value, so a key exists
        /// at most once in memory. When the wire repeats a key, Read keeps the last value it meets.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_pve_ai> conf_pve_ai_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_pve_ai>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_item_fall_address> conf_item_fall_address_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_item_fall_address>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_mail> conf_mail_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_mail>();
        /// <summary>
        /// The name says list, but this field holds t_conf_treasure_const values keyed by int. It
        /// is the field behind wire position 23 and behind the conf_treasure_list labels in
        /// ToString and ToStringXml.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_treasure_const> conf_treasure_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_treasure_const>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_mall> conf_mall_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_mall>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_mall_package> conf_mall_package_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_mall_package>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_mission> conf_mission_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_mission>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_vip> conf_vip_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_vip>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_face> conf_face_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_face>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_achievement> conf_achievement_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_achievement>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_sport> conf_sport_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_sport>();
        private System.Collections.Generic.Dictionary<int, Protocol.t_conf_guide> conf_guide_list_ = new System.Collections.Generic.Dictionary<int, Protocol.t_conf_guide>();
        /// <summary>
        /// The constructor does nothing itself. The field initializers already give the same state
        /// Reuse produces: code -1 and 31 empty collections.
        /// </summary>
        public ConfigRep()
        {
        }
        
        /// <summary>
        /// Makes this instance a copy of from, field by field in wire order, by clearing each
        /// collection and refilling it with from's entries. The copy is one level deep. The
        /// collections remain this instance's own objects, but the element and value objects are
        /// shared with from, so changing an element through either instance shows in both. Copy
        /// reads from's fields directly, so the getters that return other classes' collections play
        /// no part.
        /// </summary>
        public Protocol.ConfigRep Copy(Protocol.ConfigRep from)
        {
            // Both cases return at once. The self check matters: without it, each Clear below
            // would empty the very collection that the following AddRange or loop reads from,
            // leaving everything empty. A null source leaves this instance untouched rather than
            // throwing.
            if (this == from || from == null)
                return this;
            code_ = from.code_;
            // Clear followed by AddRange replaces the contents instead of appending: a target with
            // 5 entries and a source with 2 ends with the source's 2. If setters have put the same
            // list object into both instances, Clear empties that shared list before AddRange
            // reads it, and the copy ends empty. The same holds for every field below.
            conf_oil_money_list_.Clear();
            conf_oil_money_list_.AddRange(from.conf_oil_money_list_);
            conf_user_level_list_.Clear();
            conf_user_level_list_.AddRange(from.conf_user_level_list_);
            conf_item_list_.Clear();
            conf_item_list_.AddRange(from.conf_item_list_);
            conf_shop_list_.Clear();
            conf_shop_list_.AddRange(from.conf_shop_list_);
            conf_speed_force_list_.Clear();
            conf_speed_force_list_.AddRange(from.conf_speed_force_list_);
            conf_kart_definition_list_.Clear();
            conf_kart_definition_list_.AddRange(from.conf_kart_definition_list_);
            conf_track_definition_list_.Clear();
            conf_track_definition_list_.AddRange(from.conf_track_definition_list_);
            conf_skill_list_.Clear();
            conf_skill_list_.AddRange(from.conf_skill_list_);
            conf_game_item_probability_list_.Clear();
            conf_game_item_probability_list_.AddRange(from.conf_game_item_probability_list_);
            conf_attribute_point_list_.Clear();
            conf_attribute_point_list_.AddRange(from.conf_attribute_point_list_);
            conf_const_list_.Clear();
            conf_const_list_.AddRange(from.conf_const_list_);
            conf_bingo_list_.Clear();
            conf_bingo_list_.AddRange(from.conf_bingo_list_);
            conf_composition_list_.Clear();
            conf_composition_list_.AddRange(from.conf_composition_list_);
            conf_pve_list_.Clear();
            conf_pve_list_.AddRange(from.conf_pve_list_);
            conf_pve_point_list_.Clear();
            conf_pve_point_list_.AddRange(from.conf_pve_point_list_);
            conf_login_reward_list_.Clear();
            conf_login_reward_list_.AddRange(from.conf_login_reward_list_);
            conf_kart_level_list_.Clear();
            conf_kart_level_list_.AddRange(from.conf_kart_level_list_);
            conf_kart_system_group_list_.Clear();
            conf_kart_system_group_list_.AddRange(from.conf_kart_system_group_list_);
            conf_kart_system_level_list_.Clear();
            conf_kart_system_level_list_.AddRange(from.conf_kart_system_level_list_);
            // Dictionaries are rebuilt one entry at a time. Add cannot meet a repeated key here,
            // because the target was just cleared and the source, being a dictionary, holds each
            // key once. The exception is one shared map object, which this Clear has already
            // emptied, so the loop adds nothing.
            conf_pve_ai_list_.Clear();
            foreach (var item in from.conf_pve_ai_list_)
            {
                conf_pve_ai_list_.Add(item.Key, item.Value);
            }
            conf_item_fall_address_list_.Clear();
            foreach (var item in from.conf_item_fall_address_list_)
            {
                conf_item_fall_address_list_.Add(item.Key, item.Value);
            }
            conf_mail_list_.Clear();
            foreach (var item in from.conf_mail_list_)
            {
                conf_mail_list_.Add(item.Key, item.Value);
            }
            conf_treasure_list_.Clear();
            foreach (var item in from.conf_treasure_list_)
            {
                conf_treasure_list_.Add(item.Key, item.Value);
            }
            conf_mall_list_.Clear();
            foreach (var item in from.conf_mall_list_)
            {
                conf_mall_list_.Add(item.Key, item.Value);
            }
            conf_mall_package_list_.Clear();
            foreach (var item in from.conf_mall_package_list_)
            {
                conf_mall_package_list_.Add(item.Key, item.Value);
            }
            conf_mission_list_.Clear();
            foreach (var item in from.conf_mission_list_)
            {
                conf_mission_list_.Add(item.Key, item.Value);
            }
            conf_vip_list_.Clear();
            foreach (var item in from.conf_vip_list_)
            {
                conf_vip_list_.Add(item.Key, item.Value);
            }
            conf_face_list_.Clear();
            foreach (var item in from.conf_face_list_)
            {
                conf_face_list_.Add(item.Key, item.Value);
            }
            conf_achievement_list_.Clear();
            foreach (var item in from.conf_achievement_list_)
            {
                conf_achievement_list_.Add(item.Key, item.Value);
            }
            conf_sport_list_.Clear();
            foreach (var item in from.conf_sport_list_)
            {
                conf_sport_list_.Add(item.Key, item.Value);
            }
            conf_guide_list_.Clear();
            foreach (var item in from.conf_guide_list_)
            {
                conf_guide_list_.Add(item.Key, item.Value);
            }
            // Returns this on every path, whether or not anything was copied, so the return value
            // cannot tell the caller which branch ran.
            return this;
        }

        /// <summary>
        /// The InvarRule pairs a type string with an ordinal. In this class, each accessor's
        /// ordinal equals its field's position in the Read and Write order, from 0 for code to 31
        /// for conf_guide_list. The getter and setter of one field carry the same pair. Lists are
        /// tagged vec&lt;...&gt; and maps map&lt;int32,...&gt;. GetCode reads code_ itself, so it
        /// reflects Read, Copy, Reuse and SetCode.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetCode()
        {
            return this.code_;
        }

        /// <summary>
        /// Returns the result member of Read_conf_achievement_list.instance, not
        /// conf_achievement_list_. Entries decoded by Read, copied by Copy or stored through
        /// SetConf_achievement_list are therefore not what this method yields.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_achievement>", "29")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_achievement> GetConf_achievement_list()
        {
            return Read_conf_achievement_list.instance.result;
        }
        
        /// <summary>
        /// One of the three getters that return this instance's own field. It sees what Read
        /// decoded, what Copy copied, or the exact list last passed to
        /// SetConf_attribute_point_list. The caller receives the live list, so Reuse, Copy or a
        /// later Read empty it in place, and changes the caller makes go out on the next Write.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_attribute_point>", "10")]
        public System.Collections.Generic.List<Protocol.t_conf_attribute_point> GetConf_attribute_point_list()
        {
            return this.conf_attribute_point_list_;
        }
        
        /// <summary>
        /// Returns the conf_bingo_list member of Read_conf_bingo_list.instance, a different member
        /// name from the result used by most Read_* sources. The bingo list decoded into
        /// conf_bingo_list_ is reachable through Write, ToString and ToStringXml, but not through
        /// this method.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_bingo>", "12")]
        public System.Collections.Generic.List<Protocol.t_conf_bingo> GetConf_bingo_list()
        {
            return Read_conf_bingo_list.instance.conf_bingo_list;
        }
        
        /// <summary>
        /// Returns the live conf_composition_list_, like GetConf_attribute_point_list. Edits made
        /// through the returned list appear in the counts ToString prints and in the bytes Write
        /// emits.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_composition>", "13")]
        public System.Collections.Generic.List<Protocol.t_conf_composition> GetConf_composition_list()
        {
            return this.conf_composition_list_;
        }
        
        /// <summary>
        /// Returns ConfigTConfConstResponse.conf_const_List rather than conf_const_list_, so a list
        /// stored with SetConf_const_list or decoded by Read is not what comes back here.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_const>", "11")]
        public System.Collections.Generic.List<Protocol.t_conf_const> GetConf_const_list()
        {
            return ConfigTConfConstResponse.conf_const_List;
        }
        
        /// <summary>
        /// Returns the result member of Read_face_list.instance. Unlike most sources here, that
        /// holder's name carries no conf_ prefix. conf_face_list_ at wire position 28 is bypassed.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_face>", "28")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_face> GetConf_face_list()
        {
            return Read_face_list.instance.result;
        }
        
        /// <summary>
        /// Returns Read_game_item_probability_list.instance.result, so the probability rows decoded
        /// at wire position 9 are not what the caller gets.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_game_item_probability>", "9")]
        public System.Collections.Generic.List<Protocol.t_conf_game_item_probability> GetConf_game_item_probability_list()
        {
            return Read_game_item_probability_list.instance.result;
        }
        
        /// <summary>
        /// Returns the result member of Read_t_conf_guide_list.instance. The guide map decoded last
        /// by Read, at position 31, is bypassed.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_guide>", "31")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_guide> GetConf_guide_list()
        {
            return Read_t_conf_guide_list.instance.result;
        }
        
        /// <summary>
        /// Returns Read_item_fall_address_list.instance.result, independent of
        /// conf_item_fall_address_list_ and of whatever SetConf_item_fall_address_list stored.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_item_fall_address>", "21")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_item_fall_address> GetConf_item_fall_address_list()
        {
            return Read_item_fall_address_list.instance.result;
        }
        
        /// <summary>
        /// Returns Read_item_list.instance.result. Copy and Reuse never touch that collection, so
        /// calling them on this packet leaves this method's result as it was.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_item>", "3")]
        public System.Collections.Generic.List<Protocol.t_conf_item> GetConf_item_list()
        {
            return Read_item_list.instance.result;
        }
        
        /// <summary>
        /// Returns Read_kart_definition_list.instance.result. The three kart getters below follow
        /// the same pattern, each with its own Read_* holder, and none of them reads the kart lists
        /// this packet decodes.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_kart_definition>", "6")]
        public System.Collections.Generic.List<Protocol.t_conf_kart_definition> GetConf_kart_definition_list()
        {
            return Read_kart_definition_list.instance.result;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_kart_level>", "17")]
        public System.Collections.Generic.List<Protocol.t_conf_kart_level> GetConf_kart_level_list()
        {
            return Read_kart_level_list.instance.result;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_kart_system_group>", "18")]
        public System.Collections.Generic.List<Protocol.t_conf_kart_system_group> GetConf_kart_system_group_list()
        {
            return Read_kart_system_group_list.instance.result;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_kart_system_level>", "19")]
        public System.Collections.Generic.List<Protocol.t_conf_kart_system_level> GetConf_kart_system_level_list()
        {
            return Read_kart_system_level_list.instance.result;
        }
        
        /// <summary>
        /// Returns ConfigLoginRewardResponse.conf_login_reward_List instead of
        /// conf_login_reward_list_ at wire position 16.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_login_reward>", "16")]
        public System.Collections.Generic.List<Protocol.t_conf_login_reward> GetConf_login_reward_list()
        {
            return ConfigLoginRewardResponse.conf_login_reward_List;
        }
        
        /// <summary>
        /// Returns the result member of Read_t_conf_mail.instance. The mail map decoded at position
        /// 22 is bypassed.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_mail>", "22")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_mail> GetConf_mail_list()
        {
            return Read_t_conf_mail.instance.result;
        }
        
        /// <summary>
        /// Returns ConfigTConfMallResponse.conf_mall_List. The mall package getter below uses the
        /// matching ConfigTConfMallPackageResponse holder in the same way.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_mall>", "24")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_mall> GetConf_mall_list()
        {
            return ConfigTConfMallResponse.conf_mall_List;
        }
        
        [Invar.InvarRule("map<int32,Protocol.t_conf_mall_package>", "25")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_mall_package> GetConf_mall_package_list()
        {
            return ConfigTConfMallPackageResponse.conf_mall_package_List;
        }
        
        /// <summary>
        /// Returns Read_conf_mission_list.instance.result rather than conf_mission_list_.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_mission>", "26")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_mission> GetConf_mission_list()
        {
            return Read_conf_mission_list.instance.result;
        }
        
        /// <summary>
        /// Returns ConfigOilMoneyResponse.conf_oil_money_List, not the first list on the wire,
        /// which Read stores in conf_oil_money_list_.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_oil_money>", "1")]
        public System.Collections.Generic.List<Protocol.t_conf_oil_money> GetConf_oil_money_list()
        {
            return ConfigOilMoneyResponse.conf_oil_money_List;
        }
        
        /// <summary>
        /// Returns Read_pve_ai_list.instance.result. The two PvE list getters below use their own
        /// Read_conf_pve_list and Read_conf_pve_point_list holders.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_pve_ai>", "20")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_pve_ai> GetConf_pve_ai_list()
        {
            return Read_pve_ai_list.instance.result;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_pve>", "14")]
        public System.Collections.Generic.List<Protocol.t_conf_pve> GetConf_pve_list()
        {
            return Read_conf_pve_list.instance.result;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_pve_point>", "15")]
        public System.Collections.Generic.List<Protocol.t_conf_pve_point> GetConf_pve_point_list()
        {
            return Read_conf_pve_point_list.instance.result;
        }
        
        /// <summary>
        /// Returns the conf_shop_list member of XmlTConfShop.instance, one of three getters backed
        /// by an XmlTConf* holder; the other two are skill and vip.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_shop>", "4")]
        public System.Collections.Generic.List<Protocol.t_conf_shop> GetConf_shop_list()
        {
            return XmlTConfShop.instance.conf_shop_list;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_skill>", "8")]
        public System.Collections.Generic.List<Protocol.t_conf_skill> GetConf_skill_list()
        {
            return XmlTConfSkill.instance.conf_skill_list;
        }
        
        /// <summary>
        /// Returns the conf_speed_force_list member of Read_conf_speed_force_list.instance, not
        /// this packet's conf_speed_force_list_ at position 5.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_speed_force>", "5")]
        public System.Collections.Generic.List<Protocol.t_conf_speed_force> GetConf_speed_force_list()
        {
            return Read_conf_speed_force_list.instance.conf_speed_force_list;
        }
        
        /// <summary>
        /// Returns ConfigTConfSportResponse.conf_sport_List. The sport map decoded at position 30
        /// stays in conf_sport_list_.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_sport>", "30")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_sport> GetConf_sport_list()
        {
            return ConfigTConfSportResponse.conf_sport_List;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_track_definition>", "7")]
        public System.Collections.Generic.List<Protocol.t_conf_track_definition> GetConf_track_definition_list()
        {
            return Read_track_definition_list.instance.result;
        }
        
        /// <summary>
        /// Returns ConfigTConfTreasureResponse.conf_treasure_List. It has the same value type,
        /// t_conf_treasure_const, as conf_treasure_list_, but it is a different source.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_treasure_const>", "23")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_treasure_const> GetConf_treasure_list()
        {
            return ConfigTConfTreasureResponse.conf_treasure_List;
        }
        
        /// <summary>
        /// Returns Read_user_level_list.instance.result rather than the list decoded second on the
        /// wire.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_user_level>", "2")]
        public System.Collections.Generic.List<Protocol.t_conf_user_level> GetConf_user_level_list()
        {
            return Read_user_level_list.instance.result;
        }
        
        /// <summary>
        /// Returns the conf_vip_list member of XmlTConfVip.instance, a map keyed by int like
        /// conf_vip_list_ but not that field.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_vip>", "27")]
        public System.Collections.Generic.Dictionary<int, Protocol.t_conf_vip> GetConf_vip_list()
        {
            return XmlTConfVip.instance.conf_vip_list;
        }
        
        /// <summary>
        /// Decodes the packet in place from a BinaryReader, reading little-endian values. First
        /// comes an int32 code. Then, for each of the 19 lists, a uint32 count and that many
        /// elements. Then, for each of the 12 dictionaries, a uint32 count and that many key/value
        /// pairs. Each collection is cleared just before its own section. Example: code 0 followed
        /// by 31 zero counts is 4 + 31 × 4 = 128 bytes and leaves every collection empty.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_)
        {
            // Decoding starts wherever the reader currently stands, and nothing here checks a
            // length or marker, so the stream must be positioned at this packet's first byte.
            // BinaryReader throws EndOfStreamException if the data runs out here or anywhere
            // below.
            code_ = from_.ReadInt32();
            // Without this Clear, a second Read on the same instance would append to the previous
            // contents instead of replacing them. If decoding stops partway through with an
            // exception, the sections already handled hold new data and the later ones keep what
            // they held before.
            conf_oil_money_list_.Clear();
            // The loop counts down from the wire count: 0 reads nothing, and 3 runs with i = 3, 2,
            // 1. The count is unsigned and not bounded here. Each element's own Read must consume
            // exactly its encoding, otherwise every later field is decoded from the wrong offset.
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                // A fresh element is needed on every pass because the list stores references.
                // Reusing one object would leave every entry pointing at the last element decoded.
                Protocol.t_conf_oil_money newValue = new Protocol.t_conf_oil_money();
                // The element type decodes itself from the same reader, continuing where the
                // previous element or count ended.
                newValue.Read(from_);
                conf_oil_money_list_.Add(newValue);
            }
            conf_user_level_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_user_level newValue = new Protocol.t_conf_user_level();
                newValue.Read(from_);
                conf_user_level_list_.Add(newValue);
            }
            conf_item_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_item newValue = new Protocol.t_conf_item();
                newValue.Read(from_);
                conf_item_list_.Add(newValue);
            }
            conf_shop_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_shop newValue = new Protocol.t_conf_shop();
                newValue.Read(from_);
                conf_shop_list_.Add(newValue);
            }
            conf_speed_force_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_speed_force newValue = new Protocol.t_conf_speed_force();
                newValue.Read(from_);
                conf_speed_force_list_.Add(newValue);
            }
            conf_kart_definition_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_kart_definition newValue = new Protocol.t_conf_kart_definition();
                newValue.Read(from_);
                conf_kart_definition_list_.Add(newValue);
            }
            conf_track_definition_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_track_definition newValue = new Protocol.t_conf_track_definition();
                newValue.Read(from_);
                conf_track_definition_list_.Add(newValue);
            }
            conf_skill_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_skill newValue = new Protocol.t_conf_skill();
                newValue.Read(from_);
                conf_skill_list_.Add(newValue);
            }
            conf_game_item_probability_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_game_item_probability newValue = new Protocol.t_conf_game_item_probability();
                newValue.Read(from_);
                conf_game_item_probability_list_.Add(newValue);
            }
            conf_attribute_point_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_attribute_point newValue = new Protocol.t_conf_attribute_point();
                newValue.Read(from_);
                conf_attribute_point_list_.Add(newValue);
            }
            // The const rows sit at wire position 11, between the attribute points and the bingo
            // rows. Moving this block without moving its counterpart in Write shifts every
            // following section.
            conf_const_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_const newValue = new Protocol.t_conf_const();
                newValue.Read(from_);
                conf_const_list_.Add(newValue);
            }
            conf_bingo_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_bingo newValue = new Protocol.t_conf_bingo();
                newValue.Read(from_);
                conf_bingo_list_.Add(newValue);
            }
            conf_composition_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_composition newValue = new Protocol.t_conf_composition();
                newValue.Read(from_);
                conf_composition_list_.Add(newValue);
            }
            conf_pve_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_pve newValue = new Protocol.t_conf_pve();
                newValue.Read(from_);
                conf_pve_list_.Add(newValue);
            }
            conf_pve_point_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_pve_point newValue = new Protocol.t_conf_pve_point();
                newValue.Read(from_);
                conf_pve_point_list_.Add(newValue);
            }
            conf_login_reward_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_login_reward newValue = new Protocol.t_conf_login_reward();
                newValue.Read(from_);
                conf_login_reward_list_.Add(newValue);
            }
            conf_kart_level_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_kart_level newValue = new Protocol.t_conf_kart_level();
                newValue.Read(from_);
                conf_kart_level_list_.Add(newValue);
            }
            conf_kart_system_group_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_kart_system_group newValue = new Protocol.t_conf_kart_system_group();
                newValue.Read(from_);
                conf_kart_system_group_list_.Add(newValue);
            }
            // This is the last list section. The dictionary sections follow with no separator, so
            // the four bytes after the final kart_system_level element are the pve_ai count.
            conf_kart_system_level_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_kart_system_level newValue = new Protocol.t_conf_kart_system_level();
                newValue.Read(from_);
                conf_kart_system_level_list_.Add(newValue);
            }
            // The first dictionary section. Its layout differs from the lists: every entry carries
            // its own int32 key ahead of the value.
            conf_pve_ai_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                // The key comes before its value on the wire, so it has to be read first. Swapping
                // these two steps would decode the value's leading bytes as the key.
                int key = from_.ReadInt32();
                Protocol.t_conf_pve_ai value = new Protocol.t_conf_pve_ai();
                value.Read(from_);
                // A repeated key does not throw; the later entry replaces the earlier one.
                // Example: a count of 3 with keys 5, 9, 5 yields 2 entries, with key 5 holding the
                // third value. The map's Count can therefore be smaller than the wire count, and a
                // later Write emits a count of 2.
                if (!conf_pve_ai_list_.ContainsKey(key))
                {
                    conf_pve_ai_list_.Add(key, value);
                }
                else
                {
                    conf_pve_ai_list_[key] = value;
                }
            }
            conf_item_fall_address_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_item_fall_address value = new Protocol.t_conf_item_fall_address();
                value.Read(from_);
                if (!conf_item_fall_address_list_.ContainsKey(key))
                {
                    conf_item_fall_address_list_.Add(key, value);
                }
                else
                {
                    conf_item_fall_address_list_[key] = value;
                }
            }
            conf_mail_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_mail value = new Protocol.t_conf_mail();
                value.Read(from_);
                if (!conf_mail_list_.ContainsKey(key))
                {
                    conf_mail_list_.Add(key, value);
                }
                else
                {
                    conf_mail_list_[key] = value;
                }
            }
            conf_treasure_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_treasure_const value = new Protocol.t_conf_treasure_const();
                value.Read(from_);
                if (!conf_treasure_list_.ContainsKey(key))
                {
                    conf_treasure_list_.Add(key, value);
                }
                else
                {
                    conf_treasure_list_[key] = value;
                }
            }
            // Mall entries sit at position 24 and mall packages right after at 25. Each uses the
            // same key-first, last-one-wins rule as every map section here.
            conf_mall_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_mall value = new Protocol.t_conf_mall();
                value.Read(from_);
                if (!conf_mall_list_.ContainsKey(key))
                {
                    conf_mall_list_.Add(key, value);
                }
                else
                {
                    conf_mall_list_[key] = value;
                }
            }
            conf_mall_package_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_mall_package value = new Protocol.t_conf_mall_package();
                value.Read(from_);
                if (!conf_mall_package_list_.ContainsKey(key))
                {
                    conf_mall_package_list_.Add(key, value);
                }
                else
                {
                    conf_mall_package_list_[key] = value;
                }
            }
            conf_mission_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_mission value = new Protocol.t_conf_mission();
                value.Read(from_);
                if (!conf_mission_list_.ContainsKey(key))
                {
                    conf_mission_list_.Add(key, value);
                }
                else
                {
                    conf_mission_list_[key] = value;
                }
            }
            conf_vip_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_vip value = new Protocol.t_conf_vip();
                value.Read(from_);
                if (!conf_vip_list_.ContainsKey(key))
                {
                    conf_vip_list_.Add(key, value);
                }
                else
                {
                    conf_vip_list_[key] = value;
                }
            }
            conf_face_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_face value = new Protocol.t_conf_face();
                value.Read(from_);
                if (!conf_face_list_.ContainsKey(key))
                {
                    conf_face_list_.Add(key, value);
                }
                else
                {
                    conf_face_list_[key] = value;
                }
            }
            conf_achievement_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_achievement value = new Protocol.t_conf_achievement();
                value.Read(from_);
                if (!conf_achievement_list_.ContainsKey(key))
                {
                    conf_achievement_list_.Add(key, value);
                }
                else
                {
                    conf_achievement_list_[key] = value;
                }
            }
            conf_sport_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_sport value = new Protocol.t_conf_sport();
                value.Read(from_);
                if (!conf_sport_list_.ContainsKey(key))
                {
                    conf_sport_list_.Add(key, value);
                }
                else
                {
                    conf_sport_list_[key] = value;
                }
            }
            // The guide map is the final field. Any bytes after its last entry are left unread for
            // the caller.
            conf_guide_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_guide value = new Protocol.t_conf_guide();
                value.Read(from_);
                if (!conf_guide_list_.ContainsKey(key))
                {
                    conf_guide_list_.Add(key, value);
                }
                else
                {
                    conf_guide_list_[key] = value;
                }
            }

            // Logs the one-line ToString summary after every decode. The summary shows the code
            // and each collection's size but no element contents.
            Log.Logger.Info("{0}",this.ToString());
            // Returns this instance, typed as RushPacket to match the override.
            return this;
        }
        
        /// <summary>
        /// Returns the instance to its constructed state, code -1 and every collection empty, so it
        /// can take another packet. It clears the collection objects it currently holds rather than
        /// replacing them. A list or map handed in earlier through a setter, or obtained from
        /// GetConf_attribute_point_list or GetConf_composition_list, is emptied as well.
        /// </summary>
        public Protocol.ConfigRep Reuse()
        {
            // Uses the same -1 as the field initializer, so a reused instance and a new one print
            // the same code.
            code_ = (int)(-1);
            conf_oil_money_list_.Clear();
            conf_user_level_list_.Clear();
            conf_item_list_.Clear();
            conf_shop_list_.Clear();
            conf_speed_force_list_.Clear();
            conf_kart_definition_list_.Clear();
            conf_track_definition_list_.Clear();
            conf_skill_list_.Clear();
            conf_game_item_probability_list_.Clear();
            conf_attribute_point_list_.Clear();
            conf_const_list_.Clear();
            conf_bingo_list_.Clear();
            conf_composition_list_.Clear();
            conf_pve_list_.Clear();
            conf_pve_point_list_.Clear();
            conf_login_reward_list_.Clear();
            conf_kart_level_list_.Clear();
            conf_kart_system_group_list_.Clear();
            conf_kart_system_level_list_.Clear();
            conf_pve_ai_list_.Clear();
            conf_item_fall_address_list_.Clear();
            conf_mail_list_.Clear();
            conf_treasure_list_.Clear();
            conf_mall_list_.Clear();
            conf_mall_package_list_.Clear();
            conf_mission_list_.Clear();
            conf_vip_list_.Clear();
            conf_face_list_.Clear();
            conf_achievement_list_.Clear();
            conf_sport_list_.Clear();
            conf_guide_list_.Clear();
            return this;
        }
        
        /// <summary>
        /// Sets the code that Write emits first. GetCode reads the same field, so the value set
        /// here comes straight back.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public Protocol.ConfigRep SetCode(int value)
        {
            code_=(int)(value);
            return this;
        }

        /// <summary>
        /// Stores the caller's dictionary itself, not a copy. Later changes by the caller show up
        /// in Write and ToString, and Reuse, Copy or Read clear the caller's map.
        /// GetConf_achievement_list does not read this field, so the value set here cannot be read
        /// back through it.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_achievement>", "29")]
        public Protocol.ConfigRep SetConf_achievement_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_achievement> value)
        {
            // The field has to stay non-null: Read, Reuse, Copy, ToString, ToStringXml and Write
            // all call members on it. The same holds for every setter below.
            conf_achievement_list_ = value;
            return this;
        }
        
        /// <summary>
        /// GetConf_attribute_point_list returns this same field, so this setter and that getter
        /// round-trip the exact list object.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_attribute_point>", "10")]
        public Protocol.ConfigRep SetConf_attribute_point_list(global::System.Collections.Generic.List<Protocol.t_conf_attribute_point> value)
        {
            // The cast is to the parameter's own type and changes nothing. The reference is stored
            // as given, and this pattern repeats in every list setter.
            conf_attribute_point_list_=(global::System.Collections.Generic.List<Protocol.t_conf_attribute_point>)(value);
            return this;
        }
        
        /// <summary>
        /// Only the field changes. GetConf_bingo_list keeps returning its own source, so it will
        /// not show this list.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_bingo>", "12")]
        public Protocol.ConfigRep SetConf_bingo_list(global::System.Collections.Generic.List<Protocol.t_conf_bingo> value)
        {
            conf_bingo_list_=(global::System.Collections.Generic.List<Protocol.t_conf_bingo>)(value);
            return this;
        }
        
        /// <summary>
        /// Together with GetConf_composition_list this round-trips: the list passed here is the
        /// list that getter returns.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_composition>", "13")]
        public Protocol.ConfigRep SetConf_composition_list(global::System.Collections.Generic.List<Protocol.t_conf_composition> value)
        {
            conf_composition_list_=(global::System.Collections.Generic.List<Protocol.t_conf_composition>)(value);
            return this;
        }
        
        /// <summary>
        /// Replaces the list written at wire position 11. GetConf_const_list does not read it back.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_const>", "11")]
        public Protocol.ConfigRep SetConf_const_list(global::System.Collections.Generic.List<Protocol.t_conf_const> value)
        {
            conf_const_list_=(global::System.Collections.Generic.List<Protocol.t_conf_const>)(value);
            return this;
        }
        
        [Invar.InvarRule("map<int32,Protocol.t_conf_face>", "28")]
        public Protocol.ConfigRep SetConf_face_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_face> value)
        {
            conf_face_list_ = value;
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_game_item_probability>", "9")]
        public Protocol.ConfigRep SetConf_game_item_probability_list(global::System.Collections.Generic.List<Protocol.t_conf_game_item_probability> value)
        {
            conf_game_item_probability_list_=(global::System.Collections.Generic.List<Protocol.t_conf_game_item_probability>)(value);
            return this;
        }
        
        /// <summary>
        /// Replaces the map written last on the wire, at position 31.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_guide>", "31")]
        public Protocol.ConfigRep SetConf_guide_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_guide> value)
        {
            conf_guide_list_ = value;
            return this;
        }
        
        [Invar.InvarRule("map<int32,Protocol.t_conf_item_fall_address>", "21")]
        public Protocol.ConfigRep SetConf_item_fall_address_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_item_fall_address> value)
        {
            conf_item_fall_address_list_ = value;
            return this;
        }
        
        /// <summary>
        /// Replaces the list written at wire position 3. Its elements are written and printed in
        /// the order the caller's list holds them.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_item>", "3")]
        public Protocol.ConfigRep SetConf_item_list(global::System.Collections.Generic.List<Protocol.t_conf_item> value)
        {
            conf_item_list_=(global::System.Collections.Generic.List<Protocol.t_conf_item>)(value);
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_kart_definition>", "6")]
        public Protocol.ConfigRep SetConf_kart_definition_list(global::System.Collections.Generic.List<Protocol.t_conf_kart_definition> value)
        {
            conf_kart_definition_list_=(global::System.Collections.Generic.List<Protocol.t_conf_kart_definition>)(value);
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_kart_level>", "17")]
        public Protocol.ConfigRep SetConf_kart_level_list(global::System.Collections.Generic.List<Protocol.t_conf_kart_level> value)
        {
            conf_kart_level_list_=(global::System.Collections.Generic.List<Protocol.t_conf_kart_level>)(value);
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_kart_system_group>", "18")]
        public Protocol.ConfigRep SetConf_kart_system_group_list(global::System.Collections.Generic.List<Protocol.t_conf_kart_system_group> value)
        {
            conf_kart_system_group_list_=(global::System.Collections.Generic.List<Protocol.t_conf_kart_system_group>)(value);
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_kart_system_level>", "19")]
        public Protocol.ConfigRep SetConf_kart_system_level_list(global::System.Collections.Generic.List<Protocol.t_conf_kart_system_level> value)
        {
            conf_kart_system_level_list_=(global::System.Collections.Generic.List<Protocol.t_conf_kart_system_level>)(value);
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_login_reward>", "16")]
        public Protocol.ConfigRep SetConf_login_reward_list(global::System.Collections.Generic.List<Protocol.t_conf_login_reward> value)
        {
            conf_login_reward_list_=(global::System.Collections.Generic.List<Protocol.t_conf_login_reward>)(value);
            return this;
        }
        
        /// <summary>
        /// Replaces the map written at position 22. If the caller keeps using the map, its changes
        /// go out on the next Write.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_mail>", "22")]
        public Protocol.ConfigRep SetConf_mail_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_mail> value)
        {
            conf_mail_list_ = value;
            return this;
        }
        
        [Invar.InvarRule("map<int32,Protocol.t_conf_mall>", "24")]
        public Protocol.ConfigRep SetConf_mall_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_mall> value)
        {
            conf_mall_list_ = value;
            return this;
        }
        
        [Invar.InvarRule("map<int32,Protocol.t_conf_mall_package>", "25")]
        public Protocol.ConfigRep SetConf_mall_package_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_mall_package> value)
        {
            conf_mall_package_list_ = value;
            return this;
        }
        
        [Invar.InvarRule("map<int32,Protocol.t_conf_mission>", "26")]
        public Protocol.ConfigRep SetConf_mission_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_mission> value)
        {
            conf_mission_list_ = value;
            return this;
        }
        
        /// <summary>
        /// Replaces the list written at wire position 1, directly after the code.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.t_conf_oil_money>", "1")]
        public Protocol.ConfigRep SetConf_oil_money_list(global::System.Collections.Generic.List<Protocol.t_conf_oil_money> value)
        {
            conf_oil_money_list_=(global::System.Collections.Generic.List<Protocol.t_conf_oil_money>)(value);
            return this;
        }
        
        /// <summary>
        /// Replaces the map at position 20, the first dictionary on the wire.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_pve_ai>", "20")]
        public Protocol.ConfigRep SetConf_pve_ai_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_pve_ai> value)
        {
            conf_pve_ai_list_ = value;
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_pve>", "14")]
        public Protocol.ConfigRep SetConf_pve_list(global::System.Collections.Generic.List<Protocol.t_conf_pve> value)
        {
            conf_pve_list_=(global::System.Collections.Generic.List<Protocol.t_conf_pve>)(value);
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_pve_point>", "15")]
        public Protocol.ConfigRep SetConf_pve_point_list(global::System.Collections.Generic.List<Protocol.t_conf_pve_point> value)
        {
            conf_pve_point_list_=(global::System.Collections.Generic.List<Protocol.t_conf_pve_point>)(value);
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_shop>", "4")]
        public Protocol.ConfigRep SetConf_shop_list(global::System.Collections.Generic.List<Protocol.t_conf_shop> value)
        {
            conf_shop_list_=(global::System.Collections.Generic.List<Protocol.t_conf_shop>)(value);
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_skill>", "8")]
        public Protocol.ConfigRep SetConf_skill_list(global::System.Collections.Generic.List<Protocol.t_conf_skill> value)
        {
            conf_skill_list_=(global::System.Collections.Generic.List<Protocol.t_conf_skill>)(value);
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_speed_force>", "5")]
        public Protocol.ConfigRep SetConf_speed_force_list(global::System.Collections.Generic.List<Protocol.t_conf_speed_force> value)
        {
            conf_speed_force_list_=(global::System.Collections.Generic.List<Protocol.t_conf_speed_force>)(value);
            return this;
        }
        
        [Invar.InvarRule("map<int32,Protocol.t_conf_sport>", "30")]
        public Protocol.ConfigRep SetConf_sport_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_sport> value)
        {
            conf_sport_list_ = value;
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_track_definition>", "7")]
        public Protocol.ConfigRep SetConf_track_definition_list(global::System.Collections.Generic.List<Protocol.t_conf_track_definition> value)
        {
            conf_track_definition_list_=(global::System.Collections.Generic.List<Protocol.t_conf_track_definition>)(value);
            return this;
        }
        
        [Invar.InvarRule("map<int32,Protocol.t_conf_treasure_const>", "23")]
        public Protocol.ConfigRep SetConf_treasure_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_treasure_const> value)
        {
            conf_treasure_list_ = value;
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.t_conf_user_level>", "2")]
        public Protocol.ConfigRep SetConf_user_level_list(global::System.Collections.Generic.List<Protocol.t_conf_user_level> value)
        {
            conf_user_level_list_=(global::System.Collections.Generic.List<Protocol.t_conf_user_level>)(value);
            return this;
        }
        
        /// <summary>
        /// Replaces the map at position 27. Keys are unique because it is a dictionary, so Write
        /// never emits a repeated vip key.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.t_conf_vip>", "27")]
        public Protocol.ConfigRep SetConf_vip_list(global::System.Collections.Generic.Dictionary<int, Protocol.t_conf_vip> value)
        {
            conf_vip_list_ = value;
            return this;
        }
        
        /// <summary>
        /// Builds a one-line summary: the runtime type name, the code, and each collection's size
        /// in wire order. A new instance gives { Protocol.ConfigRep, code:-1,
        /// conf_oil_money_list:(0), … conf_guide_list:[0] }. Read logs this text after every
        /// decode.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("{ ");
            stringBuilder.Append(this.GetType().ToString());
            stringBuilder.Append(", code:");
            stringBuilder.Append(code_.ToString());
            stringBuilder.Append(", conf_oil_money_list:");
            // List sizes are shown in parentheses; for example, three oil money rows print as
            // conf_oil_money_list:(3).
            stringBuilder.Append("("+conf_oil_money_list_.Count+")");
            stringBuilder.Append(", conf_user_level_list:");
            stringBuilder.Append("("+conf_user_level_list_.Count+")");
            stringBuilder.Append(", conf_item_list:");
            stringBuilder.Append("("+conf_item_list_.Count+")");
            stringBuilder.Append(", conf_shop_list:");
            stringBuilder.Append("("+conf_shop_list_.Count+")");
            stringBuilder.Append(", conf_speed_force_list:");
            stringBuilder.Append("("+conf_speed_force_list_.Count+")");
            stringBuilder.Append(", conf_kart_definition_list:");
            stringBuilder.Append("("+conf_kart_definition_list_.Count+")");
            stringBuilder.Append(", conf_track_definition_list:");
            stringBuilder.Append("("+conf_track_definition_list_.Count+")");
            stringBuilder.Append(", conf_skill_list:");
            stringBuilder.Append("("+conf_skill_list_.Count+")");
            stringBuilder.Append(", conf_game_item_probability_list:");
            stringBuilder.Append("("+conf_game_item_probability_list_.Count+")");
            stringBuilder.Append(", conf_attribute_point_list:");
            stringBuilder.Append("("+conf_attribute_point_list_.Count+")");
            stringBuilder.Append(", conf_const_list:");
            stringBuilder.Append("("+conf_const_list_.Count+")");
            stringBuilder.Append(", conf_bingo_list:");
            stringBuilder.Append("("+conf_bingo_list_.Count+")");
            stringBuilder.Append(", conf_composition_list:");
            stringBuilder.Append("("+conf_composition_list_.Count+")");
            stringBuilder.Append(", conf_pve_list:");
            stringBuilder.Append("("+conf_pve_list_.Count+")");
            stringBuilder.Append(", conf_pve_point_list:");
            stringBuilder.Append("("+conf_pve_point_list_.Count+")");
            stringBuilder.Append(", conf_login_reward_list:");
            stringBuilder.Append("("+conf_login_reward_list_.Count+")");
            stringBuilder.Append(", conf_kart_level_list:");
            stringBuilder.Append("("+conf_kart_level_list_.Count+")");
            stringBuilder.Append(", conf_kart_system_group_list:");
            stringBuilder.Append("("+conf_kart_system_group_list_.Count+")");
            stringBuilder.Append(", conf_kart_system_level_list:");
            stringBuilder.Append("("+conf_kart_system_level_list_.Count+")");
            stringBuilder.Append(", conf_pve_ai_list:");
            // Dictionary sizes use square brackets, which separates the twelve maps from the
            // nineteen lists in a log line. Only counts are printed, never keys or values.
            stringBuilder.Append("[" + conf_pve_ai_list_.Count + "]");
            stringBuilder.Append(", conf_item_fall_address_list:");
            stringBuilder.Append("[" + conf_item_fall_address_list_.Count + "]");
            stringBuilder.Append(", conf_mail_list:");
            stringBuilder.Append("[" + conf_mail_list_.Count + "]");
            stringBuilder.Append(", conf_treasure_list:");
            stringBuilder.Append("[" + conf_treasure_list_.Count + "]");
            stringBuilder.Append(", conf_mall_list:");
            stringBuilder.Append("[" + conf_mall_list_.Count + "]");
            stringBuilder.Append(", conf_mall_package_list:");
            stringBuilder.Append("[" + conf_mall_package_list_.Count + "]");
            stringBuilder.Append(", conf_mission_list:");
            stringBuilder.Append("[" + conf_mission_list_.Count + "]");
            stringBuilder.Append(", conf_vip_list:");
            stringBuilder.Append("[" + conf_vip_list_.Count + "]");
            stringBuilder.Append(", conf_face_list:");
            stringBuilder.Append("[" + conf_face_list_.Count + "]");
            stringBuilder.Append(", conf_achievement_list:");
            stringBuilder.Append("[" + conf_achievement_list_.Count + "]");
            stringBuilder.Append(", conf_sport_list:");
            stringBuilder.Append("[" + conf_sport_list_.Count + "]");
            stringBuilder.Append(", conf_guide_list:");
            stringBuilder.Append("[" + conf_guide_list_.Count + "]");
            stringBuilder.Append(" }");
            return stringBuilder.ToString();
        }
        
        /// <summary>
        /// Renders the packet as an XML element named name. stringBuilder1 gathers the attributes,
        /// here only code. stringBuilder2 gathers the child elements. stringBuilder assembles both
        /// at the end, which lets it choose between a self-closing element and an open/close pair
        /// once it knows whether any children exist.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            System.Text.StringBuilder stringBuilder1 = new System.Text.StringBuilder();
            System.Text.StringBuilder stringBuilder2 = new System.Text.StringBuilder();
            // code is always written as an attribute, even at its initial -1. The leading space
            // separates it from the element name.
            stringBuilder1.Append(" code=\"");
            stringBuilder1.Append(code_.ToString());
            stringBuilder1.Append("\"");
            // An empty collection produces no child at all, so the output does not show which
            // collections were present but empty. The same Count test guards every collection
            // below.
            if (conf_oil_money_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_oil_money_list>");
                foreach (Protocol.t_conf_oil_money newValue in conf_oil_money_list_)
                {
                    // Each list element renders itself under the fixed name n1, so the children of
                    // conf_oil_money_list are n1 elements in list order.
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_oil_money_list>");
            }
            if (conf_user_level_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_user_level_list>");
                foreach (Protocol.t_conf_user_level newValue in conf_user_level_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_user_level_list>");
            }
            if (conf_item_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_item_list>");
                foreach (Protocol.t_conf_item newValue in conf_item_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_item_list>");
            }
            if (conf_shop_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_shop_list>");
                foreach (Protocol.t_conf_shop newValue in conf_shop_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_shop_list>");
            }
            if (conf_speed_force_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_speed_force_list>");
                foreach (Protocol.t_conf_speed_force newValue in conf_speed_force_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_speed_force_list>");
            }
            if (conf_kart_definition_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_kart_definition_list>");
                foreach (Protocol.t_conf_kart_definition newValue in conf_kart_definition_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_kart_definition_list>");
            }
            if (conf_track_definition_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_track_definition_list>");
                foreach (Protocol.t_conf_track_definition newValue in conf_track_definition_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_track_definition_list>");
            }
            if (conf_skill_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_skill_list>");
                foreach (Protocol.t_conf_skill newValue in conf_skill_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_skill_list>");
            }
            if (conf_game_item_probability_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_game_item_probability_list>");
                foreach (Protocol.t_conf_game_item_probability newValue in conf_game_item_probability_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_game_item_probability_list>");
            }
            if (conf_attribute_point_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_attribute_point_list>");
                foreach (Protocol.t_conf_attribute_point newValue in conf_attribute_point_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_attribute_point_list>");
            }
            if (conf_const_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_const_list>");
                foreach (Protocol.t_conf_const newValue in conf_const_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_const_list>");
            }
            if (conf_bingo_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_bingo_list>");
                foreach (Protocol.t_conf_bingo newValue in conf_bingo_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_bingo_list>");
            }
            if (conf_composition_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_composition_list>");
                foreach (Protocol.t_conf_composition newValue in conf_composition_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_composition_list>");
            }
            if (conf_pve_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_pve_list>");
                foreach (Protocol.t_conf_pve newValue in conf_pve_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_pve_list>");
            }
            if (conf_pve_point_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_pve_point_list>");
                foreach (Protocol.t_conf_pve_point newValue in conf_pve_point_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_pve_point_list>");
            }
            if (conf_login_reward_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_login_reward_list>");
                foreach (Protocol.t_conf_login_reward newValue in conf_login_reward_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_login_reward_list>");
            }
            if (conf_kart_level_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_kart_level_list>");
                foreach (Protocol.t_conf_kart_level newValue in conf_kart_level_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_kart_level_list>");
            }
            if (conf_kart_system_group_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_kart_system_group_list>");
                foreach (Protocol.t_conf_kart_system_group newValue in conf_kart_system_group_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_kart_system_group_list>");
            }
            if (conf_kart_system_level_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_kart_system_level_list>");
                foreach (Protocol.t_conf_kart_system_level newValue in conf_kart_system_level_list_)
                {
                    stringBuilder2.Append(newValue.ToStringXml("n1"));
                }
                stringBuilder2.Append("</conf_kart_system_level_list>");
            }
            if (conf_pve_ai_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_pve_ai_list>");
                // Map entries appear in the dictionary's enumeration order; this code does not
                // sort them by key.
                foreach (var newValue in conf_pve_ai_list_)
                {
                    int key1 = newValue.Key;
                    // For each entry, this emits a k1 start tag whose value attribute holds the
                    // key, then the value's own XML under the name v1. For key 7 the text begins
                    // <k1 value="7">.
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_pve_ai value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_pve_ai_list>");
            }
            if (conf_item_fall_address_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_item_fall_address_list>");
                foreach (var newValue in conf_item_fall_address_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_item_fall_address value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_item_fall_address_list>");
            }
            if (conf_mail_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_mail_list>");
                foreach (var newValue in conf_mail_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_mail value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_mail_list>");
            }
            if (conf_treasure_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_treasure_list>");
                foreach (var newValue in conf_treasure_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_treasure_const value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_treasure_list>");
            }
            if (conf_mall_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_mall_list>");
                foreach (var newValue in conf_mall_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_mall value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_mall_list>");
            }
            if (conf_mall_package_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_mall_package_list>");
                foreach (var newValue in conf_mall_package_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_mall_package value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_mall_package_list>");
            }
            if (conf_mission_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_mission_list>");
                foreach (var newValue in conf_mission_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_mission value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_mission_list>");
            }
            if (conf_vip_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_vip_list>");
                foreach (var newValue in conf_vip_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_vip value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_vip_list>");
            }
            if (conf_face_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_face_list>");
                foreach (var newValue in conf_face_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_face value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_face_list>");
            }
            if (conf_achievement_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_achievement_list>");
                foreach (var newValue in conf_achievement_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_achievement value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_achievement_list>");
            }
            if (conf_sport_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_sport_list>");
                foreach (var newValue in conf_sport_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_sport value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_sport_list>");
            }
            if (conf_guide_list_.Count > 0)
            {
                stringBuilder2.Append("<conf_guide_list>");
                foreach (var newValue in conf_guide_list_)
                {
                    int key1 = newValue.Key;
                    stringBuilder2.Append("<k1 value=\"");
                    stringBuilder2.Append(key1.ToString());
                    stringBuilder2.Append("\">");
                    Protocol.t_conf_guide value = newValue.Value;
                    stringBuilder2.Append(value.ToStringXml("v1"));
                }
                stringBuilder2.Append("</conf_guide_list>");
            }
            // The outer element is assembled only now: the name, then the attribute text, which
            // starts with its own space, as in <cfg code="0".
            stringBuilder.Append("<");
            stringBuilder.Append(name);
            stringBuilder.Append(stringBuilder1);
            // If no collection has entries, the element closes itself, so a new instance rendered
            // with name p gives <p code="-1"/>. Otherwise the children go between <p code="...">
            // and </p>.
            if (stringBuilder2.Length == 0)
            {
                stringBuilder.Append("/>");
            }
            else
            {
                stringBuilder.Append(">");
                stringBuilder.Append(stringBuilder2);
                stringBuilder.Append("</");
                stringBuilder.Append(name);
                stringBuilder.Append(">");
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Encodes the packet in exactly the order both Read overloads expect: the code, each list
        /// as its count and elements, then each map as its count and key/value pairs. Any field
        /// added, removed or reordered here has to change in both Read overloads the same way.
        /// Example: code 2, one oil money element and everything else empty gives 4 + 4 + that
        /// element's bytes + 30 × 4 bytes.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest)
        {
            // BinaryWriter writes an int32 as four little-endian bytes, matching ReadInt32 on the
            // BinaryReader side.
            dest.Write(code_);
            // Count is an int written as four bytes and read back with ReadUInt32. Because Count
            // is never negative, the bytes mean the same number both ways: 3 becomes 03 00 00 00.
            dest.Write(conf_oil_money_list_.Count);
            foreach (Protocol.t_conf_oil_money newValue in conf_oil_money_list_)
            {
                // Each element writes itself to the same writer. Its encoding has to be exactly
                // what its Read consumes, or the sections after it misalign.
                newValue.Write(dest);
            }
            dest.Write(conf_user_level_list_.Count);
            foreach (Protocol.t_conf_user_level newValue in conf_user_level_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_item_list_.Count);
            foreach (Protocol.t_conf_item newValue in conf_item_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_shop_list_.Count);
            foreach (Protocol.t_conf_shop newValue in conf_shop_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_speed_force_list_.Count);
            foreach (Protocol.t_conf_speed_force newValue in conf_speed_force_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_kart_definition_list_.Count);
            foreach (Protocol.t_conf_kart_definition newValue in conf_kart_definition_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_track_definition_list_.Count);
            foreach (Protocol.t_conf_track_definition newValue in conf_track_definition_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_skill_list_.Count);
            foreach (Protocol.t_conf_skill newValue in conf_skill_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_game_item_probability_list_.Count);
            foreach (Protocol.t_conf_game_item_probability newValue in conf_game_item_probability_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_attribute_point_list_.Count);
            foreach (Protocol.t_conf_attribute_point newValue in conf_attribute_point_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_const_list_.Count);
            foreach (Protocol.t_conf_const newValue in conf_const_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_bingo_list_.Count);
            foreach (Protocol.t_conf_bingo newValue in conf_bingo_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_composition_list_.Count);
            foreach (Protocol.t_conf_composition newValue in conf_composition_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_pve_list_.Count);
            foreach (Protocol.t_conf_pve newValue in conf_pve_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_pve_point_list_.Count);
            foreach (Protocol.t_conf_pve_point newValue in conf_pve_point_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_login_reward_list_.Count);
            foreach (Protocol.t_conf_login_reward newValue in conf_login_reward_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_kart_level_list_.Count);
            foreach (Protocol.t_conf_kart_level newValue in conf_kart_level_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_kart_system_group_list_.Count);
            foreach (Protocol.t_conf_kart_system_group newValue in conf_kart_system_group_list_)
            {
                newValue.Write(dest);
            }
            dest.Write(conf_kart_system_level_list_.Count);
            foreach (Protocol.t_conf_kart_system_level newValue in conf_kart_system_level_list_)
            {
                newValue.Write(dest);
            }
            // A map's count is its number of distinct keys. Entries go out in the dictionary's
            // enumeration order, and the reading side rebuilds the map by key, so that order does
            // not change the decoded result.
            dest.Write(conf_pve_ai_list_.Count);
            foreach (var newValue in conf_pve_ai_list_)
            {
                int key1 = newValue.Key;
                // The key goes before the value, the order both Read overloads expect.
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_item_fall_address_list_.Count);
            foreach (var newValue in conf_item_fall_address_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_mail_list_.Count);
            foreach (var newValue in conf_mail_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_treasure_list_.Count);
            foreach (var newValue in conf_treasure_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_mall_list_.Count);
            foreach (var newValue in conf_mall_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_mall_package_list_.Count);
            foreach (var newValue in conf_mall_package_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_mission_list_.Count);
            foreach (var newValue in conf_mission_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_vip_list_.Count);
            foreach (var newValue in conf_vip_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_face_list_.Count);
            foreach (var newValue in conf_face_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_achievement_list_.Count);
            foreach (var newValue in conf_achievement_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_sport_list_.Count);
            foreach (var newValue in conf_sport_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            dest.Write(conf_guide_list_.Count);
            foreach (var newValue in conf_guide_list_)
            {
                int key1 = newValue.Key;
                dest.Write(key1);
                newValue.Value.Write(dest);
            }
            // Returns the instance typed as RushPacket. The writer is not flushed or closed here
            // and stays positioned after the packet.
            return this;
        }

        /// <summary>
        /// Same decoding as the BinaryReader overload, but reading from an SelriRex.DataStreamReader.
        /// The two bodies must stay identical in field order and in how repeated keys are handled,
        /// or the two sources would decode differently.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            // Like the BinaryReader overload, this starts at the reader's current position with no
            // length check. For bytes produced by Write to decode here, DataStreamReader must read
            // int32 and uint32 values in the same four-byte layout BinaryWriter produces.
            code_ = from_.ReadInt32();
            conf_oil_money_list_.Clear();
            // Same count-down loop as the other overload: a count of 0 reads nothing, and each
            // pass consumes one element's bytes from from_.
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_oil_money newValue = new Protocol.t_conf_oil_money();
                // This calls the element type's DataStreamReader overload of Read, so each element
                // type's two Read overloads also have to decode the same layout.
                newValue.Read(from_);
                conf_oil_money_list_.Add(newValue);
            }
            conf_user_level_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_user_level newValue = new Protocol.t_conf_user_level();
                newValue.Read(from_);
                conf_user_level_list_.Add(newValue);
            }
            conf_item_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_item newValue = new Protocol.t_conf_item();
                newValue.Read(from_);
                conf_item_list_.Add(newValue);
            }
            conf_shop_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_shop newValue = new Protocol.t_conf_shop();
                newValue.Read(from_);
                conf_shop_list_.Add(newValue);
            }
            conf_speed_force_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_speed_force newValue = new Protocol.t_conf_speed_force();
                newValue.Read(from_);
                conf_speed_force_list_.Add(newValue);
            }
            conf_kart_definition_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_kart_definition newValue = new Protocol.t_conf_kart_definition();
                newValue.Read(from_);
                conf_kart_definition_list_.Add(newValue);
            }
            conf_track_definition_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_track_definition newValue = new Protocol.t_conf_track_definition();
                newValue.Read(from_);
                conf_track_definition_list_.Add(newValue);
            }
            conf_skill_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_skill newValue = new Protocol.t_conf_skill();
                newValue.Read(from_);
                conf_skill_list_.Add(newValue);
            }
            conf_game_item_probability_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_game_item_probability newValue = new Protocol.t_conf_game_item_probability();
                newValue.Read(from_);
                conf_game_item_probability_list_.Add(newValue);
            }
            conf_attribute_point_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_attribute_point newValue = new Protocol.t_conf_attribute_point();
                newValue.Read(from_);
                conf_attribute_point_list_.Add(newValue);
            }
            conf_const_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_const newValue = new Protocol.t_conf_const();
                newValue.Read(from_);
                conf_const_list_.Add(newValue);
            }
            conf_bingo_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_bingo newValue = new Protocol.t_conf_bingo();
                newValue.Read(from_);
                conf_bingo_list_.Add(newValue);
            }
            conf_composition_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_composition newValue = new Protocol.t_conf_composition();
                newValue.Read(from_);
                conf_composition_list_.Add(newValue);
            }
            conf_pve_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_pve newValue = new Protocol.t_conf_pve();
                newValue.Read(from_);
                conf_pve_list_.Add(newValue);
            }
            conf_pve_point_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_pve_point newValue = new Protocol.t_conf_pve_point();
                newValue.Read(from_);
                conf_pve_point_list_.Add(newValue);
            }
            conf_login_reward_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_login_reward newValue = new Protocol.t_conf_login_reward();
                newValue.Read(from_);
                conf_login_reward_list_.Add(newValue);
            }
            conf_kart_level_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_kart_level newValue = new Protocol.t_conf_kart_level();
                newValue.Read(from_);
                conf_kart_level_list_.Add(newValue);
            }
            conf_kart_system_group_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_kart_system_group newValue = new Protocol.t_conf_kart_system_group();
                newValue.Read(from_);
                conf_kart_system_group_list_.Add(newValue);
            }
            conf_kart_system_level_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                Protocol.t_conf_kart_system_level newValue = new Protocol.t_conf_kart_system_level();
                newValue.Read(from_);
                conf_kart_system_level_list_.Add(newValue);
            }
            // The same key-first layout and last-one-wins rule for repeated keys as the
            // BinaryReader overload, repeated for each map that follows.
            conf_pve_ai_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_pve_ai value = new Protocol.t_conf_pve_ai();
                value.Read(from_);
                if (!conf_pve_ai_list_.ContainsKey(key))
                {
                    conf_pve_ai_list_.Add(key, value);
                }
                else
                {
                    conf_pve_ai_list_[key] = value;
                }
            }
            conf_item_fall_address_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_item_fall_address value = new Protocol.t_conf_item_fall_address();
                value.Read(from_);
                if (!conf_item_fall_address_list_.ContainsKey(key))
                {
                    conf_item_fall_address_list_.Add(key, value);
                }
                else
                {
                    conf_item_fall_address_list_[key] = value;
                }
            }
            conf_mail_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_mail value = new Protocol.t_conf_mail();
                value.Read(from_);
                if (!conf_mail_list_.ContainsKey(key))
                {
                    conf_mail_list_.Add(key, value);
                }
                else
                {
                    conf_mail_list_[key] = value;
                }
            }
            conf_treasure_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_treasure_const value = new Protocol.t_conf_treasure_const();
                value.Read(from_);
                if (!conf_treasure_list_.ContainsKey(key))
                {
                    conf_treasure_list_.Add(key, value);
                }
                else
                {
                    conf_treasure_list_[key] = value;
                }
            }
            conf_mall_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_mall value = new Protocol.t_conf_mall();
                value.Read(from_);
                if (!conf_mall_list_.ContainsKey(key))
                {
                    conf_mall_list_.Add(key, value);
                }
                else
                {
                    conf_mall_list_[key] = value;
                }
            }
            conf_mall_package_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_mall_package value = new Protocol.t_conf_mall_package();
                value.Read(from_);
                if (!conf_mall_package_list_.ContainsKey(key))
                {
                    conf_mall_package_list_.Add(key, value);
                }
                else
                {
                    conf_mall_package_list_[key] = value;
                }
            }
            conf_mission_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_mission value = new Protocol.t_conf_mission();
                value.Read(from_);
                if (!conf_mission_list_.ContainsKey(key))
                {
                    conf_mission_list_.Add(key, value);
                }
                else
                {
                    conf_mission_list_[key] = value;
                }
            }
            conf_vip_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_vip value = new Protocol.t_conf_vip();
                value.Read(from_);
                if (!conf_vip_list_.ContainsKey(key))
                {
                    conf_vip_list_.Add(key, value);
                }
                else
                {
                    conf_vip_list_[key] = value;
                }
            }
            conf_face_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_face value = new Protocol.t_conf_face();
                value.Read(from_);
                if (!conf_face_list_.ContainsKey(key))
                {
                    conf_face_list_.Add(key, value);
                }
                else
                {
                    conf_face_list_[key] = value;
                }
            }
            conf_achievement_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_achievement value = new Protocol.t_conf_achievement();
                value.Read(from_);
                if (!conf_achievement_list_.ContainsKey(key))
                {
                    conf_achievement_list_.Add(key, value);
                }
                else
                {
                    conf_achievement_list_[key] = value;
                }
            }
            conf_sport_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_sport value = new Protocol.t_conf_sport();
                value.Read(from_);
                if (!conf_sport_list_.ContainsKey(key))
                {
                    conf_sport_list_.Add(key, value);
                }
                else
                {
                    conf_sport_list_[key] = value;
                }
            }
            conf_guide_list_.Clear();
            for (uint i = from_.ReadUInt32(); i > 0; --i)
            {
                int key = from_.ReadInt32();
                Protocol.t_conf_guide value = new Protocol.t_conf_guide();
                value.Read(from_);
                if (!conf_guide_list_.ContainsKey(key))
                {
                    conf_guide_list_.Add(key, value);
                }
                else
                {
                    conf_guide_list_[key] = value;
                }
            }

            // Logs the same ToString summary after decoding, so a packet from either source
            // produces an identical log line.
            Log.Logger.Info("{0}",this.ToString());
            return this;
        }
    }
}
