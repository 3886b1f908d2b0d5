/*
 * Carries three bytes: the item, the source index and the target index. The BinaryReader and
 * DataStream forms share this layout. When received, Handle raises the team-bonus deploy event
 * with the three values.
 */
using System.IO;
using UnityEngine;
using SelriRex;

public class RushTeamBonusDeployPacket : RushPacket
{
    /// <summary>
    /// Written as one byte, so only GameItem values from 0 to 255 make the round trip.
    /// </summary>
    public GameItem item;
    public int sourceIndex;
    public int targetIndex;

    public RushTeamBonusDeployPacket()
    {
    }

    public RushTeamBonusDeployPacket(GameItem item, int sourceIndex, int targetIndex)
    {
        this.item = item;
        this.sourceIndex = sourceIndex;
        this.targetIndex = targetIndex;
    }

    #region 处理自己收到的包

    public override void Handle()
    {
        //从自己身边发出去
        Core.EventSystem.RaiseTeamBonusDeploy(item, sourceIndex, targetIndex);
    }

    #endregion


    #region 封包

    /// <summary>
    /// Exactly 3 bytes, read without calling the base class and without logging.
    /// </summary>
    public override void ReadFrom(BinaryReader reader)
    {
       
        item = (GameItem)reader.ReadByte();
        sourceIndex = reader.ReadByte();
        targetIndex = reader.ReadByte();
    }

    /// <summary>
    /// The text has no field values.
    /// </summary>
    public override string ToString()
    {
        return string.Format("<RushTeamBonusDeployPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)item);
        writer.Write((byte)sourceIndex);
        writer.Write((byte)targetIndex);
    }

    #endregion


    public override void ReadFrom(DataStreamReader reader)
    {
        //根据数据包格式顺序读取需要的数据，注意类型
        item = (GameItem)reader.ReadByte();
        sourceIndex = reader.ReadByte();
        targetIndex = reader.ReadByte();
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        //将需要传送的参数按照读的顺序写入，注意类型
        writer.Write((byte)item);
        writer.Write((byte)sourceIndex);
        writer.Write((byte)targetIndex);
    }
}
