/*
 * Charge request and reply: the request sends only the base header and is logged. The reply reads
 * a result code and, only when it is zero, an Int32 Silver value.
 */
using UnityEngine;
using System.IO;

public class ChargePacket : RushPacket
{	
	public int Response;
	public int Silver;

	public ChargePacket () { 
	}

	public override void ReadFrom(BinaryReader reader)
	{
		
		base.ReadFrom(reader);
		
		this.Response = reader.ReadInt32();

		if (this.Response == 0) {
			Silver = reader.ReadInt32();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
		
	}

	public override string ToString()
	{
		return string.Format("<PurchaseItemPacket>");
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		WriteLogToFile.Instance.SendMessage(this);
	}

}
