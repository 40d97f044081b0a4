// The start program: `--master URL --data DIR`, then typed commands one a line (see Host).
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string master = "http://127.0.0.1:8080", data = "PlayerData";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--master") master = args[i + 1];
                else if (args[i] == "--data") data = args[i + 1];
            }
            var host = new Host(master, System.IO.Path.GetFullPath(data)) { RealTime = true };
            var lines = new BlockingCollection<string>();
            new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
            while (!EngineHost.QuitRequested)
            {
                host.Step();
                if (lines.TryTake(out string line) && !host.Command(line)) break;
                if (lines.IsCompleted) break;
            }
            return 0;
        }
    }
}
