// Stand-in for the game engine's player loop (not the engine). The host program gives the build
// list, each scene's objects and the input; this runs the frames, scene loads, Invoke calls and
// coroutines, and prints what the engine would show in its console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // One frame, in seconds of unscaled time (1/64 s keeps the sums exact).
        public const float Step = 1f / 64;

        sealed class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public long frame;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Pending> pending = new List<Pending>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<string> keysUp = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static double time;
        static long frame;
        static int nextLevel = -1;
        static bool building;

        // Scene names, each with the code that builds its objects.
        public static readonly List<(string name, Action build)> BuildList = new List<(string, Action)>();

        public static readonly List<string> Printed = new List<string>();

        public static TextWriter Out = Console.Out;

        public static bool HasQuit { get; internal set; }

        public static IReadOnlyList<GameObject> Objects => objects;

        public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.values;

        public static void Print(string line)
        {
            Printed.Add(line);
            Out.WriteLine(line);
        }

        internal static void Error(string line) => Print("Error: " + line);

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        // An object outside the scene, for Instantiate to clone.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        // Clears every object, timer, input and output, and loads the named scene.
        public static bool Begin(string scene)
        {
            foreach (var o in objects.ToArray()) Remove(o);
            pending.Clear();
            doomed.Clear();
            touches.Clear();
            keysUp.Clear();
            axes.Clear();
            Printed.Clear();
            time = 0;
            frame = 0;
            nextLevel = -1;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            HasQuit = false;
            int index = BuildList.FindIndex(s => s.name == scene);
            if (index < 0) Error($"Scene '{scene}' is not in the build list");
            else Load(index);
            return index >= 0;
        }

        public static void Frame()
        {
            if (HasQuit) return;
            frame++;
            // Each frame advances a fixed Step of 1/64 s times the time scale, whereas the
            // engine's frame time follows the real frame rate.
            Time.deltaTime = Step * Time.timeScale;
            time += Time.deltaTime;
            var live = objects.Where(o => o.activeSelf).ToArray();
            foreach (var script in Scripts(live))
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            // FixedUpdate runs exactly once per frame, just before Update and with the same
            // deltaTime; the engine runs it on its own fixed timestep, zero or more times per
            // frame.
            foreach (var script in Scripts(live)) Call(script, "FixedUpdate");
            foreach (var script in Scripts(live)) Call(script, "Update");
            foreach (var due in pending.ToArray())
                if (frame > due.frame && time >= due.due - 1e-9 && pending.Remove(due))
                {
                    if (due.routine != null) Resume(due);
                    else if (!Call(due.owner, due.method)) Error($"Invoke: {due.owner.GetType().Name} has no method {due.method}");
                }
            touches.Clear();
            keysUp.Clear();
            foreach (var o in doomed.ToArray()) Remove(o);
            doomed.Clear();
            if (nextLevel >= 0) Load(nextLevel);
        }

        // Runs that many seconds of frames; frames still run while the time scale is 0.
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Ceiling(seconds / Step - 1e-6) && !HasQuit; i++) Frame();
        }

        public static void AddTouch(Vector2 position, TouchPhase phase, Vector2 delta) =>
            touches.Add(new Touch { position = position, phase = phase, deltaPosition = delta });

        public static void ReleaseKey(string name) => keysUp.Add(name);

        public static void SetAxis(string name, float value) => axes[name] = value;

        // Calls a method by name, public or not, on every script of an active object.
        public static void Send(GameObject target, string method, params object[] args)
        {
            if (!target.activeSelf) return;
            foreach (var script in target.components.OfType<MonoBehaviour>().ToArray()) Call(script, method, args);
        }

        public static void Collide(GameObject body, GameObject other) => Send(body, "OnCollisionEnter", new Collision(other));

        // Calls the script's method of that name, if it has one; what it throws is logged.
        public static bool Call(Component script, string method, params object[] args)
        {
            var key = (script.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out var info))
                methods[key] = info = script.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length
                        && m.DeclaringType.Assembly != typeof(Host).Assembly && m.DeclaringType != typeof(object));
            if (info == null) return false;
            try
            {
                info.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Error($"{script.GetType().Name}.{method} on {script.gameObject.name}: {e.InnerException}");
            }
            return true;
        }

        internal static void Add(GameObject o)
        {
            objects.Add(o);
        }

        // Awake, once, for each component of an active scene object, unless its scene is being built.
        internal static void Awaken(GameObject o)
        {
            if (building || !o.inScene || !o.activeSelf || o.destroyed) return;
            foreach (var part in o.components.ToArray())
                if (!part.awoken)
                {
                    part.awoken = true;
                    if (part is MonoBehaviour) Call(part, "Awake");
                }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, IEnumerator routine)
        {
            var entry = new Pending { owner = owner, method = method, routine = routine, due = time + delay, frame = frame };
            if (routine == null) pending.Add(entry);
            else Resume(entry);
        }

        internal static void Destroy(Object obj)
        {
            if (obj) doomed.Add(obj);
        }

        internal static void LoadLevel(int index)
        {
            if (index >= 0 && index < BuildList.Count) nextLevel = index;
            else Error($"Scene {index} is not in the build list");
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject[] live) =>
            live.SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray())
                .Where(s => s.gameObject.activeSelf && !s.destroyed && s.awoken && s.enabled);

        static void Resume(Pending entry)
        {
            try
            {
                if (!entry.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Error($"coroutine of {entry.owner.GetType().Name}: {e}");
                return;
            }
            entry.due = time + (entry.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            entry.frame = frame;
            pending.Add(entry);
        }

        // Takes the object (or component) out; its Invoke calls and coroutines end with it.
        static void Remove(Object obj)
        {
            var parts = obj is GameObject o ? o.components.ToArray() : new[] { (Component)obj };
            foreach (var part in parts) part.destroyed = true;
            // Invoke calls and coroutines end here only when their script or object is removed;
            // deactivating the object leaves its coroutines pending, whereas the engine stops
            // them.
            pending.RemoveAll(p => parts.Contains(p.owner));
            if (obj is GameObject gone)
            {
                gone.destroyed = true;
                objects.Remove(gone);
            }
            else parts[0].gameObject.components.Remove(parts[0]);
        }

        // Every object not kept by DontDestroyOnLoad goes, then the new scene is built and woken.
        static void Load(int index)
        {
            nextLevel = -1;
            foreach (var o in objects.Where(o => !o.kept).ToArray()) Remove(o);
            Application.loadedLevel = index;
            Application.loadedLevelName = BuildList[index].name;
            building = true;
            try
            {
                BuildList[index].build();
            }
            finally
            {
                building = false;
            }
            Print($"Loaded scene {index}: {BuildList[index].name}");
            foreach (var o in objects.ToArray()) Awaken(o);
        }
    }
}
