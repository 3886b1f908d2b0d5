/*
 * Carries a kart index byte, then the target position and the forward direction as six 32-bit
 * floats: 25 bytes in both serializer forms. Handle passes the received packet to
 * KartNetEvent.RecieveTeleport.
 */
using System.IO;
using UnityEngine;
using SelriRex;

public class RushTeleportPacket : RushPacket
{
    public int kartIndex;
    /// <summary>
    /// Vector3 is a struct field, so ReadFrom can set its components in place.
    /// </summary>
    public Vector3 targetPos;
    public Vector3 forward;

    public RushTeleportPacket()
    {
    }

    public RushTeleportPacket(int kartIndex, Vector3 targetPos, Vector3 forward)
    {
        this.kartIndex = kartIndex;
        this.targetPos = targetPos;
        this.forward = forward;
    }

    public override string ToString()
    {
        return string.Format("<RushTeleportPacket> kartIndex={0}, targetPos={1}, forward={2}", kartIndex, targetPos, forward);
    }

    public override void Handle()
    {
        KartNetEvent.RecieveTeleport(this);
    }

    #region 封包

    /// <summary>
    /// Order is the kart byte, then targetPos x, y, z, then forward x, y, z; WriteTo must keep
    /// exactly this order.
    /// </summary>
    public override void ReadFrom(System.IO.BinaryReader reader)
    {
        kartIndex = reader.ReadByte();

        this.targetPos.x = reader.ReadSingle();
        this.targetPos.y = reader.ReadSingle();
        this.targetPos.z = reader.ReadSingle();

        this.forward.x = reader.ReadSingle();
        this.forward.y = reader.ReadSingle();
        this.forward.z = reader.ReadSingle();
    }

    public override void WriteTo(System.IO.BinaryWriter writer)
    {
        writer.Write((byte)kartIndex);

        writer.Write(targetPos.x);
        writer.Write(targetPos.y);
        writer.Write(targetPos.z);

        writer.Write(forward.x);
        writer.Write(forward.y);
        writer.Write(forward.z);
    }

    #endregion

    /// <summary>
    /// Same 25-byte layout as the BinaryReader form.
    /// </summary>
    public override void ReadFrom(DataStreamReader reader)
    {
        //根据数据包格式顺序读取需要的数据，注意类型
        kartIndex = reader.ReadByte();

        this.targetPos.x = reader.ReadSingle();
        this.targetPos.y = reader.ReadSingle();
        this.targetPos.z = reader.ReadSingle();

        this.forward.x = reader.ReadSingle();
        this.forward.y = reader.ReadSingle();
        this.forward.z = reader.ReadSingle();
    }


    public override void WriteTo(DataStreamWriter writer)
    {
        //将需要传送的参数按照读的顺序写入，注意类型
        writer.Write((byte)kartIndex);

        writer.Write(targetPos.x);
        writer.Write(targetPos.y);
        writer.Write(targetPos.z);

        writer.Write(forward.x);
        writer.Write(forward.y);
        writer.Write(forward.z);
    }

}
