// Stand-in for the game's servers: the TCP game server, and the start and stop of both servers.
// Frames are those GameSocket reads and writes: int32 length (of what follows), int64 id, int32 module,
// int32 cmd, then the UTF-8 JSON body, numbers in BitConverter's byte order. A request is answered
// from data/replies/<MODULE>_<cmd>.json, a JSON array of frames { "module", "cmd", "body" } sent back
// under the request's id; a string "$name" in a body becomes the request body's field name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
    public partial class Server
    {
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        TcpListener http, tcp;
        readonly List<TcpClient> clients = new List<TcpClient>();
        string dataDir;

        public int HttpPort { get; private set; }
        public int TcpPort { get; private set; }

        /// <summary>Listens on 127.0.0.1; a port of 0 takes a free one. Returns the ports in use.</summary>
        public (int httpPort, int tcpPort) Start(int httpPort, int tcpPort, string dataDir)
        {
            this.dataDir = dataDir;
            http = new TcpListener(IPAddress.Loopback, httpPort);
            tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            http.Start();
            tcp.Start();
            HttpPort = ((IPEndPoint)http.LocalEndpoint).Port;
            TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            Accept(http, ServeHttp);
            Accept(tcp, ServeTcp);
            Log($"game servers: http://127.0.0.1:{HttpPort}/ tcp 127.0.0.1:{TcpPort} data {Path.GetFullPath(dataDir)}");
            return (HttpPort, TcpPort);
        }

        public void Stop()
        {
            http?.Stop();
            tcp?.Stop();
            lock (clients)
            {
                clients.ForEach(c => c.Close());
                clients.Clear();
            }
        }

        static void Log(string line) => Console.WriteLine(line);

        async void Accept(TcpListener listener, Action<NetworkStream> serve)
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; } // stopped
                lock (clients) clients.Add(client);
                _ = Task.Run(() =>
                {
                    try { serve(client.GetStream()); }
                    catch (Exception e) when (!(e is IOException || e is ObjectDisposedException)) { Log("error: " + e.Message); }
                    catch (Exception) { }
                    finally
                    {
                        lock (clients) clients.Remove(client);
                        client.Close();
                    }
                });
            }
        }

        void ServeTcp(NetworkStream stream)
        {
            var head = new byte[4];
            while (ReadFull(stream, head))
            {
                var frame = new byte[Math.Max(0, BitConverter.ToInt32(head, 0))];
                if (frame.Length < 16 || !ReadFull(stream, frame)) return;
                long id = BitConverter.ToInt64(frame, 0);
                string name = ModuleName(BitConverter.ToInt32(frame, 8)) + "_" + BitConverter.ToInt32(frame, 12);
                string body = Encoding.UTF8.GetString(frame, 16, frame.Length - 16);
                Log($"TCP <- id {id} {name} {body}");
                string file = Path.Combine(dataDir, "replies", name + ".json");
                if (!File.Exists(file))
                {
                    Log($"TCP    no reply: {file} is missing");
                    continue;
                }
                JsonNode request = body.Length > 0 ? JsonNode.Parse(body) : null;
                foreach (JsonNode reply in JsonNode.Parse(File.ReadAllText(file)).AsArray())
                {
                    int module = (int)reply["module"], cmd = (int)reply["cmd"];
                    string text = Fill(reply["body"], request)?.ToJsonString(Json) ?? "";
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    var output = new MemoryStream();
                    output.Write(BitConverter.GetBytes(16 + bytes.Length));
                    output.Write(BitConverter.GetBytes(id));
                    output.Write(BitConverter.GetBytes(module));
                    output.Write(BitConverter.GetBytes(cmd));
                    output.Write(bytes);
                    stream.Write(output.ToArray());
                    Log($"TCP -> id {id} {ModuleName(module)}_{cmd} {text}");
                }
            }
        }

        static bool ReadFull(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
            {
                n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
            }
            return true;
        }

        static string ModuleName(int module) => Enum.IsDefined(typeof(ENetModule), module) ? ((ENetModule)module).ToString() : module.ToString();

        /// <summary>A copy of the reply body where each string "$name" is the request's field name, of its JSON type.</summary>
        static JsonNode Fill(JsonNode node, JsonNode request)
        {
            switch (node)
            {
                case JsonObject o:
                    var filled = new JsonObject();
                    foreach (var field in o) filled[field.Key] = Fill(field.Value, request);
                    return filled;
                case JsonArray a:
                    var items = new JsonArray();
                    foreach (var item in a) items.Add(Fill(item, request));
                    return items;
                case JsonValue v when v.TryGetValue(out string s) && s.Length > 1 && s[0] == '$':
                    // "$a.0.b": a path into the request, through fields and array places.
                    JsonNode found = request;
                    foreach (string step in s.Substring(1).Split('.'))
                        found = found is JsonArray list && int.TryParse(step, out int i) ? (i < list.Count ? list[i] : null) : (found as JsonObject)?[step];
                    return found?.DeepClone();
                default:
                    return node?.DeepClone();
            }
        }

        /// <summary>The module numbers of the game's ENetModule (src/Enums.cs), named as there.</summary>
        enum ENetModule
        {
            DBSERVER = 999, LOGINSERVER = 9999, ACCOUNT = 1, ROLE = 2, GOOD = 3, TASK = 4, PALACE = 5, CARD = 6,
            EQUIPMENT = 7, EMAIL = 8, BATTLE = 9, RANK = 10, SHOP = 11, HOSTEL = 12, WORKSHOP = 13, ASHRAM = 14,
            CHAT = 15, WORLDBOSS = 16, ACTIVITY = 17, MONSTERTASKBATTLE = 18, CAVEBATTLE = 19, PVP = 20,
            BUILDING = 21, WELFARE = 22, COUNTRY = 23, COUNTRYBATTLE = 24, MERCENARY = 25,
        }
    }
}
