// Stand-in for UnityEngine.Resources, TextAsset and UnityEngine.SceneManagement: views, tables and scenes read from the Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public byte[] bytes { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        /// <summary>
        /// Only these extensions load as text here; Unity's TextAsset also accepts others, .csv and
        /// .yaml among them.
        /// </summary>
        static readonly string[] textTypes = { ".json", ".txt", ".xml", ".bytes" };
        internal static void Reset() { cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            string key = path + "|" + type.Name;
            if (cache.TryGetValue(key, out var o) && o) return o;
            string file = Path.Combine(EngineHost.ResourcesPath, path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".prefab") && (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type)))
            {
                GameObject root = BuildView(File.ReadAllLines(file + ".prefab"), name).Single();
                o = type == typeof(Object) || type == typeof(GameObject) ? root : root.GetComponent(type);
            }
            else if (type.IsAssignableFrom(typeof(TextAsset)) && textTypes.Any(e => File.Exists(file + e)))
            {
                byte[] bytes = File.ReadAllBytes(textTypes.Select(e => file + e).First(File.Exists));
                o = new TextAsset { name = name, bytes = bytes, text = Encoding.UTF8.GetString(bytes) };
            }
            else if (type == typeof(TextAsset))
            {
                Debug.LogWarning("Resources.Load: no file for " + path);
                return null;
            }
            else
            {
                // Where Unity's Resources.Load returns null for a missing asset, this hands back a
                // new blank object and caches it: a GameObject, a GameObject holding the component
                // asked for, or a bare instance.
                Debug.Log("Resources.Load: " + path + " is art with no file; a blank " + (type == typeof(Object) ? "GameObject" : type.Name) + " stands in");
                if (type == typeof(Object) || type == typeof(GameObject)) o = new GameObject(name, true);
                else if (typeof(Component).IsAssignableFrom(type)) o = new GameObject(name, true).AddComponent(type);
                else { o = (Object)Activator.CreateInstance(type, true); o.name = name; }
            }
            return cache[key] = o;
        }

        /// <summary>
        /// Frees nothing and is done at once; Unity's call unloads assets that are no longer
        /// referenced, asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

        // A view: one node a line, its path under the root ('.' for the root) then its component type names.
        // A path holding spaces is parted from the types by a tab or two spaces, or the trailing words that name components are the types.
        // The word `inactive` among the types saves the node inactive, `tag=NAME` gives it that tag. With rootName null each path's first segment is a root (a scene).
        internal static List<GameObject> BuildView(string[] lines, string rootName)
        {
            var roots = new List<GameObject>();
            GameObject root = rootName == null ? null : new GameObject(rootName, true);
            if (root != null) roots.Add(root);
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                string path; string[] words;
                Match gap = Regex.Match(line, @"\t| {2,}");
                if (gap.Success)
                {
                    path = line.Substring(0, gap.Index);
                    words = line.Substring(gap.Index).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    string[] all = line.Split(' ');
                    int n = all.Length;
                    while (n > 1 && (all[n - 1] == "inactive" || all[n - 1].StartsWith("tag=") || ComponentType(all[n - 1]) != null)) n--;
                    path = string.Join(" ", all, 0, n);
                    words = all.Skip(n).ToArray();
                }
                Transform node;
                if (root != null) node = path == "." ? root.transform : Node(root.transform, path);
                else
                {
                    string[] parts = path.Split(new[] { '/' }, 2);
                    GameObject top = roots.FirstOrDefault(r => r.name == parts[0]);
                    if (top == null) roots.Add(top = new GameObject(parts[0], true));
                    node = parts.Length == 1 ? top.transform : Node(top.transform, parts[1]);
                }
                foreach (string w in words)
                {
                    if (w == "inactive") continue;
                    if (w.StartsWith("tag=")) { node.gameObject.tag = w.Substring(4); continue; }
                    Type t = ComponentType(w);
                    if (t == null) Debug.LogError("View line '" + line + "': no component type " + w);
                    else if (t != typeof(Transform)) node.gameObject.AddComponent(t);
                }
                if (words.Contains("inactive")) node.gameObject.SetActive(false);
            }
            return roots;
        }

        static Transform Node(Transform t, string path)
        {
            foreach (string seg in path.Split('/'))
            {
                // "name#N": the N-th of several siblings with one name
                string[] p = seg.Split('#');
                int n = p.Length > 1 ? int.Parse(p[1]) : 1;
                List<Transform> same = t.children.Where(c => c.name == p[0]).ToList();
                while (same.Count < n)
                {
                    Transform c = new GameObject(p[0], true).transform;
                    c.SetParent(t, false);
                    same.Add(c);
                }
                t = same[n - 1];
            }
            return t;
        }

        internal static Type ComponentType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            foreach (string a in new[] { "Game", "Stubs" })
                try { System.Reflection.Assembly.Load(a); } catch (Exception) { }
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (Exception) { return new Type[0]; } })
                .Where(x => x.Name == name && typeof(Component).IsAssignableFrom(x) && !x.IsAbstract)
                .OrderBy(x => x.Namespace == null ? 0 : 1).FirstOrDefault();
            return types[name] = t;
        }
    }

}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string active = "";
        internal static void Reset() { active = ""; }
        public static Scene GetActiveScene() { return new Scene { name = active }; }

        // Called in a frame, the load happens when the frame ends, as the engine does it on the next frame.
        public static void LoadScene(string sceneName)
        {
            if (EngineHost.inFrame) EngineHost.pendingScene = sceneName;
            else Load(sceneName);
        }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { work = () => Load(sceneName) };
            EngineHost.operations.Add(op);
            return op;
        }

        internal static void Load(string sceneName)
        {
            foreach (GameObject go in EngineHost.objects.ToArray())
                if (go && go.transform.parent == null && !go.keep) EngineHost.DestroyNow(go);
            active = sceneName;
            string file = Path.Combine(EngineHost.ResourcesPath, "Scenes", sceneName + ".prefab");
            // A scene with no file still clears the old objects and becomes the active scene,
            // empty; Unity logs an error and loads nothing when a scene isn't in the build.
            if (!File.Exists(file)) { Debug.Log("Scene " + sceneName + " has no file: it is empty"); return; }
            foreach (GameObject root in Resources.BuildView(File.ReadAllLines(file), null)) root.Register();
        }
    }
}
