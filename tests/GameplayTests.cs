using System.Collections.Generic;
using System.IO;
using SelriRex;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules the race rests on, on a straight track of gates 20 units apart over a ground of layer 8.
/// </summary>
public class GameplayTests
{
    const float START = KartManager.READY_DELAY + KartManager.START_LIGHTS;

    public GameplayTests() { GameRun.Stop(); }

    static KartManager Race(int gates, params KartParameter[] karts)
    {
        KartManager km = KartManager.Instance;
        km.EndRace();
        GameObject ground = new GameObject("ground");
        ground.layer = 8;
        ground.AddComponent<BoxCollider>().size = new Vector3(200f, 1f, 4000f);
        ground.transform.position = new Vector3(0f, -0.5f, 1900f);
        PassPlane[] planes = new PassPlane[gates];
        for (int i = 0; i < gates; i++)
        {
            planes[i] = new PassPlane(new Vector3(0f, 0f, 20f * i), Vector3.forward, 12f);
        }
        km.parameter_.gameType_ = GameType.PVE;
        km.parameter_.kart_ = new KartParameter[KartManager.MAX_MULTIKART];
        karts.CopyTo(km.parameter_.kart_, 0);
        km.parameter_.startPositions_ = new List<int> { 0, 1, 2, 3 };
        km.StartRace(new GoCourse(planes, 1, KartManager.MAX_MULTIKART));
        return km;
    }

    static KartParameter Racer(string name, PlayerType type, DataBot bot = null)
    {
        return new KartParameter(1, 0, 0, 0, 2, name, type, string.Empty, 0, 0, 0, 0) { bot = bot };
    }

    [Fact]
    public void ItemParamsComeBackFromTheRelayPacket()
    {
        RushItemPacket sent = new RushItemPacket();
        sent.type_ = GameItem.POISON_WATER_BOMB;
        sent.param_ = new ItemWaterBombParam(2, 1.5f, new Vector3(1f, 2f, 3f), true, true);
        MemoryStream stream = new MemoryStream();
        DataStreamWriter writer = new DataStreamWriter(stream, true);
        sent.WriteTo(writer);
        writer.Flush();
        stream.Position = 0;
        RushItemPacket got = new RushItemPacket();
        got.ReadFrom(new DataStreamReader(stream, true));
        ItemWaterBombParam p = Assert.IsType<ItemWaterBombParam>(got.param_);
        Assert.Equal(GameItem.POISON_WATER_BOMB, got.type_);
        Assert.Equal(2, p.srcKartIndex_);
        Assert.Equal(1.5f, p.srcAttack_);
        Assert.Equal(new Vector3(1f, 2f, 3f), p.targetPosition_);
        Assert.True(p.giant && p.poison);
    }

    [Fact]
    public void StartBoostSpeedsTheKartUpForItsTime()
    {
        KartManager km = Race(200, Racer("me", PlayerType.PLAYER));
        Engine.Run(START + 6f);
        float cruise = km.goPlayKart_.GetKartRealSpeed();
        km.goPlayKart_.m_kart.GetComponent<KartWalker>().GameStartBoost();
        Engine.Run(1f);
        float boosted = km.goPlayKart_.GetKartRealSpeed();
        Engine.Run(5f);
        Assert.True(cruise > 30f && boosted > cruise * 1.15f, cruise + " " + boosted);
        Assert.True(km.goPlayKart_.GetKartRealSpeed() < boosted - 5f);
    }

    [Fact]
    public void PveBotFollowsTheGates()
    {
        KartManager km = Race(200, Racer("me", PlayerType.PLAYER), Racer("player_bot_bot", PlayerType.PVE, new DataBot()));
        Engine.Run(START + 6f);
        Assert.True(km.goCourse_.GetLatestPassingPlane(1) >= 8, "gate " + km.goCourse_.GetLatestPassingPlane(1));
        Assert.InRange(km.goKart_[1].m_kart.transform.position.x, -6f, 6f);
    }

    [Fact]
    public void LevelTraceRecordsThePlayersFinish()
    {
        KartOptions.Instance.DefaultUserName = "me";
        pve_data_manager.Instance.reset();
        new GameObject("trace").AddComponent<LevelTrace>();
        KartManager km = Race(12, Racer("me", PlayerType.PLAYER));
        Engine.Run(START + 12f);
        pve_game_data data = pve_data_manager.Instance.data;
        Assert.True(km.goCourse_.IsKartGoalIn(KartManager.PLAYER_KART_IDX));
        Assert.True(data.is_complete_game);
        Assert.Equal(0, data.complete_game_rank);
        Assert.Equal((int)km.goCourse_.GetFinishTime(), data.game_cost_time);
    }
}
