/*
 * Reads the garage item list. The request carries only the base header. A successful reply holds a
 * 16-bit count followed by per-item records, and each record becomes a RushItemInfo added to
 * m_GarageItemLst.
 */
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class GarageItemPacket : RushPacket
{
    public Int32 Response;
    public List<RushItemInfo> m_GarageItemLst = new List<RushItemInfo>();

    public GarageItemPacket()
        : base()
	{
	}

	override public void ReadFrom( BinaryReader reader )
	{
        base.ReadFrom(reader);
		Response = reader.ReadInt32();
        if (this.Response == (int)Errno.Result_SUCCESS)
        {
			Int16 iSize = reader.ReadInt16 ();
			for (Int16 i = 0; i < iSize; ++i)
            {
				RushItemInfo itemInfo = new RushItemInfo ();
                // The uid is read only to keep the stream aligned and is not stored, so each entry
                // keeps just its id and level.
                Int32 iItemUid = reader.ReadInt32();
                itemInfo.iItemId = reader.ReadInt32();
                itemInfo.iItemLvl = reader.ReadByte();
				m_GarageItemLst.Add(itemInfo);
            }
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<GarageItem>");
	} // public override string ToString()


	override public void WriteTo( BinaryWriter writer )
	{
        base.WriteTo(writer);
        WriteLogToFile.Instance.SendMessage(this);

	} // override public void WriteTo( BinaryWriter writer )
}
