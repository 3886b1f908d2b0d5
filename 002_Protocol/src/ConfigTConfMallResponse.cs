/*
 * Reads an unsigned count, then for each entry an int key and a mall config record, storing them
 * in a static dictionary that every instance shares and that is emptied at the start of each read.
 */
using SelriRex;
using System.Collections.Generic;


class ConfigTConfMallResponse : AbstrGameResponse {
    
	public ConfigTConfMallResponse() : base(37)
    {
    }
    
	static Dictionary<int, Protocol.t_conf_mall> conf_mall_list = new Dictionary<int, Protocol.t_conf_mall> ();

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        conf_mall_list.Clear ();
		uint count = reader.ReadUInt32 ();
        for(uint i = 0; i < count; ++i)
        {
            int idx = reader.ReadInt32();
			Protocol.t_conf_mall obj = new Protocol.t_conf_mall();
			obj.Read(reader);

			// Duplicates don't throw: a later record with an existing key replaces the earlier
			// one, so the entry count can be lower than the count read.
			if (!conf_mall_list.ContainsKey (idx)) {
				conf_mall_list.Add (idx, obj);
			} else {
				conf_mall_list [idx] = obj;
			}
        }
    }

	public static Dictionary<int, Protocol.t_conf_mall> conf_mall_List
    {
        get
        {
			return conf_mall_list;
        }
    }

    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
		foreach(KeyValuePair<int, Protocol.t_conf_mall> pair in conf_mall_list)
        {
			sb.Append(pair.ToString());
        }

        return sb.ToString();
    }

}// class
