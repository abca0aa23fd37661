// Stand-in for the Unity engine's player loop, scenes, time, input of settings and logging; no rendering, text instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The part of the engine that a host drives: the build list, the code that builds a scene by
    /// its name, and one frame at a time.
    /// </summary>
    public static class Engine
    {
        class Timer { public MonoBehaviour owner; public float due; public Action action; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingLevel;

        /// <summary>The scenes by build index.</summary>
        public static string[] buildList = new string[0];
        /// <summary>Builds the objects of the scene of that name.</summary>
        public static Action<string> sceneBuilder;

        /// <summary>Destroys every object of the current scene, then builds the named one.</summary>
        public static void Load(string sceneName)
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            destroyQueue.Clear();
            timers.Clear();
            contacts.Clear();
            GUI.drawn.Clear();
            pendingLevel = null;
            Application.loadedLevelName = sceneName;
            Console.WriteLine("Loading scene " + sceneName);
            sceneBuilder(sceneName);
        }

        /// <summary>Runs one frame of that many seconds, before timeScale.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = Running();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                Call(b, "Update", null);
            RunDueTimers();
            TriggerContacts();
            GUI.drawn.Clear();
            foreach (MonoBehaviour b in Running())
            {
                GUI.angle = 0;
                Call(b, "OnGUI", null);
            }
            foreach (GameObject g in destroyQueue.ToList()) Remove(g);
            destroyQueue.Clear();
            if (pendingLevel != null) Load(pendingLevel);
        }

        static List<MonoBehaviour> Running()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        internal static void Schedule(MonoBehaviour owner, float delay, Action action)
        {
            timers.Add(new Timer { owner = owner, due = Time.time + delay, action = action });
        }

        static void RunDueTimers()
        {
            Timer t;
            while ((t = timers.Where(x => x.due <= Time.time).OrderBy(x => x.due).FirstOrDefault()) != null)
            {
                timers.Remove(t);
                if (t.owner == null || !t.owner.gameObject.destroyed) t.action();
            }
        }

        static void TriggerContacts()
        {
            List<Collider> colliders = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Here a pair needs only one trigger and an overlap, and the message comes
                    // after Update and the timers. In Unity, a trigger contact also needs a
                    // Rigidbody on one side and is sent in the physics step before Update.
                    if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    Call(a.gameObject, "OnTriggerEnter", b);
                    Call(b.gameObject, "OnTriggerEnter", a);
                }
            contacts = now;
        }

        internal static void Remove(GameObject g)
        {
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
            g.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
        }

        /// <summary>Calls the named method, with no argument or the one given, on each behaviour of the object.</summary>
        internal static bool Call(GameObject target, string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                received |= Call(b, methodName, value);
            return received;
        }

        internal static bool Call(MonoBehaviour target, string methodName, object value)
        {
            MethodInfo m = Method(target.GetType(), methodName);
            if (m == null) return false;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // As the engine does, a script's exception is printed and the frame goes on.
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + methodName);
            }
            return true;
        }

        static MethodInfo Method(Type type, string methodName)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, methodName), out m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
            return methods[(type, methodName)] = m;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        /// <summary>Scaled seconds since the start.</summary>
        public static float time;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub; in Unity these report the actual screen or window
        /// size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.buildList.Length) Console.WriteLine("Level index " + index + " is out of range");
            else Engine.pendingLevel = Engine.buildList[index];
        }

        public static void LoadLevel(string name)
        {
            if (!Engine.buildList.Contains(name)) Console.WriteLine("Level '" + name + "' has not been added to the build settings");
            else Engine.pendingLevel = name;
        }

        /// <summary>
        /// Only prints the URL, whereas Unity opens it in the browser or a matching app.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    /// <summary>Integer settings kept in a small file in the working directory, as a device keeps them.</summary>
    public static class PlayerPrefs
    {
        const string FilePath = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                    }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Every SetInt rewrites the whole file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save is called or the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() { File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value)); }
    }

    public static class Resources
    {
        /// <summary>The art is missing: a blank placeholder of that type, named by its path.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Unity returns null when no asset exists at the path; this stub never does, so every
            // load gives a blank object.
            Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
            placeholder.name = path;
            return placeholder;
        }
    }
}
