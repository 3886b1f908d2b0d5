/*
 * Defines the payload classes for item events, each of which writes and reads its fields through
 * two kinds of stream: BinaryReader/BinaryWriter and DataStreamReader/DataStreamWriter. In every
 * class, each ReadFrom overload reads the fields in exactly the order its WriteTo overloads write
 * them, so adding, removing or reordering a field means changing all four methods together. Kart
 * indices and list counts go out as single bytes, attack values and vector components as 4-byte
 * floats, and flags as booleans. A reader that skips or reorders one field shifts every later
 * value.
 */
using UnityEngine;
using System.IO;

using SelriRex;

/// <summary>
/// Payload for a rocket with several targets. The layout is byte source index, float attack, byte
/// target count, then one byte per target. With BinaryWriter, a source of 2, attack 1.5 and targets
/// {4, 5} take 1+4+1+2 = 8 bytes.
/// </summary>
public class ItemTriRocketParam : ItemParam
{
	public int srcKartIndex_;
	public float srcAttack_;
	public int[] targetKartIndex_;

	/// <summary>
	/// The parameterless form leaves targetKartIndex_ null until ReadFrom fills it, and WriteTo
	/// reads its Length, so a target array must be set before writing.
	/// </summary>
	public ItemTriRocketParam()
	{
	}
	
	public ItemTriRocketParam(int src, float attack, int[] target)
	{
		srcKartIndex_ = src;
		srcAttack_ = attack;
		targetKartIndex_ = target;
	}

	public override void ReadFrom(BinaryReader reader)
    {
        // ReadByte yields 0 to 255, so any index read back is non-negative.
        srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		// The count prefix alone decides how many target bytes follow; a count of 0 gives an empty
		// array and reads nothing more.
		int count = reader.ReadByte();
		targetKartIndex_ = new int[count];
        for (int i = 0; i < count; i++)
        {
            targetKartIndex_[i] = reader.ReadByte();
        }
    }
	
	public override string ToString()
    {
		return srcKartIndex_.ToString()+" "+targetKartIndex_;
    }
	
	public override void WriteTo(BinaryWriter writer)
    {
        // The byte cast keeps only the low 8 bits, so an index must be within 0 to 255 to come
        // back unchanged; for example 260 is sent as 4.
        writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
		// The length must also stay at or below 255 so the count prefix matches the number of
		// target bytes written after it.
		writer.Write((byte)targetKartIndex_.Length);
        for (int i = 0; i < targetKartIndex_.Length; i++)
        {
            writer.Write((byte)targetKartIndex_[i]);
        }
    }
	
	/// <summary>
	/// This overload reads the same field order as the BinaryReader overload, so either stream kind
	/// decodes what its matching WriteTo produced.
	/// </summary>
	public override void ReadFrom(DataStreamReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		int count = reader.ReadByte();
		targetKartIndex_ = new int[count];
        for (int i = 0; i < count; i++)
        {
            targetKartIndex_[i] = reader.ReadByte();
        }
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
		writer.Write((byte)targetKartIndex_.Length);
        for (int i = 0; i < targetKartIndex_.Length; i++)
        {
            writer.Write((byte)targetKartIndex_[i]);
        }
    }
}

/// <summary>
/// Same wire layout and rules as the rocket payload: byte source, float attack, byte count, then
/// one byte per target.
/// </summary>
public class ItemTriWaterFlyParam : ItemParam
{
	public int srcKartIndex_;
	public float srcAttack_;
	public int[] targetKartIndex_;

	public ItemTriWaterFlyParam()
	{
	}
	
	public ItemTriWaterFlyParam(int src, float attack, int[] target)
	{
		srcKartIndex_ = src;
		srcAttack_ = attack;
		targetKartIndex_ = target;
	}

	public override void ReadFrom(BinaryReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		int count = reader.ReadByte();
		targetKartIndex_ = new int[count];
        for (int i = 0; i < count; i++)
        {
            targetKartIndex_[i] = reader.ReadByte();
        }
    }
	
	public override string ToString()
    {
		return srcKartIndex_.ToString()+" "+targetKartIndex_;
    }
	
	public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
		writer.Write((byte)targetKartIndex_.Length);
        for (int i = 0; i < targetKartIndex_.Length; i++)
        {
            writer.Write((byte)targetKartIndex_[i]);
        }
    }
	
	public override void ReadFrom(DataStreamReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		int count = reader.ReadByte();
		targetKartIndex_ = new int[count];
        for (int i = 0; i < count; i++)
        {
            targetKartIndex_[i] = reader.ReadByte();
        }
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
		writer.Write((byte)targetKartIndex_.Length);
        for (int i = 0; i < targetKartIndex_.Length; i++)
        {
            writer.Write((byte)targetKartIndex_[i]);
        }
    }
}
/// <summary>
/// Payload for a water bomb aimed at a world position. The layout is byte source, float attack,
/// three floats for position, three floats for scale, then the giant and poison flags. With
/// BinaryWriter, where a bool takes one byte, that is 1+4+12+12+2 = 31 bytes.
/// </summary>
public class ItemWaterBombParam : ItemParam
{
	public int srcKartIndex_;
	public float srcAttack_;
	public Vector3 targetPosition_;
	public Vector3 bombScale;
	public bool giant;
	public bool poison;
	
