/*
 * Sends the local ready state as one byte after the base fields. On success it reads back a ready
 * byte and the id of the user it applies to.
 */
using System.Text;
using System.IO;


public class ReadyChangePacket : RushPacket
{
    public int Response;
    public byte Ready;
    public short IdLength;
    public string userID;

    public ReadyChangePacket()
    {

    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        this.Response = reader.ReadInt32();
        if (this.Response == (int)Const.SUCCESS)
        {
            Ready = reader.ReadByte();
            IdLength = reader.ReadInt16();
            // The id is IdLength bytes decoded with Encoding.Default.
            userID = Encoding.Default.GetString(reader.ReadBytes(IdLength));
        }
    }

    public override string ToString()
    {
        // userID is left out of this text; only Response, Ready and IdLength are shown.
        StringBuilder sb = new StringBuilder();

        sb.Append("<ReadyChangePacket>\n");
        sb.Append("Response=");
        sb.Append(this.Response + "\t");

        sb.Append("Ready=");
        sb.Append(Ready + "\t");

        sb.Append("IdLength=");
        sb.Append(IdLength + "\t");

        sb.Append("</>");
        return sb.ToString();
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);

        writer.Write(Ready);
    }
}
