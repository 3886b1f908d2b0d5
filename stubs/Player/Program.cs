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
                // What the stand-in servers send unasked, when the script tells them: the game server's heartbeat, the relay's kick,
                // a broadcast line, a world chat line from another player (chat NAME TEXT), another player's room invitation.
                bool sent = true;
                string[] words = line.Trim().Split(' ', 3);
                if (line.Trim() == "heartbeat") sent = server.Push(server.Settings.Game, new GameServer.Reply(6) { Body = w => w.Write(0L) }.WriteTo);
                else if (line.Trim() == "kick") sent = server.Push(server.Settings.Relay, w => { new SelriRex.RelayKickResponse().WriteTo(w); w.Write((byte)0); });
                else if (words[0] == "broadcast") sent = server.Broadcast(line.Trim().Substring(words[0].Length).Trim());
                else if (words[0] == "chat" && words.Length == 3) sent = server.ChatFrom(words[1], words[2]);
                else if (words[0] == "invite" && words.Length == 2) sent = server.InviteFrom(words[1]);
                else if (!player.Run(line)) break;
                if (!sent) output.WriteLine("no client to send to: " + line.Trim());
            }
            server.Stop();
            output.Flush();
            return 0;
        }
    }
}
