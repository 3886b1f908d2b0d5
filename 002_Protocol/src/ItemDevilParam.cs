/*
 * Payload for the devil item: a source kart plus one flag per target kart. It is serialized as a
 * byte source, a byte count and then one boolean per flag. The count prefix lets the reader size
 * the array, so a read array may differ in length from KartManager.MAX_KART.
 */
using UnityEngine;
using System.IO;

public class ItemDevilParam : ItemParam
{
    public int srcKartIndex_;
    public bool[] dstKartIndex_ = new bool[KartManager.MAX_KART];

    public ItemDevilParam()
    {
    }

    public ItemDevilParam(int src, bool[] dst, bool isAttack)
    {
        srcKartIndex_ = src;
        // Copies into the preallocated MAX_KART array, so dst must be non-null and no longer than
        // that array.
        System.Array.Copy(dst, dstKartIndex_, dst.Length);
    }

    public override void ReadFrom(BinaryReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
        // The length is read before the flags, so the array holds exactly as many flags as the
        // writer sent (0 to 255).
        dstKartIndex_ = new bool[reader.ReadByte()];
        for (int i = 0; i < dstKartIndex_.Length; ++i)
            dstKartIndex_[i] = reader.ReadBoolean();
    }

    public override string ToString()
    {
        int len = dstKartIndex_.Length;
        return srcKartIndex_ + " " + len;
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
        writer.Write((byte)dstKartIndex_.Length);
        foreach (bool b in dstKartIndex_)
            writer.Write(b);
    }

    public override void ReadFrom(SelriRex.DataStreamReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
        dstKartIndex_ = new bool[reader.ReadByte()];
        for (int i = 0; i < dstKartIndex_.Length; ++i)
            dstKartIndex_[i] = reader.ReadBoolean();
    }

    public override void WriteTo(SelriRex.DataStreamWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
        writer.Write((byte)dstKartIndex_.Length);
        foreach (bool b in dstKartIndex_)
            writer.Write(b);
    }
};
