// A plain stand-in for the game engine: frames, time, invokes, scenes, saves, assets and logging. The host
// (the example program or a test) registers the scenes, layers and assets, then runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static bool loading;
        internal static string pending, activeScene;
        static double time;

        /// <summary>Scene builders by scene name; each makes the scene's objects as the scene file would.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>The project's layer names.</summary>
        public static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

        /// <summary>A fresh engine: no objects, no timers, no scenes, empty saves kept in memory.</summary>
        public static void Reset()
        {
            foreach (var o in objects)
                o.destroyed = true;
            objects.Clear();
            invokes.Clear();
            loads.Clear();
            scenes.Clear();
            layers.Clear();
            Resources.assets.Clear();
            AndroidJavaObject.calls.Clear();
            PlayerPrefs.Open(null);
            pending = activeScene = null;
            time = 0;
            Time.timeScale = 1;
        }

        /// <summary>
        /// One frame: pending Starts, the player's input (as the event system hands it on in its update), every
        /// Update, the due Invokes, then a scene change if one was asked for.
        /// </summary>
        public static void Frame(Action input = null)
        {
            time += Time.deltaTime;
            var behaviours = objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours)
                if (b.awake && !b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            input?.Invoke();
            foreach (var b in behaviours)
                if (b.started && Live(b))
                    Call(b, "Update");
            foreach (var i in invokes.ToArray())
                if (time >= i.due - 1e-9 && invokes.Contains(i))
                {
                    if (i.rate < 0)
                        invokes.Remove(i);
                    else
                        i.due += i.rate;
                    Call(i.owner, i.method);
                }
            var next = pending ?? loads.FirstOrDefault(l => l.allowSceneActivation)?.scene;
            if (next != null)
                Load(next);
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        static void Load(string scene)
        {
            pending = null;
            loads.Clear();
            foreach (var o in objects.ToArray())
                if (!o.transform.root.gameObject.kept)
                {
                    o.destroyed = true;
                    objects.Remove(o);
                }
            invokes.RemoveAll(i => i.owner.destroyed);
            activeScene = scene;
            Build(scenes[scene]);
        }

        /// <summary>Runs a builder, then wakes what it made, as the engine does once a scene or prefab is read.</summary>
        static void Build(Action build)
        {
            int first = objects.Count;
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var o in objects.Skip(first).ToArray())
                if (o.transform.parent == null)
                    Wake(o);
        }

        internal static GameObject Instantiate(GameObject prefab)
        {
            GameObject copy = null;
            Build(() => copy = prefab.build());
            return copy;
        }

        /// <summary>Awake (once) and OnEnable for the object and its children that are active in the hierarchy.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (var b in go.GetComponents<MonoBehaviour>())
                Wake(b);
            for (int i = 0; i < go.transform.childCount; i++)
                Wake(go.transform.GetChild(i).gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                Call(b, "Awake");
            }
            Call(b, "OnEnable");
        }

        internal static void Call(MonoBehaviour b, string method, object value = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float rate) =>
            invokes.Add(new Invocation { owner = owner, method = method, due = time + delay, rate = rate });
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>Frames are 1/60 s of game time, scaled.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    public class AsyncOperation
    {
        internal string scene;
        /// <summary>The scene activates at the end of the first frame in which this is true.</summary>
        public bool allowSceneActivation;
    }

    public static class Resources
    {
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out var asset) ? asset as T : null;
    }

    /// <summary>Saves as key=value lines in the file that Open names; in memory only when it names none.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                    if (line.IndexOf('=') > 0)
                        values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }

        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static int GetInt(string key, int defaultValue) => int.TryParse(GetString(key, null), out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public struct LayerMask
    {
        public static int NameToLayer(string layerName) => Engine.layers.TryGetValue(layerName, out var layer) ? layer : -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>Nothing is drawn: there is no renderer.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var load = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(load);
            return load;
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
