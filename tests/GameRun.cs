using System;
using System.IO;
using GameServer;
using UnityEngine;

/// Starts the game as a player does: the stand-in servers on free loopback ports, the client's
/// settings and version file served naming them, the Player loading track_init; then, if asked,
/// through the notice and the server choice to the main menu. The game's statics live for the process.
static class GameRun
{
    public const string ServerPanel = "GUIManager/CENTER/choosesever/";
    public static Server Server;
    public static Player.Player Player;

    public static void Launch(Func<string, string> version = null)
    {
        // A new launch is a new player: the last one's connections go first.
        foreach (ServerNode node in Enum.GetValues(typeof(ServerNode))) ServerNodeMgr.Instance.Close(node);
        RushNetworkManager.Inst.RushServer?.NotifyClose();
        Server?.Stop();
        var s = Settings.Load();
        s.Http = s.Gateway = s.Game = s.RelayGateway = s.Relay = s.Notify = 0;
        s.WebRoot = Directory.CreateTempSubdirectory("kart-web").FullName;
        Server = new Server(s);
        Server.Start();
        string assets = Path.Combine(Application.dataPath, "StreamingAssets");
        foreach (string f in Directory.GetFiles(Path.Combine(assets, "Config")))
            File.Copy(f, Path.Combine(Directory.CreateDirectory(Path.Combine(s.WebRoot, "Config")).FullName, Path.GetFileName(f)));
        File.WriteAllText(Path.Combine(s.WebRoot, "ver_config.xml"), File.ReadAllText(Path.Combine(assets, "ver_config.xml")).Replace(":8080/", ":" + s.Http + "/"));
        string file = File.ReadAllText(Path.Combine(assets, "version.xml"))
            .Replace("\"9000\"", "\"" + s.Gateway + "\"").Replace("\"9001\"", "\"" + s.RelayGateway + "\"").Replace("\"9002\"", "\"" + s.Notify + "\"");
        file = version == null ? file : version(file);
        if (file != null) File.WriteAllText(Path.Combine(s.WebRoot, "version.xml"), file);
        Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", s.WebRoot);
        // A fresh start, as a new process has it: no window of an earlier run, no platform login yet,
        Core.EventSystem.RaiseWindowsDestroyAll();
        InitScene.isCanToNext = false;
        // nor the PVE map's progress (the next login builds the chapters anew from the config and the seed)
        // and its way back to the garage
        pve_map_config.Destoryme();
        pve_map_data.all_check_points.Clear();
        info_panel.isBacktoCarport = false;
        Player = new Player.Player(TextWriter.Null);
        Player.Load();
        Player.Run("wait 3");
    }

    /// Launches and goes through the notice and the second server row to the main menu.
    public static void ToMainMenu(Action<Record> seed = null)
    {
        Launch();
        seed?.Invoke(Server.Record);
        Player.Run("click " + ServerPanel + "Notice_okbtn");
        foreach (string p in new[] { "itemparent/severItemObj(Clone)[1]", "okbtn", "loginInGameObj" }) Player.Run("click " + ServerPanel + p);
        // The notify address of the division now chosen, as a new process reads it at its first connect.
        RushServerInfo.serverInfo.ResetNotify();
        for (int i = 0; i < 40 && Application.loadedLevelName != "track_mainmenu"; i++) Player.Run("wait 0.25");
        Player.Run("wait 2");
    }

    /// Ends a launched game's connections and servers, then lets the frames take what they had
    /// queued (a reply's scene change), so a test of its own objects is not disturbed.
    public static void Stop()
    {
        foreach (ServerNode node in Enum.GetValues(typeof(ServerNode))) ServerNodeMgr.Instance.Close(node);
        RushNetworkManager.Inst.RushServer?.NotifyClose();
        Server?.Stop();
        Server = null;
        // its windows go too, and frames run unpaced again, as before any launch
        Core.EventSystem.RaiseWindowsDestroyAll();
        Engine.Run(0.5f);
        Engine.RealTime = false;
    }

    /// Runs the commands, one a line, and returns what the screen shows after them.
    public static string Do(params string[] commands)
    {
        foreach (string c in commands) Player.Run(c);
        return Player.Screen();
    }
}
