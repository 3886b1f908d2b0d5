/*
 * Reply holding three int32 values, each defaulting to -1: a result code, an oil amount and a
 * time-left value. Its stream form is 12 bytes holding the three values in field order, read and
 * written with BinaryReader and BinaryWriter. OilReq embeds it as an optional reply and uses Copy,
 * Reuse, Read and Write to fill and send it.
 */
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{
public sealed class OilRep : RushPacket
{
    /// <summary>
    /// -1 marks an unset value and is what Reuse restores.
    /// </summary>
    private int code = -1;
    private int oil = -1;
    private int timeLeft = -1;

    public OilRep() 
    {
    }

    /// <summary>
    /// Plain value copy. Copying from itself or null leaves this unchanged and returns this.
    /// </summary>
    public OilRep Copy(OilRep from)
    {
        if (this != from && from != null) {
            this.code = from.code;
            this.oil = from.oil;
            this.timeLeft = from.timeLeft;
        }
        return this;
    }

    /// <summary>
    /// Index 0 matches the field's place in the Write order.
    /// </summary>
    [Invar.InvarRule("int32", "0")]
    public int GetCode()
    {
        return this.code;
    }

    [Invar.InvarRule("int32", "1")]
    public int GetOil()
    {
        return this.oil;
    }

    [Invar.InvarRule("int32", "2")]
    public int GetTimeLeft()
    {
        return this.timeLeft;
    }

    /// <summary>
    /// Reads the three values in the order Write emits them. For example, code 0, oil 50 and
    /// timeLeft 30 occupy bytes 0–3, 4–7 and 8–11.
    /// </summary>
    override public RushPacket Read(BinaryReader from_)
    {
        this.code = from_.ReadInt32();
        this.oil = from_.ReadInt32();
        this.timeLeft = from_.ReadInt32();
        return this;
    }

    public OilRep Reuse()
    {
        this.code = -1;
        this.oil = -1;
        this.timeLeft = -1;
        return this;
    }

    [Invar.InvarRule("int32", "0")]
    public OilRep SetCode(int value)
    {
        this.code = value;
        return this;
    }

    [Invar.InvarRule("int32", "1")]
    public OilRep SetOil(int value)
    {
        this.oil = value;
        return this;
    }

    [Invar.InvarRule("int32", "2")]
    public OilRep SetTimeLeft(int value)
    {
        this.timeLeft = value;
        return this;
    }

    public override string ToString()
    {
        StringBuilder strb = new StringBuilder();
        strb.Append("{ ");
        strb.Append(this.GetType().ToString());
        strb.Append(", code:");
        strb.Append(this.code);
        strb.Append(", oil:");
        strb.Append(this.oil);
        strb.Append(", timeLeft:");
        strb.Append(this.timeLeft);
        strb.Append(" }");
        return strb.ToString();
    }

    /// <summary>
    /// There are no child nodes, so the element always self-closes, e.g. &lt;rep code="0" oil="50"
    /// timeLeft="30"/&gt;.
    /// </summary>
    public string ToStringXml(string name)
    {
        StringBuilder rootStrb = new StringBuilder();
        StringBuilder attrStrb = new StringBuilder();
        StringBuilder subnodeStrb = new StringBuilder();
        attrStrb.Append(" code=\"");
        attrStrb.Append(this.code);
        attrStrb.Append("\"");
        attrStrb.Append(" oil=\"");
        attrStrb.Append(this.oil);
        attrStrb.Append("\"");
        attrStrb.Append(" timeLeft=\"");
        attrStrb.Append(this.timeLeft);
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

    override public RushPacket Write(BinaryWriter dest)
    {
        dest.Write(this.code);
        dest.Write(this.oil);
        dest.Write(this.timeLeft);
        return this;
    }
}

}
