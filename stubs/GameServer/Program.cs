// Stand-in for the game server: not the real server, a console program on 127.0.0.1 that answers the
// client's requests from the requests and its data files (Data/), keeping what they change in memory.
//   dotnet run --project stubs/GameServer [-- PORT HTTP_PORT]
//   dotnet run --project stubs/GameServer -- --write-model PATH     writes the content (Data/content.json) as the
//                                                                   client's bundled model, then exits
// The ports default to the client's settings (Resources/config.json): 7450 for the game connection,
// 7451 for HTTP.
//   dotnet run --project stubs/GameServer -- --write-lockit LANGUAGE FILE
// writes the texts it has for a language as the lockit data the game ships (Resources/lockit_LANGUAGE.bytes).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "--write-model")
            {
                File.WriteAllBytes(args[1], new Content().Model);
                Console.WriteLine("Content written to " + args[1]);
                return 0;
            }
            if (args.Length == 3 && args[0] == "--write-lockit")
            {
                using (var writer = new Server(0, 0))
                {
                    File.WriteAllBytes(args[2], writer.Login.GetLockitData(args[1]));
                }
                return 0;
            }
            int port = args.Length > 0 ? int.Parse(args[0]) : 7450;
            int httpPort = args.Length > 1 ? int.Parse(args[1]) : 7451;
            var stopped = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped.Set(); };
            using (var server = new Server(port, httpPort))
            {
                server.Start();
                Console.WriteLine("Game server stand-in on 127.0.0.1:" + port + ", HTTP on 127.0.0.1:" + httpPort + " (Ctrl+C stops it)");
                stopped.Wait();
            }
            return 0;
        }
    }
}
