// Stand-in for the Unity player: starts the stand-in servers and the game, then reads commands from standard input.
using System;

namespace Player
{
    static class Program
    {
        static int Main()
        {
            // The game's own log goes to standard error; standard output carries what the commands print.
            var output = Console.Out;
            Console.SetOut(Console.Error);
            var server = new GameServer.Server();
            server.Start();
            var player = new Player(output);
            player.Load();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // What the stand-in servers send unasked, when the script tells them: the game server's heartbeat, the relay's kick.
                bool sent = true;
                if (line.Trim() == "heartbeat") sent = server.Push(server.Settings.Game, new GameServer.Reply(6) { Body = w => w.Write(0L) }.WriteTo);
                else if (line.Trim() == "kick") sent = server.Push(server.Settings.Relay, w => { new SelriRex.RelayKickResponse().WriteTo(w); w.Write((byte)0); });
                else if (!player.Run(line)) break;
                if (!sent) output.WriteLine("no client to send to: " + line.Trim());
            }
            server.Stop();
            output.Flush();
            return 0;
        }
    }
}
