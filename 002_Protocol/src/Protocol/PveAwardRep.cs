/*
 * Reply carrying a result code, two int32 award amounts and a boolean result. Both stream kinds
 * take the three integers in field order, followed by the boolean; through BinaryWriter that is 13
 * bytes. The DataStreamReader and DataStreamWriter overloads also hand the packet to
 * WriteLogToFile after the last field is read or written. The BinaryReader and BinaryWriter
 * overloads log nothing. Copy and Reuse refill an instance, either from another one or back to the
 * defaults of -1 and false.
 */
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{
public sealed class PveAwardRep : RushPacket
{
    /// <summary>
    /// -1 marks an unset value and is what Reuse restores.
    /// </summary>
    private int code = -1;
    private int awardLucci = -1;
    private int awardSilver = -1;
    private bool res = false;

    public PveAwardRep() 
    {
    }

    /// <summary>
    /// Plain value copy. Copying from itself or null changes nothing and returns this.
    /// </summary>
    public PveAwardRep Copy(PveAwardRep from)
    {
        if (this != from && from != null) {
            this.code = from.code;
            this.awardLucci = from.awardLucci;
            this.awardSilver = from.awardSilver;
            this.res = from.res;
        }
        return this;
    }

    [Invar.InvarRule("int32", "1")]
    public int GetAwardLucci()
    {
        return this.awardLucci;
    }

    [Invar.InvarRule("int32", "2")]
    public int GetAwardSilver()
    {
        return this.awardSilver;
    }

    [Invar.InvarRule("int32", "0")]
    public int GetCode()
    {
        return this.code;
    }

    /// <summary>
    /// Index 3 matches the field's place in the Write order, last after the three integers.
    /// </summary>
    [Invar.InvarRule("bool", "3")]
    public bool GetRes()
    {
        return this.res;
    }

    override public RushPacket Read(BinaryReader from_)
    {
        this.code = from_.ReadInt32();
        this.awardLucci = from_.ReadInt32();
        this.awardSilver = from_.ReadInt32();
        // ReadBoolean consumes one byte, matching the single byte BinaryWriter writes for a bool.
        this.res = from_.ReadBoolean();
        return this;
    }

    public PveAwardRep Reuse()
    {
        this.code = -1;
        this.awardLucci = -1;
        this.awardSilver = -1;
        this.res = false;
        return this;
    }

    [Invar.InvarRule("int32", "1")]
    public PveAwardRep SetAwardLucci(int value)
    {
        this.awardLucci = value;
        return this;
    }

    [Invar.InvarRule("int32", "2")]
    public PveAwardRep SetAwardSilver(int value)
    {
        this.awardSilver = value;
        return this;
    }

    [Invar.InvarRule("int32", "0")]
    public PveAwardRep SetCode(int value)
    {
        this.code = value;
        return this;
    }

    [Invar.InvarRule("bool", "3")]
    public PveAwardRep SetRes(bool value)
    {
        this.res = value;
        return this;
    }

    public override string ToString()
    {
        StringBuilder strb = new StringBuilder();
        strb.Append("{ ");
        strb.Append(this.GetType().ToString());
        strb.Append(", code:");
        strb.Append(this.code);
        strb.Append(", awardLucci:");
        strb.Append(this.awardLucci);
        strb.Append(", awardSilver:");
        strb.Append(this.awardSilver);
        strb.Append(", res:");
        // A bool appends as "True" or "False".
        strb.Append(this.res);
        strb.Append(" }");
        return strb.ToString();
    }

    public string ToStringXml(string name)
    {
        StringBuilder rootStrb = new StringBuilder();
        StringBuilder attrStrb = new StringBuilder();
        StringBuilder subnodeStrb = new StringBuilder();
        attrStrb.Append(" code=\"");
        attrStrb.Append(this.code);
        attrStrb.Append("\"");
        attrStrb.Append(" awardLucci=\"");
        attrStrb.Append(this.awardLucci);
        attrStrb.Append("\"");
        attrStrb.Append(" awardSilver=\"");
        attrStrb.Append(this.awardSilver);
        attrStrb.Append("\"");
        attrStrb.Append(" res=\"");
        attrStrb.Append(this.res);
        attrStrb.Append("\"");
        rootStrb.Append("<");
        rootStrb.Append(name);
        rootStrb.Append(attrStrb);
        if(subnodeStrb.Length == 0) {
            rootStrb.Append("/>");
        }
        else {
            rootStrb.Append(">");
            rootStrb.Append(subnodeStrb);
            rootStrb.Append("</");
            rootStrb.Append(name);
            rootStrb.Append(">");
        }
        return rootStrb.ToString();
    }

    /// <summary>
    /// Example: code 0, awards of 100 and 200, and res true take 4 + 4 + 4 + 1 = 13 bytes.
    /// </summary>
    override public RushPacket Write(BinaryWriter dest)
    {
        dest.Write(this.code);
        dest.Write(this.awardLucci);
        dest.Write(this.awardSilver);
        dest.Write(this.res);
        return this;
    }

    override public RushPacket Read(DataStreamReader from_)
    {
        // All four fields are read before the logging call below, so the logged packet already
        // holds the new values.
        this.code = from_.ReadInt32();
        this.awardLucci = from_.ReadInt32();
        this.awardSilver = from_.ReadInt32();
        this.res = from_.ReadBoolean();
        // AUTO-CODE: 接收该协议时记录log
        WriteLogToFile.Instance.ReceiveMessage(this);
        return this;
    }

    override public RushPacket Write(DataStreamWriter dest)
    {
        // The packet is logged only after all four fields have been written to the stream.
        dest.Write(this.code);
        dest.Write(this.awardLucci);
        dest.Write(this.awardSilver);
        dest.Write(this.res);
        // AUTO-CODE: 发送该协议时记录log
        WriteLogToFile.Instance.SendMessage(this);
        return this;
    }
}

}
