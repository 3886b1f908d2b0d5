/*
 * Serializes the thrower's kart index and attack power for a bomb item, with matching layouts for
 * the BinaryReader/Writer pair and the DataStream pair.
 */
using System.IO;
using System.Collections.Generic;	// List使用
using SelriRex;	// DataStreamReader, Writer

public class ItemBombParam : ItemParam
{
	public int		srcKartIndex_;	// 砲丸の持ち主のインデックス
	public float	srcAttack_;		// 砲丸の持ち主の攻撃力

	public ItemBombParam() {}
	public ItemBombParam(int src, float attack)
	{
		this.srcKartIndex_ = src;
		this.srcAttack_ = attack;
	}
	public override void ReadFrom(BinaryReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
	}
	public override string ToString()
	{
		return srcKartIndex_.ToString();
	}
	public override void WriteTo(BinaryWriter writer)
	{
		// The layout is one byte of index followed by a 4-byte float, so ReadFrom must read in the
		// same order, and the index is cut to 8 bits.
		writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
	}


	public override void ReadFrom(DataStreamReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
	}
	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
	}
}
