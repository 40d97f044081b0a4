// The engine stand-in's host hook: what the start program and the tests call to run the engine (paths, frames, reset, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Folder that Resources.Load and SceneManager.LoadScene read.
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        // Application.persistentDataPath (PlayerPrefs.json lives there).
        public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "PersistentData");
        // Set by Application.Quit: the host ends its loop.
        public static bool QuitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static string pendingScene;
        internal static bool inFrame;

        // Runs one frame of deltaSeconds: Start, Update, coroutines, LateUpdate, end-of-frame, Destroy, scene loads.
        public static void Frame(float deltaSeconds)
        {
            Time.frameCount++;
            Time.unscaledTime += deltaSeconds;
            Time.unscaledDeltaTime = deltaSeconds;
            // Not capped here; Unity limits deltaTime to Time.maximumDeltaTime.
            Time.deltaTime = deltaSeconds * Time.timeScale;
            Time.time += Time.deltaTime;
            inFrame = true;
            try
            {
                foreach (AsyncOperation op in operations.ToArray()) if (op.TryRun()) operations.Remove(op);
                foreach (MonoBehaviour b in Behaviours())
                    if (!b.started && b.awoken && !b.destroyed && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
                // Sent once per frame with no fixed timestep; Unity calls FixedUpdate at
                // Time.fixedDeltaTime, zero or more times per frame.
                foreach (MonoBehaviour b in Behaviours()) if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, "FixedUpdate");
                foreach (AI.NavMeshAgent a in objects.SelectMany(g => g.components).OfType<AI.NavMeshAgent>().ToArray()) a.Move();
                Physics.Step();
                foreach (MonoBehaviour b in Behaviours()) if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, "Update");
                foreach (Coroutine c in routines.ToArray()) if (c.CanResume(false)) c.Step();
                foreach (MonoBehaviour b in Behaviours()) if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, "LateUpdate");
                foreach (Coroutine c in routines.ToArray()) if (c.CanResume(true)) c.Step();
                foreach (var d in doomed.ToArray())
                    if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
            }
            finally { inFrame = false; }
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; SceneManagement.SceneManager.Load(s); }
        }

        // Destroys every object and clears the engine's static state (time, coroutines, prefs cache, loaded resources).
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); routines.Clear(); operations.Clear(); doomed.Clear();
            pendingScene = null; inFrame = false; QuitRequested = false;
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
            PlayerPrefs.Reset(); Resources.Reset(); SceneManagement.SceneManager.Reset(); Random.Reset(); Physics.Reset();
        }

        static MonoBehaviour[] Behaviours() { return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray(); }

        internal static void Send(Component c, string method)
        {
            foreach (MethodInfo m in GameObject.Receivers(c.GetType(), method))
                if (m.GetParameters().Length == 0)
                {
                    if (Call(c, m, null) is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
                    return;
                }
        }

        internal static object Call(Component c, MethodInfo m, object[] args)
        {
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static void Added(Component c) { if (c.gameObject.activeInHierarchy) Wake(c); }

        static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (c is Behaviour b && b.enabled0 && !c.destroyed && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        static void Sleep(Component c)
        {
            if (c.awoken && c is Behaviour b && b.enabled0) Send(c, "OnDisable");
            if (c is MonoBehaviour m) m.StopAllCoroutines();
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
                if (!c.destroyed && go.activeInHierarchy == nowActive) { if (nowActive) Wake(c); else Sleep(c); }
            foreach (Transform ch in go.transform.children.ToArray())
                if (ch.gameObject.activeSelf && ch.gameObject.activeInHierarchy == nowActive) ActiveChanged(ch.gameObject, nowActive);
        }

        internal static void QueueDestroy(Object obj, float at)
        {
            if (!doomed.Exists(d => d.Key == obj)) doomed.Add(new KeyValuePair<Object, float>(obj, at));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                GameObject[] all = go.Tree(true).ToArray();
                foreach (GameObject g in all)
                {
                    bool active = g.activeInHierarchy && !g.asset;
                    foreach (Component c in g.components.ToArray()) Kill(c, active);
                }
                go.transform.parent?.children.Remove(go.transform);
                foreach (GameObject g in all) g.destroyed = true;
                objects.RemoveAll(g => g.destroyed);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
                Kill(c, c.gameObject.activeInHierarchy && !c.gameObject.asset);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Kill(Component c, bool active)
        {
            if (c.destroyed) return;
            if (active) Sleep(c);
            if (c.awoken) Send(c, "OnDestroy");
            if (c is MonoBehaviour m) m.StopAllCoroutines();
            c.destroyed = true;
        }
    }
}