	/// <summary>
	/// Scale starts at one so a bomb built without a scale is drawn at unit size until ReadFrom
	/// overwrites it.
	/// </summary>
	public ItemWaterBombParam()
	{
		bombScale = Vector3.one;
	}
	
	/// <summary>
	/// The single scale is applied to all three axes, so 2 gives (2,2,2); giant and poison stay
	/// false.
	/// </summary>
	public ItemWaterBombParam(int src, float attack, Vector3 p, float scale)
	{
		bombScale = Vector3.one;
		srcKartIndex_ = src;
		srcAttack_ = attack;
		targetPosition_ = p;
		bombScale = new Vector3(scale, scale, scale);
	}
	
	/// <summary>
	/// This form keeps the unit scale and carries the two flags instead.
	/// </summary>
	public ItemWaterBombParam(int src, float attack, Vector3 p, bool giant,bool poison)
	{
		bombScale = Vector3.one;
		srcKartIndex_ = src;
		srcAttack_ = attack;
		targetPosition_ = p;
		this.giant = giant;
		this.poison = poison;
	}

	public override void ReadFrom(BinaryReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
        // Components can be assigned one by one because targetPosition_ and bombScale are fields,
        // not properties returning copies.
        targetPosition_.x = reader.ReadSingle();
        targetPosition_.y = reader.ReadSingle();
        targetPosition_.z = reader.ReadSingle();
        bombScale.x = reader.ReadSingle();
        bombScale.y = reader.ReadSingle();
        bombScale.z = reader.ReadSingle();
		giant = reader.ReadBoolean();
		poison = reader.ReadBoolean();
    }
	
	public override string ToString()
    {
		return srcKartIndex_.ToString();
    }
	
	public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
        writer.Write(targetPosition_.x);
        writer.Write(targetPosition_.y);
        writer.Write(targetPosition_.z);
        writer.Write(bombScale.x);
        writer.Write(bombScale.y);
        writer.Write(bombScale.z);
		writer.Write(giant);
		writer.Write(poison);
    }
	
	public override void ReadFrom(DataStreamReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
        targetPosition_.x = reader.ReadSingle();
        targetPosition_.y = reader.ReadSingle();
        targetPosition_.z = reader.ReadSingle();
        bombScale.x = reader.ReadSingle();
        bombScale.y = reader.ReadSingle();
        bombScale.z = reader.ReadSingle();
		giant = reader.ReadBoolean();
		poison = reader.ReadBoolean();
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
        writer.Write(targetPosition_.x);
        writer.Write(targetPosition_.y);
        writer.Write(targetPosition_.z);
        writer.Write(bombScale.x);
        writer.Write(bombScale.y);
        writer.Write(bombScale.z);
		writer.Write(giant);
		writer.Write(poison);
    }
}

/// <summary>
/// Payload for a missile fired from one kart at another, sent as just two bytes: source index, then
/// destination index.
/// </summary>
public class ItemWaterMissileParam : ItemParam
{
	public int srcKartIndex_;
	public int dstKartIndex_;
	
	public ItemWaterMissileParam()
	{
	}
	
	public ItemWaterMissileParam(int src, int dst)
	{
		srcKartIndex_ = src;
		dstKartIndex_ = dst;
	}

	public override void ReadFrom(BinaryReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
		dstKartIndex_ = reader.ReadByte();
    }
	
	public override string ToString()
    {
		return srcKartIndex_.ToString()+" "+dstKartIndex_.ToString();
    }
	
	public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
		writer.Write((byte)dstKartIndex_);
    }
	
	public override void ReadFrom(DataStreamReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
		dstKartIndex_ = reader.ReadByte();
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
		writer.Write((byte)dstKartIndex_);
    }
}

/// <summary>
/// Payload with a source index, an attack value and a destination index, laid out as byte, float,
/// byte: 6 bytes with BinaryWriter.
/// </summary>
public class ItemWeightParam : ItemParam
{
	public int iFrom;
	public float srcAttack_;
	public int iDest;

	public ItemWeightParam()
	{
	}
	
	public ItemWeightParam(int src, float attack, int dst)
	{
		iFrom = src;
		srcAttack_ = attack;
		iDest = dst;
	}

	public override void ReadFrom(BinaryReader reader)
    {
        iFrom = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		iDest = reader.ReadByte();
    }
	
	public override string ToString()
    {
		return iFrom.ToString()+" "+ iDest.ToString();
    }
	
	public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)iFrom);
		writer.Write(srcAttack_);
		writer.Write((byte)iDest);
    }
	
	public override void ReadFrom(DataStreamReader reader)
    {
        iFrom = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		iDest = reader.ReadByte();
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        writer.Write((byte)iFrom);
		writer.Write(srcAttack_);
		writer.Write((byte)iDest);
    }
}
