// Stand-in for the engine: the host side that builds scenes and runs the frames, the messages
// and the coroutines, and the engine's static services that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // host side
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static int frameCount;
        public static bool quit;
        /// <summary>
        /// Time moves a fixed 0.02 s per frame, not with the real clock as Unity's Time.time does.
        /// </summary>
        public static double time => frameCount * 0.02;
        internal static bool building;
        internal static int pendingScene = -1;
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<GameObject> built = new List<GameObject>();
        static readonly List<(GameObject trigger, GameObject other)> contacts = new List<(GameObject, GameObject)>();
        static bool frameEnd;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal class Routine
        {
            public IEnumerator steps;
            public int frame;
            public double until;
            public bool atEnd;
        }

        public static void Reset()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
            }
            objects.Clear();
            doomed.Clear();
            contacts.Clear();
            frameCount = 0;
            pendingScene = -1;
            quit = false;
            Application.platform = RuntimePlatform.WindowsPlayer;
            (Screen.width, Screen.height) = (800, 600);
            Input.Clear();
        }

        // The first scene: no OnLevelWasLoaded.
        public static void Load(int index) => Load(index, false);

        static void Load(int index, bool notify)
        {
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
            {
                Kill(g);
            }
            Build(scenes[index]);
            if (notify)
            {
                foreach (var behaviour in Live())
                {
                    Send(behaviour, "OnLevelWasLoaded", index);
                }
            }
        }

        // Builds objects without messages, then wakes those left in the scene once all are built.
        public static void Build(Action build)
        {
            building = true;
            built.Clear();
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (var g in built.Where(g => !g.gone && !g.asset).ToList())
            {
                foreach (var behaviour in g.components.OfType<MonoBehaviour>().ToList())
                {
                    Wake(behaviour);
                }
            }
        }

        public static void Frame()
        {
            frameCount++;
            foreach (var audio in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<AudioSource>()))
            {
                audio.timeSamples += audio.isPlaying ? 882 : 0;
            }
            StartAll();
            foreach (var (trigger, other) in contacts.ToList())
            {
                Trigger(trigger, other, "Stay");
            }
            // FixedUpdate runs exactly once per frame, just before Update. In Unity the number of
            // FixedUpdate calls per frame varies with the frame's length.
            foreach (var behaviour in Live().Where(b => b.started))
            {
                Send(behaviour, "FixedUpdate");
            }
            StartAll();
            foreach (var behaviour in Live().Where(b => b.started))
            {
                Send(behaviour, "Update");
            }
            RunRoutines(false);
            RunRoutines(true);
            foreach (var g in doomed.ToList())
            {
                Kill(g);
            }
            doomed.Clear();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Load(index, true);
            }
            Input.Clear();
        }

        // A's trigger meets B's collider: Enter, Stay or Exit, the 2D message where B has a
        // Collider2D. The two stay in touch from Enter to Exit.
        public static void Trigger(GameObject trigger, GameObject other, string phase)
        {
            contacts.Remove((trigger, other));
            if (trigger.gone || other.gone)
            {
                return;
            }
            if (phase != "Exit")
            {
                contacts.Add((trigger, other));
            }
            Component collider = other.GetComponent<Collider2D>();
            string message = "OnTrigger" + phase + (collider == null ? "" : "2D");
            collider = collider ?? other.GetComponent<Collider>();
            // Only the trigger's behaviours get the message, whereas Unity sends trigger messages
            // to the behaviours of both objects.
            foreach (var behaviour in trigger.activeInHierarchy ? trigger.components.OfType<MonoBehaviour>().ToList() : new List<MonoBehaviour>())
            {
                Send(behaviour, message, collider);
            }
        }

        internal static void Add(GameObject g)
        {
            objects.Add(g);
            if (building)
            {
                built.Add(g);
            }
        }

        internal static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Live() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        // An asset is in no scene: it gets no messages and no scene load destroys it.
        public static void MakeAsset(GameObject root)
        {
            foreach (var g in Tree(root))
            {
                g.asset = true;
                objects.Remove(g);
            }
        }

        static void Kill(GameObject root)
        {
            root.transform.parent?.children.Remove(root.transform);
            foreach (var g in Tree(root))
            {
                g.destroyed = true;
                objects.Remove(g);
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1))
            {
                var made = (Component)Activator.CreateInstance(component.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                map[component] = made;
            }
            foreach (var child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        // Awake, at the first activation only, then OnEnable.
        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            Send(behaviour, "OnEnable");
        }

        internal static void Wake(GameObject root)
        {
            if (!building && !root.asset)
            {
                foreach (var behaviour in Tree(root).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                {
                    Wake(behaviour);
                }
            }
        }

        static void StartAll()
        {
            foreach (var behaviour in Live().Where(b => b.awoken && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                method = methods[key] = key.Item1.GetMethods(Members).Where(m => m.Name == message && m.GetParameters().Length <= args.Length)
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            }
            if (method == null || behaviour.gone)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, args.Take(method.GetParameters().Length).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Log(e);
            }
        }

        static void Log(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

        internal static bool Step(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Log(e);
                return false;
            }
            var current = routine.steps.Current;
            routine.atEnd = current is WaitForEndOfFrame;
            routine.frame = frameCount + (routine.atEnd && !frameEnd ? 0 : 1);
            routine.until = current is WaitForSeconds wait ? time + wait.seconds : 0;
            return true;
        }

        static void RunRoutines(bool end)
        {
            frameEnd = end;
            foreach (var behaviour in Live())
            {
                foreach (var routine in behaviour.routines.ToList())
                {
                    if (routine.atEnd == end && routine.frame <= frameCount && time >= routine.until - 1e-6
                        && behaviour.routines.Contains(routine) && behaviour.gameObject.activeInHierarchy && !Step(routine))
                    {
                        behaviour.routines.Remove(routine);
                    }
                }
            }
            frameEnd = false;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // host side: a registered prefab is an asset, in no scene.
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject g)
            {
                Engine.MakeAsset(g);
            }
            assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            // Unity's Resources.Load gives null for an unknown path. Here only Sprite and
            // AudioClip get a placeholder; other types still give null.
            if (!assets.TryGetValue(path, out var found) && (typeof(T) == typeof(Sprite) || typeof(T) == typeof(AudioClip)))
            {
                // The game's art and sound are missing: a blank placeholder named by the path.
                found = assets[path] = Activator.CreateInstance<T>();
                found.name = path;
            }
            return found as T;
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        WindowsPlayer,
        Android
    }

    public static class Application
    {
        // host side: settable.
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        static string persistent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "pinyin");

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(persistent);
                return persistent;
            }
            // host side
            set => persistent = value;
        }

        /// <summary>
        /// The program's own folder, whereas in Unity this is the project's Assets folder or the
        /// player's data folder.
        /// </summary>
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/');
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        /// <summary>
        /// Sets the flag that ends the command loop, whatever platform is set, while Unity ignores
        /// Quit in the editor.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    // Reads a local path or a file:// url at once; another scheme gives no bytes and an error.
    public class WWW
    {
        public bool isDone => true;
        public byte[] bytes = new byte[0];
        public string error;

        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (path.Contains("://") || !File.Exists(path))
            {
                error = "cannot read " + url;
                return;
            }
            bytes = File.ReadAllBytes(path);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode
    {
        Space,
        Escape
    }

    // host side: set by the host; each input lasts one frame.
    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool mouseHeld, mouseUp;
        public static Vector3 mousePosition;
        public static int touchCount;

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Gives the same answer as GetKey, since no key can stay held over frames here. Unity's
        /// GetKeyDown is true only in the frame a key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only button 0 is simulated, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        internal static void Clear()
        {
            keys.Clear();
            mouseHeld = mouseUp = false;
            touchCount = 0;
        }
    }

    // host side: settable.
    public static class Screen
    {
        public static int width = 800, height = 600;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loaded at the frame's end.
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}

namespace UnityEngine.Networking
{
    // Empty: the scripts only import the namespace.
    class Imported
    {
    }
}
