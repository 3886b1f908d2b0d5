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
            while ((line = Console.ReadLine()) != null && player.Run(line)) { }
            server.Stop();
            output.Flush();
            return 0;
        }
    }
}
