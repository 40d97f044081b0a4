// Stand-in for the game's servers: starts them from the command line.
// dotnet run --project stubs/GameServer -- --http 8080 --tcp 9000 --data stubs/GameServer/data
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int http = -1, tcp = -1;
            string data = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--http": http = int.Parse(args[i + 1]); break;
                    case "--tcp": tcp = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                }
            }
            if (http < 0 || tcp < 0 || data == null)
            {
                Console.Error.WriteLine("usage: GameServer --http PORT --tcp PORT --data DIR");
                return 1;
            }
            new Server().Start(http, tcp, data);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
