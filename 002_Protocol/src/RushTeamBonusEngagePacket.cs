/*
 * Carries a kart index and a light index as one byte each in both serializer forms. Handle counts
 * the engagement for the kart's team before raising the team-light event.
 */
using System.IO;
using UnityEngine;
using SelriRex;

public class RushTeamBonusEngagePacket : RushPacket
{
    public int kartIndex;
    public int lightIndex;

    public RushTeamBonusEngagePacket()
    {
    }

    public RushTeamBonusEngagePacket(int kartIndex, int lightIndex)
    {
        this.kartIndex = kartIndex;
        this.lightIndex = lightIndex;
    }

    #region 处理自己收到的包

    /// <summary>
    /// GetTeamNo's result is used directly as an index into TeamBonusSpot.teamCount, so it must be
    /// a valid team number; the -1 initializer is always overwritten.
    /// </summary>
    public override void Handle()
    {

        //队伍信息计数
        int index1 = -1;
        index1 = KartManager.Instance.goCourse_.GetTeamNo(kartIndex);
        TeamBonusSpot.teamCount[index1] += 1;
        Core.EventSystem.RaiseTeamLight(kartIndex, lightIndex);
    }

    #endregion


    #region 封包

    /// <summary>
    /// Two bytes in order kartIndex then lightIndex, so both must lie between 0 and 255.
    /// </summary>
    public override void ReadFrom(BinaryReader reader)
    {
        kartIndex = reader.ReadByte();
        lightIndex = reader.ReadByte();
    }

    public override string ToString()
    {
        return string.Format("<RushTeamBonusEngagePacket> kartindex = {0} lightindex = {1}", kartIndex, lightIndex);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)kartIndex);
        writer.Write((byte)lightIndex);
    }

    #endregion

    public override void ReadFrom(DataStreamReader reader)
    {
        //根据数据包格式顺序读取需要的数据，注意类型
        kartIndex = reader.ReadByte();
        lightIndex = reader.ReadByte();
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        //将需要传送的参数按照读的顺序写入，注意类型
        writer.Write((byte)kartIndex);
        writer.Write((byte)lightIndex);
    }
}
