/*
 * Asks for a user's money and oil counts. The request sends the trimmed user id as an Int16 byte
 * length followed by its Encoding.Default bytes. The reply carries Response, MoneyCount and
 * OilCount as three Int32 values, and all three are read whatever Response holds. Both directions
 * are logged through WriteLogToFile.
 */
using System;
using System.IO;
using System.Text;
using SelriRex;

public class RushMoneyShopCheckPacket : RushPacket
{
    public string UserID;

    public int
        Response;

    public int MoneyCount;
    public int OilCount;

    public RushMoneyShopCheckPacket()
    {
    }

    public RushMoneyShopCheckPacket(string userID)
    {
       
        // Trim throws on a null id. A packet built with the parameterless constructor has UserID
        // null, so it must be given an id before WriteTo.
        UserID = userID.Trim() ;
        
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        Response = reader.ReadInt32();
        MoneyCount = reader.ReadInt32();
        OilCount = reader.ReadInt32();
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override String ToString()
    {
        return string.Format("<RushMoneyShopCheckPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        byte[] strBuffer = Encoding.Default.GetBytes(UserID); 
        writer.Write((Int16)strBuffer.Length);
        writer.Write(strBuffer,0,strBuffer.Length);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
