// The tests' harness: the stand-in servers in this process on free ports, over a temp copy of
// stubs/GameServer/data, and the start (Player.Host) with a new temp data folder pointed at them.
// The game keeps its state in statics (singletons, the message centre, the socket), so each start
// loads the start, the game and the stand-ins afresh in a load context of its own.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public sealed class GameSession : IDisposable
    {
        readonly GameServer.Server server = new GameServer.Server();
        readonly string master;
        dynamic host;
        /// <summary>The server's data (replies/, accounts.json...): a test may write files here before acting.</summary>
        public readonly string ServerData = Temp("server");
        public readonly string PlayerData = Temp("player");

        public GameSession()
        {
            string data = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(data, "stubs", "GameServer", "data"))) data = Path.GetDirectoryName(data);
            Copy(Path.Combine(data, "stubs", "GameServer", "data"), ServerData);
            master = "http://127.0.0.1:" + server.Start(0, 0, ServerData).httpPort;
            Restart();
        }

        /// <summary>Starts the program again over the same data folder, as a player does after quitting.</summary>
        public void Restart()
        {
            Assembly player = new Context().LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
            host = Activator.CreateInstance(player.GetType("Player.Host"), master, PlayerData);
        }

        public void Write(string file, string text) { File.WriteAllText(Path.Combine(ServerData, file), text); }

        public bool Shows(string path) { return (object)host.Find(path) != null; }

        /// <summary>The text of the label, or the value of the input, at path.</summary>
        public string Text(string path)
        {
            dynamic go = host.Find(path);
            if ((object)go == null) return null;
            dynamic input = go.GetComponent("UIInput"), font = go.GetComponent("BitmapFont");
            return (object)input != null ? input.value : (object)font != null ? font.text : go.GetComponent("UILabel").text;
        }

        /// <summary>Once path shows, a frame later (as a player's hand comes), clicks it.</summary>
        public void Click(string path) { Assert.True(Touch(path)); }
        /// <summary>As Click; false where the click reaches nothing (its collider is turned off).</summary>
        public bool Touch(string path) { Until(() => Shows(path), 10); Step(); return host.Click(path); }
        public void Type(string path, string text) { Until(() => Shows(path), 10); Step(); Assert.True(host.Type(path, text)); }
        public void Wait(float seconds) { for (float t = 0; t < seconds; t += 1f / 30) Step(); }
        /// <summary>Presses the object at path and holds it (pressed true) or lets it go.</summary>
        public void Press(string path, bool pressed) { Until(() => Shows(path), 10); Assert.True(host.Press(path, pressed)); }
        public void Drag(string path, float dx, float dy) { Until(() => Shows(path), 10); Step(); Assert.True(host.Drag(path, dx, dy)); }
        public void Slide(string path, float value) { Until(() => Shows(path), 10); Step(); Assert.True(host.Slide(path, value)); }
        /// <summary>The value of the slider at path.</summary>
        public float Value(string path) { return host.Find(path).GetComponent("UISlider").value; }

        /// <summary>Runs frames until the condition holds; fails with the screen's tree once seconds of game
        /// time and as many of real time have passed (the servers answer in real time).</summary>
        public void Until(Func<bool> condition, float seconds = 20)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (float t = 0; !condition(); t += 1f / 30)
            {
                if (t > seconds && clock.Elapsed.TotalSeconds > seconds) Assert.Fail("still not so after " + seconds + " s; the screen:\n" + host.Tree());
                Step();
            }
        }

        /// <summary>One frame. While the game waits for a server's answer (its waiting view shows), frames go
        /// at the pace of real time, so that its time-out counts as a player's would.</summary>
        void Step()
        {
            host.Step();
            if (Shows("UiWaitingPanel(Clone)")) System.Threading.Thread.Sleep(33);
        }

        /// <summary>From the start to the login screen, the language confirmed.</summary>
        public void ToLogin()
        {
            Click("ConfirmBtn");
            Until(() => Shows("LoginPtye/TouristBtn"));
        }

        /// <summary>As a guest, to the server choice.</summary>
        public void ToServer()
        {
            ToLogin();
            Click("LoginPtye/TouristBtn");
            Until(() => Shows("StartArea/LoginBtn"));
        }

        /// <summary>On with a new role of that name, into the city once every reply is in.</summary>
        public void ToCity(string name = "Hero01")
        {
            ToServer();
            Click("StartArea/LoginBtn");
            Type("Anchor_Center/Down/Input", name);
            Click("Anchor_Center/Down/ConfirmBtn");
            Until(() => Shows("TopLeft/PlayerName") && !Shows("UiWaitingPanel(Clone)"));
        }

        public void Dispose()
        {
            server.Stop();
            foreach (string dir in new[] { ServerData, PlayerData })
                try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        static string Temp(string name) { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-tests", name + "-" + Guid.NewGuid().ToString("N"))).FullName; }

        static void Copy(string from, string to)
        {
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories)) Directory.CreateDirectory(dir.Replace(from, to));
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories)) File.Copy(file, file.Replace(from, to));
        }

        /// <summary>Loads the start, the game, the stand-ins and their packages from the test's folder.</summary>
        class Context : AssemblyLoadContext
        {
            protected override Assembly Load(AssemblyName name)
            {
                string file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
                return name.Name != "GameServer" && File.Exists(file) ? LoadFromAssemblyPath(file) : null;
            }
        }
    }

    /// <summary>What the console takes while it lives: the stand-in servers log there the line of each
    /// request they get, the SDK stand-in each payment it is asked for.</summary>
    public sealed class ConsoleLog : IDisposable
    {
        readonly TextWriter console = Console.Out;
        readonly StringWriter log = new StringWriter();
        public ConsoleLog() { Console.SetOut(TextWriter.Synchronized(log)); }
        public string Text { get { return log.ToString(); } }
        public void Dispose() { Console.SetOut(console); }
    }
}
