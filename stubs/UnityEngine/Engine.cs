// Stand-in for Unity's engine, which is native and can't be had here. It runs the game's scripts
// as Unity calls them, one frame at a time, so that the start program (host/) can play the game:
// the current scene, the frame loop, held keys, level loading and trigger overlaps. It draws
// nothing, simulates no physics beyond trigger overlaps and plays no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static readonly List<string> labels = new List<string>();
        public static string level;
        public static int frame;
        internal static HashSet<string> held = new HashSet<string>(), wasHeld = new HashSet<string>();
        internal static string pending;
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Register(string name, Action build) => levels[name] = build;

        // Starts the game afresh with the given level.
        public static void Start(string name)
        {
            frame = 0;
            Time.time = 0;
            held.Clear();
            pending = null;
            Load(name);
        }

        static void Load(string name)
        {
            scene.Clear();
            touching.Clear();
            level = name;
            levels[name]();
        }

        // A prefab: kept out of the scene, so neither found nor updated, until it is instantiated.
        public static void KeepOut(GameObject prefab) => scene.Remove(prefab);

        public static void Frame(params string[] keys)
        {
            frame++;
            wasHeld = held;
            held = new HashSet<string>(keys);
            for (int i = 0; i < scene.Count; i++)
                foreach (var script in Scripts(scene[i]).Where(s => !s.started))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            Triggers();
            foreach (var method in new[] { "Update", "LateUpdate", "OnGUI" })
            {
                if (method == "OnGUI")
                    labels.Clear();
                foreach (var go in scene.ToArray())
                    foreach (var script in Scripts(go))
                        Call(script, method);
            }
            Time.time += Time.deltaTime;
            if (pending == null)
                return;
            string next = pending;
            pending = null;
            if (levels.ContainsKey(next))
                Load(next);
            else
                Console.WriteLine("Level '" + next + "' couldn't be loaded: no such level");
        }

        static MonoBehaviour[] Scripts(GameObject go) => go.active ? go.components.OfType<MonoBehaviour>().ToArray() : new MonoBehaviour[0];

        // As Unity does, a script's method is found by name, private or public, and an exception
        // in one is reported and doesn't stop the frame.
        static void Call(MonoBehaviour script, string name, params object[] args)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(script.GetType().Name + "." + name + ": " + e.InnerException.Message);
            }
        }

        // Two active colliders whose boxes overlap, one of them with a Rigidbody, touch.
        static void Triggers()
        {
            var colliders = scene.Where(go => go.active).Select(go => go.GetComponent<Collider>()).Where(c => c).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    bool touches = (a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>()) && Overlap(a, b);
                    if (touches == touching.Contains((a, b)))
                        continue;
                    string method = touches ? "OnTriggerEnter" : "OnTriggerExit";
                    if (touches)
                        touching.Add((a, b));
                    else
                        touching.Remove((a, b));
                    foreach (var script in Scripts(a.gameObject))
                        Call(script, method, b);
                    foreach (var script in Scripts(b.gameObject))
                        Call(script, method, a);
                }
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
            return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
        }
    }

    public static class Input
    {
        public static bool GetKey(string name) => Engine.held.Contains(name);
        public static bool GetKeyDown(string name) => Engine.held.Contains(name) && !Engine.wasHeld.Contains(name);
        public static bool GetKeyUp(string name) => !Engine.held.Contains(name) && Engine.wasHeld.Contains(name);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => 1f / 60;
    }

    public static class Application
    {
        // The level is replaced at the end of the frame.
        public static void LoadLevel(string name) => Engine.pending = name;
    }
}
