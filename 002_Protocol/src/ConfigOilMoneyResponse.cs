/*
 * Reads an unsigned count and then that many oil-money config records into one static list,
 * replacing its earlier contents; ToString joins the records' text with no separator.
 */
using SelriRex;
using System.Collections.Generic;


class ConfigOilMoneyResponse : AbstrGameResponse {
    public ConfigOilMoneyResponse ()
        : base (0x27)
    {
    }

    /// <summary>
    /// Static, so every instance and caller shares it; a reference obtained earlier sees its
    /// contents change when the next reply is read.
    /// </summary>
    static List<Protocol.t_conf_oil_money> conf_oil_money_list = new List<Protocol.t_conf_oil_money> ();

    protected override void ReadFromEntity (SelriRex.DataStreamReader reader)
    {
        conf_oil_money_list.Clear ();
        uint count = reader.ReadUInt32 ();
        for (uint i = 0; i < count; ++i) {
            Protocol.t_conf_oil_money obj = new Protocol.t_conf_oil_money ();
            obj.Read (reader);
            conf_oil_money_list.Add (obj);
        }
    }

    public static List<Protocol.t_conf_oil_money> conf_oil_money_List {
        get {
            return conf_oil_money_list;
        }
    }

    public override string ToString ()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
        foreach (var v in conf_oil_money_list) {
            sb.Append (v.ToString ());
        }
        return sb.ToString ();
    }

}// class
