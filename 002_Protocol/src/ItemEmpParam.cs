/*
 * Payload for the EMP item that carries only the source kart index. Both stream types write and
 * read it as a single byte, so only 0 to 255 round-trip.
 */
using UnityEngine;
using System.IO;

public class ItemEmpParam : ItemParam
{
	public int srcKartIndex_;

	public ItemEmpParam()
	{
	}
	
	public ItemEmpParam(int src)
	{
        srcKartIndex_ = src;
	}
	
	public override void ReadFrom(BinaryReader reader)
	{
        srcKartIndex_ = reader.ReadByte();
	}

	public override string ToString()
	{
        return srcKartIndex_ + "";
	}

	public override void WriteTo(BinaryWriter writer)
	{
         writer.Write((byte)srcKartIndex_);
	}

	public override void ReadFrom(SelriRex.DataStreamReader reader)
	{
        srcKartIndex_ = reader.ReadByte();
	}

	public override void WriteTo(SelriRex.DataStreamWriter writer)
	{
        writer.Write((byte)srcKartIndex_);
	}
};
