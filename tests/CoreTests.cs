/*
 * Checks core client rules without driving any screen: a login info reply stored into KartOptions
 * and reported through LoginFinishEvent, texts looked up by key with a fallback, the start scene's
 * version check against a version file served by a local GameServer over HTTP, and a config reply
 * filling the item, kart, track, item-chance and PVE map managers from the shipped tables. Each
 * test subscribes its handlers to Core.EventSystem and removes them in a finally block, so a
 * failing assert never leaves a handler that records into a later test's lists. GameRun.Stop is
 * called before every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The core rules the jobs lean on: the replies stored into the player's state, the texts by key,
/// the start scene's version check, and the config tables read from their shipped files.
/// </summary>
public class CoreTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so GameRun.Stop runs ahead of every one of them.
    /// </summary>
    public CoreTests() { GameRun.Stop(); }

    [Fact]
    public void LoginInfoReplyFillsThePlayerAndFinishesTheLogin()
    {
        // Two owned items keyed by uid: uid 1 is item 1 at level 1, and uid 2 is item 1002 at
        // level 3; the reply equips uid 2 as the kart, so KartBodyItemId is expected to be the
        // item index 1002, not the uid 2.
        var items = new Dictionary<long, UserItem>
        {
            { 1, new UserItem().SetKey(1).SetItemIdx(1).SetItemLevel(1) },
            { 2, new UserItem().SetKey(2).SetItemIdx(1002).SetItemLevel(3) },
        };
        // Code 0 is the success case; the currency fields hold distinct values, so each assert
        // below pins exactly one field, and SetItemChar and SetItemKart name keys of the
        // dictionary above.
        var rep = new GetInfoRep().SetCode(0).SetUserIdx(10001).SetName("Ayla").SetLucci(12800).SetSilver(320)
            .SetOil(42).SetItemChar(1).SetItemKart(2).SetUserItemDic(items);
        // Collects every status raised through LoginFinishEvent; the exact-array asserts below
        // demand one status per call, not several.
        var states = new List<ResourceLoadScene.RLSCENE_CHECK_STATUS>();
        Core.EventSystem.LoginFinish onFinish = s => states.Add(s);
        Core.EventSystem.LoginFinishEvent += onFinish;
        try
        {
            // The code-0 reply must make the handler return true and raise RLSCENE_SUCCESS.
            Assert.True(KartPacketResponse.RushLoginInGameResponse(new GetInfoReq().SetRep(rep)));
        }
        finally { Core.EventSystem.LoginFinishEvent -= onFinish; }
        Assert.Equal(new[] { ResourceLoadScene.RLSCENE_CHECK_STATUS.RLSCENE_SUCCESS }, states);
        Assert.Equal("Ayla", KartOptions.Instance.DefaultUserName);
        Assert.Equal(12800, (int)KartOptions.Instance.Lucci);
        Assert.Equal(42, (int)KartOptions.Instance.CurrnetOil);
        Assert.Equal(1002, KartOptions.Instance.KartBodyItemId);   // the equipped uid 2 is kart 1002

        // The list is reused for the failing reply, and the handler is subscribed again because
        // the finally above removed it.
        states.Clear();
        Core.EventSystem.LoginFinishEvent += onFinish;
        try
        {
            // A non-zero code, 3 here, must make the handler return false and report
            // RLSCENE_FAILED.
            Assert.False(KartPacketResponse.RushLoginInGameResponse(new GetInfoReq().SetRep(new GetInfoRep().SetCode(3))));
        }
        finally { Core.EventSystem.LoginFinishEvent -= onFinish; }
        Assert.Equal(new[] { ResourceLoadScene.RLSCENE_CHECK_STATUS.RLSCENE_FAILED }, states);
        // Lucci still reading 12800 shows that a failed reply leaves the values stored by the
        // earlier success untouched.
        Assert.Equal(12800, (int)KartOptions.Instance.Lucci);
    }

    [Fact]
    public void TextsComeByKeyAndAMissingKeyGivesMissingText()
    {
        Assert.Equal("yuan", AssetSysTextManager.Inst.GetText("YUAN"));
        // The BUY_LACK text is run through string.Format with UI_LUCCI's text as its argument, and
        // the combined sentence is what gets compared.
        Assert.Equal("Not enough coins. Get more?", string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")));
        // An unknown key neither throws nor gives null; it yields the fixed text MissingText.
        Assert.Equal("MissingText", AssetSysTextManager.Inst.GetText("NO_SUCH_KEY"));
    }

    /// <summary>
    /// Runs the start scene against a version file served over HTTP; gives the message boxes it
    /// raised and whether it went on to the server choice.
    /// </summary>
    static bool RunVersionCheck(string versionFile, List<string> boxes)
    {
        // A new, uniquely named temp folder for every run serves as the web root, so one run never
        // reads another run's version files.
        string dir = Path.Combine(Path.GetTempPath(), "core-version-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var settings = GameServer.Settings.Load();
        // All ports are set to 0 before Start; settings.Http is read only after Start, when it is
        // used as the port the client's config is pointed at.
        settings.Http = settings.Gateway = settings.Game = settings.RelayGateway = settings.Relay = settings.Notify = 0;
        settings.WebRoot = dir;
        var server = new GameServer.Server(settings);
        server.Start();
        File.WriteAllText(Path.Combine(dir, "version.xml"), versionFile);
        File.WriteAllText(Path.Combine(dir, "ver_config.xml"), File.ReadAllText(Path.Combine(Application.dataPath, "StreamingAssets", "ver_config.xml"))
            .Replace("127.0.0.1:8080", "127.0.0.1:" + settings.Http));
        bool chose = false;
        // Every message box text is collected; the window handler sets chose only when the
        // CHOOSESEVER window is made visible, and returns null.
        Core.EventSystem.MessageBoxHandle onBox = (m, t, time, ok, cancel) => boxes.Add(m);
        Core.EventSystem.WindowVisibleHandle onWindow = (s, v) => { chose |= s == UISTATE.CHOOSESEVER && v; return null; };
        Core.EventSystem.Message_Box_Event += onBox;
        Core.EventSystem.WindowVisibleEvent += onWindow;
        // Points the streaming assets path at the temp folder so the scene reads the rewritten
        // ver_config.xml; the finally block clears it again.
        Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", dir);
        try
        {
            Engine.RegisterScene("CoreInit", typeof(InitScene));
            Engine.LoadScene("CoreInit");
            // Steps the engine at most 400 times, about 5 ms apart, and stops as soon as the
            // server choice shows or any message box is raised; if neither happens within the
            // limit the run returns false with an empty list.
            for (int i = 0; i < 400 && !chose && boxes.Count == 0; i++) { Engine.Step(); Thread.Sleep(5); }
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", null);
            Core.EventSystem.Message_Box_Event -= onBox;
            Core.EventSystem.WindowVisibleEvent -= onWindow;
            server.Stop();
        }
        // Only whether the server choice was shown comes back; the message boxes reach the caller
        // through the list it passed in.
        return chose;
    }

    /// <summary>
    /// One division entry pointing at a local gateway; the forced-upgrade files include it, while
    /// the refused file leaves it out.
    /// </summary>
    const string Division = "<division idx=\"1\" name=\"Local\" gateway_ip=\"127.0.0.1\" gateway_port=\"9000\" />";

    [Fact]
    public void VersionCheckGoesOnRefusesABadFileAndStopsForAForcedUpgrade()
    {
        var boxes = new List<string>();
        // Version 1.02.004 with upgrade_forced and a division must reach the server choice without
        // raising any message box.
        Assert.True(RunVersionCheck("<version><upgrade_version>1.02.004</upgrade_version><upgrade_forced>1</upgrade_forced>" + Division + "</version>", boxes));
        Assert.Empty(boxes);

        // The same version with neither upgrade_forced nor a division must be refused with exactly
        // one "too old" box; the list is not cleared first because the run before it must have
        // left it empty.
        Assert.False(RunVersionCheck("<version><upgrade_version>1.02.004</upgrade_version></version>", boxes));
        Assert.StartsWith("This version is too old.", Assert.Single(boxes));

        boxes.Clear();
        // A higher upgrade_version, 1.03.000, with the forced flag must stop the check with one
        // new-version box and no server choice.
        Assert.False(RunVersionCheck("<version><upgrade_version>1.03.000</upgrade_version><upgrade_forced>1</upgrade_forced>" + Division + "</version>", boxes));
        Assert.StartsWith("A new version is out.", Assert.Single(boxes));
    }

    [Fact]
    public void ConfigReplyFillsTheManagersFromTheShippedTables()
    {
        // A BackgroundWorker is created and 0.2 s of frames run after LocalXmlLoad.Init, all
        // before the code-0 config reply is handed to the client.
        new GameObject("worker").AddComponent<BackgroundWorker>();
        LocalXmlLoad.instance.Init();
        Engine.Run(0.2f);
        Assert.True(KartPacketResponse.RushConfigResponse(new ConfigReq().SetRep(new ConfigRep().SetCode(0))));

        // Item 1002 is also the kart equipped in the login test; its name, type, single skill 103
        // and mass 120 must all come from the shipped tables.
        Item kart = ItemManager.Instance.GetItemById(1002);
        Assert.Equal("Thunder", kart.item_name);
        Assert.Equal((byte)ITEM_TYPE.Vehicle, kart.item_type);
        Assert.Equal(new List<int> { 103 }, kart.m_skillList);
        Assert.Equal(120f, KartDefinitionManager.Instance.getKartDefinition(1002).Mass);
        Assert.Equal("Dune Run", TrackDefinitionManager.Instance.getTrackDefinition(2).MapName);
        Assert.Equal(30, GameItemManager.Instance.ITEM_PROBABILITY1[21][1]);   // 2 karts, first place: bananas
        // pve_map_data is keyed by check point id, and entry 102 must carry the same track name as
        // track definition 2.
        Assert.Equal("Dune Run", pve_map_data.all_check_points[102].track_name);
    }
}
