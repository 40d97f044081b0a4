// The start, standing in for the engine's player: it loads the first scene, runs the frame loop,
// points each Engine at the master address and does what a player types (tree, click, type, wait).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Player
{
    public class Host
    {
        public const float FrameTime = 1f / 30f;
        readonly string master;
        // The start runs frames at the pace of real time; tests run them as fast as they go.
        public bool RealTime;
        readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        double due;

        // As the engine's player does, an exception thrown on a callback thread (a socket read that
        // ends after the game closed the socket) is logged and the game goes on.
        static Host()
        {
            try { System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e => { Debug.LogException(e); return true; }); }
            catch (InvalidOperationException) { } // set already by an earlier host in this process
        }

        public Host(string masterAddress, string dataDir)
        {
            master = masterAddress;
            EngineHost.Reset();
            Directory.CreateDirectory(dataDir);
            EngineHost.PersistentDataPath = dataDir;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Logo");
        }

        // One frame; each Engine that has woken since is pointed at the master address before it starts.
        public void Step()
        {
            EngineHost.Frame(FrameTime);
            foreach (Engine engine in UnityEngine.Object.FindObjectsOfType<Engine>())
                engine.intranetAddress = engine.iOS_internetAddress = engine.Android_internetAddress = engine.Taptap = master;
            due = RealTime ? Math.Max(due + FrameTime, clock.Elapsed.TotalSeconds) : clock.Elapsed.TotalSeconds;
            Thread.Sleep(Math.Max(1, (int)((due - clock.Elapsed.TotalSeconds) * 1000)));
        }

        public void Wait(float seconds)
        {
            for (float t = 0; t < seconds && !EngineHost.QuitRequested; t += FrameTime) Step();
        }

        static GameObject UIRoot { get { return GameObject.Find("UI Root"); } }

        // The active object whose path under UI Root ends with PATH; "name#N" in PATH is the N-th of
        // several siblings of one name (a plain name the first). The newest view is looked at first.
        public GameObject Find(string path)
        {
            GameObject root = UIRoot;
            if (root == null) return null;
            string[] parts = path.Split('/');
            var all = new List<Transform>();
            Collect(root.transform, all);
            for (int i = all.Count - 1; i >= 0; i--)
                if (Matches(all[i], parts)) return all[i].gameObject;
            return null;
        }

        static void Collect(Transform t, List<Transform> all)
        {
            foreach (Transform child in t)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                all.Add(child);
                Collect(child, all);
            }
        }

        static bool Matches(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
            {
                string name = parts[i];
                int nth = 1, hash = name.LastIndexOf('#');
                if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) name = name.Substring(0, hash);
                if (t == null || t.name != name || t.parent == null) return false;
                int index = 0;
                foreach (Transform sibling in t.parent)
                {
                    if (sibling.gameObject.activeInHierarchy && sibling.name == name) index++;
                    if (sibling == t) break;
                }
                if (index != nth) return false;
            }
            return true;
        }

        public bool Click(string path)
        {
            GameObject go = Find(path);
            return go != null && UICamera.Click(go);
        }

        public bool Press(string path, bool pressed)
        {
            GameObject go = Find(path);
            return go != null && UICamera.Press(go, pressed);
        }

        public bool Drag(string path, float dx, float dy)
        {
            GameObject go = Find(path);
            return go != null && UICamera.Drag(go, new Vector2(dx, dy));
        }

        public bool Slide(string path, float value)
        {
            GameObject go = Find(path);
            UISlider slider = go == null ? null : go.GetComponent<UISlider>();
            if (slider == null) return false;
            slider.value = value;
            return true;
        }

        public bool Type(string path, string text)
        {
            GameObject go = Find(path);
            UIInput input = go == null ? null : go.GetComponent<UIInput>();
            if (input == null) return false;
            input.value = text;
            input.Submit();
            return true;
        }

        public string Tree()
        {
            var text = new StringBuilder();
            GameObject root = UIRoot;
            if (root != null) Print(root.transform, 0, text);
            return text.ToString();
        }

        static void Print(Transform t, int depth, StringBuilder text)
        {
            text.Append(' ', depth * 2).Append(t.name);
            UILabel label = t.GetComponent<UILabel>();
            UISprite sprite = t.GetComponent<UISprite>();
            UIInput input = t.GetComponent<UIInput>();
            BitmapFont font = t.GetComponent<BitmapFont>();
            if (label != null) text.Append(" \"").Append(label.text).Append('"');
            if (font != null) text.Append(" \"").Append(font.text).Append('"');
            if (sprite != null) text.Append(" [").Append(sprite.spriteName).Append(']');
            if (input != null) text.Append(" <").Append(input.value).Append('>');
            text.Append('\n');
            foreach (Transform child in t)
                if (child.gameObject.activeSelf) Print(child, depth + 1, text);
        }

        // "PATH N1 .. Nn": the path (which may hold spaces) and the n numbers at the end.
        static bool Numbers(string rest, int n, out string path, out float[] numbers)
        {
            string[] words = rest.Split(' ');
            numbers = new float[n];
            path = string.Join(" ", words, 0, Math.Max(0, words.Length - n));
            for (int i = 0; i < n; i++)
                if (words.Length <= n || !float.TryParse(words[words.Length - n + i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out numbers[i])) return false;
            return true;
        }

        // One typed command; false on quit.
        public bool Command(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string rest = line.Trim().Substring(words[0].Length).Trim();
            bool found = true;
            switch (words[0])
            {
                case "quit": return false;
                case "tree": Console.Write(Tree()); break;
                case "wait": Wait(words.Length > 1 ? float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) : 1f); break;
                case "click": found = Click(rest); break;
                case "press": found = Press(rest, true); break;
                case "release": found = Press(rest, false); break;
                case "drag": found = Numbers(rest, 2, out string dragged, out float[] d) && Drag(dragged, d[0], d[1]); break;
                case "slide": found = Numbers(rest, 1, out string slid, out float[] v) && Slide(slid, v[0]); break;
                case "type": found = words.Length > 1 && Type(words[1], words.Length > 2 ? words[2] : ""); break;
                default: Console.WriteLine("commands: tree, click PATH, press PATH, release PATH, drag PATH DX DY, slide PATH VALUE, type PATH TEXT, wait SECONDS, quit"); break;
            }
            if (!found) Console.WriteLine("no such object, or its collider is off: " + rest);
            return true;
        }
    }
}
