/*
 * Rebuilds a static dictionary of sport configs from a reply: the dictionary is cleared, then
 * count pairs of an int key and a record are read.
 */
using SelriRex;
using System.Collections.Generic;


class ConfigTConfSportResponse : AbstrGameResponse {
    public ConfigTConfSportResponse ()
        : base (0x2d)
    {
    }

    static Dictionary<int, Protocol.t_conf_sport> conf_sport_list = new Dictionary<int, Protocol.t_conf_sport> ();

    protected override void ReadFromEntity (SelriRex.DataStreamReader reader)
    {
        conf_sport_list.Clear ();
        uint count = reader.ReadUInt32 ();
        for (uint i = 0; i < count; ++i) {
            int idx = reader.ReadInt32 ();
            Protocol.t_conf_sport obj = new Protocol.t_conf_sport ();
            obj.Read (reader);

            // The last record wins on a repeated key: count 3 with keys 1, 2, 1 yields keys 1 and
            // 2, with key 1 mapped to the third record.
            if (!conf_sport_list.ContainsKey (idx)) {
                conf_sport_list.Add (idx, obj);
            } else {
                conf_sport_list [idx] = obj;
            }
        }
    }

    public static Dictionary<int, Protocol.t_conf_sport> conf_sport_List {
        get {
            return conf_sport_list;
        }
    }

    public override string ToString ()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
        // Iterates the same static dictionary through its property.
        foreach (KeyValuePair<int, Protocol.t_conf_sport> pair in conf_sport_List) {
            sb.Append (pair.ToString ());
        }

        return sb.ToString ();
    }
}
