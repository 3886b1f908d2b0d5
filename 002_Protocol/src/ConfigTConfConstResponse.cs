/*
 * Fills a static list with the constant-config records of a reply: first an unsigned count, then
 * each record read in turn.
 */
using SelriRex;
using System.Collections.Generic;


class ConfigTConfConstResponse : AbstrGameResponse {
	public ConfigTConfConstResponse()
        : base (0x29)
    {
    }

    static List<Protocol.t_conf_const> conf_const_list = new List<Protocol.t_conf_const>();

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        // Clearing before the read leaves only the latest reply's records: a count of 2 leaves
        // exactly 2 in the list.
        conf_const_list.Clear();
        uint count = reader.ReadUInt32();
        for(uint i = 0; i < count; ++i)
        {
            Protocol.t_conf_const obj = new Protocol.t_conf_const();
            obj.Read(reader);
            conf_const_list.Add(obj);
        }
    }

    public static List<Protocol.t_conf_const> conf_const_List
    {
        get
        {
            return conf_const_list;
        }
    }

    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
        foreach(var v in conf_const_list)
        {
            sb.Append(v.ToString());
        }
        return sb.ToString();
    }

}// class
