/*
 * Reads the player's presents. After the base fields comes an int response, and only on
 * Const.SUCCESS a short count followed by that many entries. Each entry is spread across four
 * parallel lists at the same index, so PresentType[i], ProductID[i], PresentMsg[i] and GiftType[i]
 * describe one present. Nothing beyond the base fields is sent.
 */
using System.Text;
using System.IO;
using System.Collections.Generic;

public class PresentPacket : RushPacket
{
    public int Response;

    public int PresentCount;
    public List<byte> PresentType;
    public List<int> ProductID;
    public List<string> PresentMsg;
    public List<byte> GiftType; //선물 상자 종류, 0 : 소모품, 1 : 상점상품

    public PresentPacket()
    {
        
    }

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		this.Response = reader.ReadInt32();

		if (this.Response == (int)Const.SUCCESS)
		{
			PresentCount = reader.ReadInt16();

			// The lists are created only on success, so after a failed response they stay null.
			PresentType = new List<byte>();
			ProductID = new List<int>();
			PresentMsg = new List<string>();
			GiftType = new List<byte>();
			for (int i = 0; i < PresentCount; i++)
			{
				// Stream order per entry is gift type byte, present type byte, int product id,
				// then a short byte length and that many bytes decoded with Encoding.Default.
				GiftType.Add(reader.ReadByte());					
				PresentType.Add(reader.ReadByte());					
				ProductID.Add(reader.ReadInt32());					
				short msgLen = reader.ReadInt16();					
				this.PresentMsg.Add(Encoding.Default.GetString(reader.ReadBytes(msgLen)));					
			}				
		}		


        WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString () {
		return string.Format ("<PresentPacket>", 
			new object[] {
			
		});
	}
	
	public override void WriteTo(BinaryWriter writer)
	{
        base.WriteTo(writer);

        WriteLogToFile.Instance.SendMessage(this);
	}
}
