/*
 * Builds small races directly through KartManager, with no screen or server, and checks gameplay
 * over engine time: the round trip of item parameters through a relay packet, the start boost, a
 * PVE bot following gates, LevelTrace recording a finish, lap counting and ranks, steering by key,
 * and the WATER_FLY item. Race lays out a course of PassPlanes over a long box collider on layer
 * 8, copies the given karts into an array of MAX_MULTIKART slots with the rest left null, and
 * starts a PVE race on the shared KartManager. Each race test then runs the engine past START
 * before it measures anything.
 */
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
    /// <summary>
    /// Ready delay plus start lights; every race test waits at least this long before its checks.
    /// </summary>
    const float START = KartManager.READY_DELAY + KartManager.START_LIGHTS;

    public GameplayTests() { GameRun.Stop(); }

    /// <summary>
    /// Gates at z 0, 20, 40 and so on, all facing +z, in a race of one lap; 12 gates put the last
    /// gate at z 220.
    /// </summary>
    static KartManager Race(int gates, params KartParameter[] karts)
    {
        PassPlane[] planes = new PassPlane[gates];
        for (int i = 0; i < gates; i++)
        {
            planes[i] = new PassPlane(new Vector3(0f, 0f, 20f * i), Vector3.forward, 12f);
        }
        return Race(planes, 1, karts);
    }

    static KartManager Race(PassPlane[] planes, int laps, params KartParameter[] karts)
    {
        KartManager km = KartManager.Instance;
        // EndRace on the shared instance first, so a race left over from an earlier test ends
        // before the new one starts.
        km.EndRace();
        GameObject ground = new GameObject("ground");
        ground.layer = 8;
        // The 1-unit-high box centred at y -0.5 has its top at y 0 and spans x -100 to 100 and z
        // -100 to 3900.
        ground.AddComponent<BoxCollider>().size = new Vector3(200f, 1f, 4000f);
        ground.transform.position = new Vector3(0f, -0.5f, 1900f);
        km.parameter_.gameType_ = GameType.PVE;
        km.parameter_.kart_ = new KartParameter[KartManager.MAX_MULTIKART];
        karts.CopyTo(km.parameter_.kart_, 0);
        // Start positions are listed for four karts whatever number of racers is given.
        km.parameter_.startPositions_ = new List<int> { 0, 1, 2, 3 };
        km.StartRace(new GoCourse(planes, laps, KartManager.MAX_MULTIKART));
        return km;
    }

    static KartParameter Racer(string name, PlayerType type, DataBot bot = null)
    {
        // Racers differ only in name, player type and bot; every other constructor argument is the
        // same for all of them.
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
        // The writer leaves the stream at its end, so it is rewound to 0 before the new packet
        // reads from it.
        stream.Position = 0;
        RushItemPacket got = new RushItemPacket();
        got.ReadFrom(new DataStreamReader(stream, true));
        // IsType checks that the read restores the water bomb parameter type itself, not just its
        // fields.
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
        // Cruise speed is read 6 s after the start, the boost is triggered by hand, speed is read
        // 1 s later and again 5 s after that: the boosted speed must exceed a cruise of over 30 by
        // more than 15%, and then drop by more than 5.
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
        // The bot in slot 1 must pass at least gate 8, 160 units in, within 6 s of the start,
        // while keeping within 6 units of the centre line x 0.
        Assert.True(km.goCourse_.GetLatestPassingPlane(1) >= 8, "gate " + km.goCourse_.GetLatestPassingPlane(1));
        Assert.InRange(km.goKart_[1].m_kart.transform.position.x, -6f, 6f);
    }

    [Fact]
    public void LevelTraceRecordsThePlayersFinish()
    {
        // The default user name is set to the same name as the player racer below, and the PVE
        // data is reset so no earlier result is carried over.
        KartOptions.Instance.DefaultUserName = "me";
        pve_data_manager.Instance.reset();
        new GameObject("trace").AddComponent<LevelTrace>();
        pve_game_data data = pve_data_manager.Instance.data;
        KartManager km = Race(12, Racer("me", PlayerType.PLAYER));
        Engine.Run(START + 12f);
        Assert.True(km.goCourse_.IsKartGoalIn(KartManager.PLAYER_KART_IDX));
        Assert.True(data.is_complete_game);
        Assert.Equal(0, data.complete_game_rank);
        // The recorded cost time must equal the finish time truncated to whole units by the int
        // cast.
        Assert.Equal((int)km.goCourse_.GetFinishTime(), data.game_cost_time);
    }

    [Fact]
    public void LapsCountAtTheLineAndTheFirstInRanksFirst()
    {
        // a square loop: up, right, down, back left to the start line, which ends each lap
        PassPlane[] square = { new PassPlane(Vector3.zero, Vector3.forward, 12f), new PassPlane(new Vector3(20f, 0f, 40f), Vector3.right, 12f),
            new PassPlane(new Vector3(40f, 0f, 20f), -Vector3.forward, 12f), new PassPlane(new Vector3(20f, 0f, 0f), -Vector3.right, 12f), new PassPlane(Vector3.zero, Vector3.forward, 12f) };
        // Two laps over the square; the line at the origin is the last gate of each lap.
        KartManager km = Race(square, 2, Racer("me", PlayerType.PLAYER), Racer("bot", PlayerType.PVE));
        List<int> laps = new List<int>();
        Core.EventSystem.GameLapChangedHandle onLap = laps.Add;
        Core.EventSystem.GameLapChangedEvent += onLap;
        Vector3[] loop = { new Vector3(0f, 0f, 5f), new Vector3(25f, 0f, 40f), new Vector3(40f, 0f, 15f), new Vector3(15f, 0f, -2f), new Vector3(0f, 0f, 2f) };
        try
        {
            for (int lap = 0; lap < 2; lap++)
                foreach (Vector3 p in loop)
                {
                    // For every loop point, kart 1 gets it at time 10, while kart 0 gets it at
                    // time 10 on the first lap only and again at time 20; on the second lap kart 0
                    // therefore crosses the line after kart 1.
                    km.goCourse_.UpdatePassing(new Vector3?[] { lap == 0 ? p : (Vector3?)null, p }, 10f);
                    km.goCourse_.UpdatePassing(new Vector3?[] { p, null }, 20f);
                }
        }
        finally { Core.EventSystem.GameLapChangedEvent -= onLap; }
        // The lap event must fire exactly once, with 2, across both laps.
        Assert.Equal(new[] { 2 }, laps);
        Assert.True(km.goCourse_.IsKartGoalIn(1) && km.goCourse_.IsKartGoalIn(0));
        // Kart 0's lap must read 3 once both laps are done, and the kart that finished first holds
        // rank 0.
        Assert.Equal(3, km.goCourse_.GetLap(0));
        Assert.Equal(0, km.goCourse_.GetRank(1));
        Assert.Equal(1, km.goCourse_.GetRank(0));
    }

    [Fact]
    public void LeftKeyTurnsThePlayersKartLeft()
    {
        KartManager km = Race(200, Racer("me", PlayerType.PLAYER));
        Engine.Run(START + 2f);
        // Left holds the time the key was pressed; the finally sets it back to 0 so later tests
        // start with no key held, and after 0.5 s the kart's forward x must lie between -0.95 and
        // -0.5, turned to the left.
        InputController.Instance.Left = Time.time;
        try { Engine.Run(0.5f); }
        finally { InputController.Instance.Left = 0f; }
        Vector3 forward = km.goPlayKart_.m_kart.transform.forward;
        Assert.InRange(forward.x, -0.95f, -0.5f);
    }

    [Fact]
    public void WaterFlyUsedByThePlayerHoldsTheBot()
    {
        KartManager km = Race(200, Racer("me", PlayerType.PLAYER), Racer("bot", PlayerType.PVE));
        Engine.Run(START + 2f);
        // The item goes straight into the slot and ItemSlot fires it; positions are taken 0.2 s
        // later, and over the next 0.5 s the bot must move less than 1 unit while the player moves
        // more than 10.
        km.gameInterface_.AddItemSlotItem((int)GameItem.WATER_FLY);
        InputController.Instance.ItemSlot = true;
        Engine.Run(0.2f);
        Vector3 bot = km.goKart_[1].m_kart.transform.position, me = km.goPlayKart_.m_kart.transform.position;
        Engine.Run(0.5f);
        Assert.True((km.goKart_[1].m_kart.transform.position - bot).magnitude < 1f, "bot " + bot + " " + km.goKart_[1].m_kart.transform.position);
        Assert.True((km.goPlayKart_.m_kart.transform.position - me).magnitude > 10f);
    }
}
