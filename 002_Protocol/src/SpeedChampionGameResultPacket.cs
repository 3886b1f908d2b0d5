/*
 * Sends a speed champion race result and applies the reward reply. WriteTo takes the week id and
 * the player's current rank from the ranking packet held by RushPacketFactory. It then writes this
 * race's time and rank, the character, the kart body and the equipped items. On success, ReadFrom
 * updates power, RushPoint and Lucci in KartOptions and reads the old and new ranks.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SpeedChampionGameResultPacket : RushPacket
{
    /// <summary>
    /// Stays -1 until ReadFrom stores the server's code.
    /// </summary>
    public int result = -1;

    public int thistime;

    public byte thisrank;

    public byte currentpower;

    public int rp;

    public int coin;

    public int oldrank;

    public int newrank;

    public static int SPEED_CHAMPION_MAXNUM = 5;

    public SpeedChampionGameResultPacket()
    {
    }

    public override string ToString()
    {
        return "<SpeedChampionGameResultPacket>";
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        result = reader.ReadInt32();
        if (result == (int)RushActionResultCode.SUCCESS)
        {
            currentpower = reader.ReadByte();
            KartOptions.Instance.current_power = currentpower;
            rp = reader.ReadInt32();
            coin = reader.ReadInt32();
            // This check runs before RushPoint is increased, so it compares the old total with old
            // plus rp and refreshes the two menu items only on a level change.
            if (UserLevelManager.Instance.IsLevelUpdate(KartOptions.Instance.RushPoint, KartOptions.Instance.RushPoint + rp))
            {
                Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_OIL);
                Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.MAIN_GLOVEIMG);
            }
            KartOptions.Instance.RushPoint += rp;
            KartOptions.Instance.Lucci += coin;
            oldrank = reader.ReadInt32();
            newrank = reader.ReadInt32();
            // Both "no previous rank" markers are replaced by the plain number 9999.
            if (oldrank == SpeedChampionRankingPacket.NOT_UP || oldrank == SpeedChampionRankingPacket.NOT_JOIN)
            {
                oldrank = 9999;
            }
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);

        writer.Write(RushPacketFactory.Inst.getSpeedChampionRankingPacket.weekId);
        writer.Write(thistime);
        writer.Write(thisrank);
        writer.Write(RushPacketFactory.Inst.getSpeedChampionRankingPacket.myrank);
        short equipNum = 0;
        short[] Items = {
            (short)KartOptions.Instance.ItemHand,
            (short)KartOptions.Instance.ItemHead,
            (short)KartOptions.Instance.ItemKart,
            (short)KartOptions.Instance.ItemFace
        };
        List<short> tmpType = new List<short>();
        List<short> tmpId = new List<short>();
        for (int i = 0; i < 4; i++)
        {
            // 255 marks an empty slot. Example: hand 3, head 255, kart 7 and face 255 give
            // equipNum 2, written as pairs (1,3) and (1,7) in hand, head, kart, face order.
            if (Items[i] != 255)
            {
                short k = 1;
                tmpType.Add(k);
                tmpId.Add(Items[i]);
                equipNum++;
            }
        }

        //キャラクター
        writer.Write((short)KartOptions.Instance.Character);
        //初期カート
        writer.Write((short)KartOptions.Instance.KartBody);
        //装備個数
        writer.Write((short)equipNum);
        for (int i = 0; i < equipNum; i++)
        {
            writer.Write(tmpType[i]);
            writer.Write(tmpId[i]);
        }
        WriteLogToFile.Instance.SendMessage(this);
    }
}
