/*
 * Decodes a count-prefixed list of login-reward configs into a static list shared by every
 * instance; each read clears and refills it, and the static property hands out that same live
 * list.
 */
using SelriRex;
using System.Collections.Generic;


class ConfigLoginRewardResponse : AbstrGameResponse {
	public ConfigLoginRewardResponse()
        : base (0x2b)
    {
    }

    static List<Protocol.t_conf_login_reward> conf_login_reward_list = new List<Protocol.t_conf_login_reward>();

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        // Cleared first so a new reply replaces the old records instead of appending to them; a
        // count of 0 leaves the list empty.
        conf_login_reward_list.Clear();
        uint count = reader.ReadUInt32();
        for(uint i = 0; i < count; ++i)
        {
            Protocol.t_conf_login_reward obj = new Protocol.t_conf_login_reward();
            obj.Read(reader);
            conf_login_reward_list.Add(obj);
        }
    }

    public static List<Protocol.t_conf_login_reward> conf_login_reward_List
    {
        get
        {
            return conf_login_reward_list;
        }
    }

    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
        foreach(var v in conf_login_reward_list)
        {
            sb.Append(v.ToString());
        }

        return sb.ToString();
    }

}// class
