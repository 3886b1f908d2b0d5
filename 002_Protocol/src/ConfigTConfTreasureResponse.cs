/*
 * Decodes treasure configs into a static dictionary keyed by the int read ahead of each record;
 * each read replaces the previous contents, and the static property exposes that same live
 * dictionary.
 */
using SelriRex;
using System.Collections.Generic;


class ConfigTConfTreasureResponse : AbstrGameResponse {
    
	public ConfigTConfTreasureResponse() : base(33)
    {
    }
    
	static Dictionary<int, Protocol.t_conf_treasure_const> conf_treasure_list = new Dictionary<int, Protocol.t_conf_treasure_const> ();

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        // Without this clear, keys absent from the new reply would linger from an earlier one.
        conf_treasure_list.Clear ();
		uint count = reader.ReadUInt32 ();
        for(uint i = 0; i < count; ++i)
        {
            int idx = reader.ReadInt32();
			Protocol.t_conf_treasure_const obj = new Protocol.t_conf_treasure_const();
			obj.Read(reader);

			// A repeated key replaces the stored record instead of throwing, as Add would.
			if (!conf_treasure_list.ContainsKey (idx)) {
				conf_treasure_list.Add (idx, obj);
			} else {
				conf_treasure_list [idx] = obj;
			}
        }
    }

	public static Dictionary<int, Protocol.t_conf_treasure_const> conf_treasure_List
    {
        get
        {
			return conf_treasure_list;
        }
    }

    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
		foreach(KeyValuePair<int, Protocol.t_conf_treasure_const> pair in conf_treasure_list)
        {
			sb.Append(pair.ToString());
        }
        return sb.ToString();
    }

}// class
