/*
 * Carries an item and a kart index as one byte each, in the BinaryReader form with logging and in
 * the DataStream form without it. Handle raises the team-work click event with both values.
 */
using UnityEngine;
using SelriRex;

public class RushTeamWorkSuccessPacket : RushPacket
{
    GameItem item;
    int kartIndex;
    public RushTeamWorkSuccessPacket()
    {
    }

    public RushTeamWorkSuccessPacket(GameItem item, int kartIndex)
    {
        this.item = item;
        this.kartIndex = kartIndex;
    }

    #region 处理自己收到的包

    public override void Handle()
    {
        Core.EventSystem.RaiseTeamWorkClick(item, kartIndex);
    }

    #endregion

    #region 封包

    public override void ReadFrom(System.IO.BinaryReader reader)
    {
        item = (GameItem)reader.ReadByte();
        kartIndex = reader.ReadByte();
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    /// <summary>
    /// Produces a header line followed by tab-separated fields, for example
    /// "&lt;RushTeamWorkSuccessPacket&gt;\nitem=&lt;name&gt;\tkartIndex=3\t".
    /// </summary>
    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append("<RushTeamWorkSuccessPacket>\n");
        sb.Append("item=");
        sb.Append(item + "\t");
        sb.Append("kartIndex=");
        sb.Append(kartIndex + "\t");
        return sb.ToString();
    }

    /// <summary>
    /// Same two-byte layout that ReadFrom expects, item first.
    /// </summary>
    public override void WriteTo(System.IO.BinaryWriter writer)
    {
        writer.Write((byte)item);
        writer.Write((byte)kartIndex);
        Log.Logger.Error("发送RushTeamWorkSuccessPacket");
        WriteLogToFile.Instance.SendMessage(this);
    }

    #endregion

    /// <summary>
    /// Mirrors the BinaryReader form byte for byte, so either serializer can read the other's
    /// output.
    /// </summary>
    public override void ReadFrom(DataStreamReader reader)
    {
        //根据数据包格式顺序读取需要的数据，注意类型
        item = (GameItem)reader.ReadByte();
        kartIndex = reader.ReadByte();
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        //将需要传送的参数按照读的顺序写入，注意类型
        writer.Write((byte)item);
        writer.Write((byte)kartIndex);
    }
}
