/*
 * Network payload for a cloud item. It holds a source kart, a position, a rotation and a float id.
 * It serializes them in the same fixed order to a BinaryReader/Writer or to a SelriRex data
 * stream. The stream carries no tags, so each ReadFrom must match its WriteTo field for field.
 */
using UnityEngine;
using System.IO;

public class ItemCloudParam : ItemParam
{
    public int srcKartIndex_;
    public Vector3 pos_;
    public Quaternion dir_;
    public float id_;

    public ItemCloudParam()
    {
    }

    public ItemCloudParam(int src, Vector3 pos, Quaternion dir, float id)
    {
        srcKartIndex_ = src;
        pos_ = pos;
        id_ = id;
        dir_ = dir;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        // The kart index travels as one byte, so only values 0 to 255 round-trip. The wire order
        // is byte, Vector3, float id, then Quaternion.
        srcKartIndex_ = reader.ReadByte();
        pos_ = Serializer.ReadVector3(reader);
        id_ = reader.ReadSingle();
        dir_ = Serializer.ReadQuaternion(reader);
    }

    public override string ToString()
    {
        return string.Format("<ItemCloudParam src_={0} pos_={1} id_={2} >", srcKartIndex_, pos_, id_);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
        Serializer.Write(writer, pos_);
        writer.Write(id_);
        Serializer.Write(writer, dir_);
    }

    public override void ReadFrom(SelriRex.DataStreamReader reader)
    {
        srcKartIndex_ = reader.ReadByte();
        pos_ = Serializer.ReadVector3(reader);
        id_ = reader.ReadSingle();
        dir_ = Serializer.ReadQuaternion(reader);
    }

    public override void WriteTo(SelriRex.DataStreamWriter writer)
    {
        writer.Write((byte)srcKartIndex_);
        Serializer.Write(writer, pos_);
        writer.Write(id_);
        Serializer.Write(writer, dir_);
    }
};
