/*
 * Decodes mall-package configs into a static dictionary keyed by an int read before each record,
 * clearing it first so it holds only the latest reply.
 */
using SelriRex;
using System.Collections.Generic;


class ConfigTConfMallPackageResponse : AbstrGameResponse {
    
	public ConfigTConfMallPackageResponse() : base(0x23)
    {
    }
    
	static Dictionary<int, Protocol.t_conf_mall_package> conf_mall_package_list = new Dictionary<int, Protocol.t_conf_mall_package> ();

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        conf_mall_package_list.Clear ();
		uint count = reader.ReadUInt32 ();
        for(uint i = 0; i < count; ++i)
        {
            int idx = reader.ReadInt32();
			Protocol.t_conf_mall_package obj = new Protocol.t_conf_mall_package();
			obj.Read(reader);

			// A repeated key overwrites: keys 5, 7, 5 leave two entries, with key 5 holding the
			// third record.
			if (!conf_mall_package_list.ContainsKey (idx)) {
				conf_mall_package_list.Add (idx, obj);
			} else {
				conf_mall_package_list [idx] = obj;
			}
        }
    }

	public static Dictionary<int, Protocol.t_conf_mall_package> conf_mall_package_List
    {
        get
        {
			return conf_mall_package_list;
        }
    }

    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
		foreach(KeyValuePair<int, Protocol.t_conf_mall_package> pair in conf_mall_package_list)
        {
			// KeyValuePair's ToString yields "[key, value]", so each entry shows its key next to
			// the record's text.
			sb.Append(pair.ToString());
        }

        return sb.ToString();
    }

}// class
