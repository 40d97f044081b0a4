// Stand-in for the game's servers: the HTTP master server under the game's master address.
// Paths as the game asks them (LoginServerMgr, UICreateAccountLogic, UILoginAccountLogic,
// UIAccountChangePasswordLogic, LoginNoticeMgr, ResInitMgr), with the parameters in the query or, for
// a POST, in its url-encoded form body.
// Accounts live in data/accounts.json: { "user": { "password", "question", "answer" } }; the resource
// versions in data/versions.json: { "versions": { "file": version } }.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        readonly object accountsLock = new object();

        void ServeHttp(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string line = reader.ReadLine();
            if (line == null) return;
            int length = 0;
            for (string header; !string.IsNullOrEmpty(header = reader.ReadLine());)
            {
                if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15).Trim());
            }
            char[] form = new char[length];
            for (int read = 0, n; read < length && (n = reader.Read(form, read, length - read)) > 0; read += n) { }
            string target = line.Split(' ')[1];
            int q = target.IndexOf('?');
            var query = new Dictionary<string, string>();
            foreach (string pair in ((q >= 0 ? target.Substring(q + 1) : "") + "&" + new string(form)).Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) query[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            Log($"HTTP <- {target}");
            string answer = Answer((q < 0 ? target : target.Substring(0, q)).Trim('/'), query);
            Log($"HTTP -> {answer ?? "404 not found"}");
            byte[] body = Encoding.UTF8.GetBytes(answer ?? "not found");
            string head = $"HTTP/1.1 {(answer == null ? "404 Not Found" : "200 OK")}\r\nContent-Type: text/plain; charset=utf-8\r\n"
                + $"Content-Length: {body.Length}\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(body);
        }

        string Answer(string path, Dictionary<string, string> query)
        {
            string Arg(string name) => query.TryGetValue(name, out string value) ? value : "";
            string Error(string error) => new JsonObject { ["error"] = error }.ToJsonString(Json);
            lock (accountsLock)
            {
                JsonObject accounts = LoadAccounts();
                JsonObject account;
                switch (path)
                {
                    case "UseRegist":
                        string user = Arg("user"), password = Arg("password");
                        if (user == "" || password == "") return Error("invalid_use_or_password");
                        if (accounts.ContainsKey(user)) return Error("usename_exist");
                        accounts[user] = new JsonObject { ["password"] = password };
                        SaveAccounts(accounts);
                        return Error("createsuccess");
                    case "UseLogin":
                        // a visitor logs in by device, with no account
                        if (Arg("user") == "" && Arg("visitor_name") != "") return "success";
                        account = accounts[Arg("user")] as JsonObject;
                        if (account == null) return "usename_not_exist";
                        return (string)account["password"] == Arg("password") ? "success" : "error_invalid_password";
                    case "GetBindQuestion":
                        account = accounts[Arg("name")] as JsonObject;
                        if (account == null) return Error("error_not_this_account");
                        if (string.IsNullOrEmpty((string)account["question"])) return Error("error_not_set_question");
                        return new JsonObject { ["error"] = "success", ["question"] = (string)account["question"] }.ToJsonString(Json);
                    case "ChangePassword":
                        account = accounts[Arg("name")] as JsonObject;
                        if (account == null) return Error("error_not_this_account");
                        if (string.IsNullOrEmpty((string)account["answer"]) || (string)account["answer"] != Arg("answer")) return Error("error_answer");
                        account["password"] = Arg("password");
                        SaveAccounts(accounts);
                        return Error("success");
                    case "GetServerList":
                        var list = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, "serverlist.json")));
                        foreach (string group in new[] { "recommend", "common" })
                        {
                            foreach (JsonNode server in list[group]?.AsArray() ?? new JsonArray())
                            {
                                server["ip"] = "127.0.0.1";
                                server["port"] = TcpPort;
                            }
                        }
                        return list.ToJsonString(Json);
                    case "GetNotice":
                        string notice = Path.Combine(dataDir, "notice.txt");
                        return File.Exists(notice) ? File.ReadAllText(notice) : "";
                    case "GetVersions":
                        // the version of each resource file, as data/versions.json holds it
                        return File.ReadAllText(Path.Combine(dataDir, "versions.json"));
                    case "GetOSSUrl":
                        // the resource address: this server; it holds no resources to update
                        return $"http://127.0.0.1:{HttpPort}/";
                    default:
                        return null;
                }
            }
        }

        JsonObject LoadAccounts()
        {
            string file = Path.Combine(dataDir, "accounts.json");
            return File.Exists(file) && new FileInfo(file).Length > 0 ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject();
        }

        void SaveAccounts(JsonObject accounts) => File.WriteAllText(Path.Combine(dataDir, "accounts.json"), accounts.ToJsonString(Json));
    }
}
