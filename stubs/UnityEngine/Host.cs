// The host side of the engine stand-in, the one class here that is not Unity's: it registers the
// scene builders, builds and loads scenes, runs the frames and the coroutines, and starts afresh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<(FieldInfo field, object value)> firstStatics;
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(IEnumerator routine, float until, int frame)> coroutines = new List<(IEnumerator, float, int)>();
        internal static bool building;
        internal static string pendingLevel;

        public static bool Quitted { get; internal set; }

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>
        /// A fresh start: no objects, and every static of the engine, the stand-ins and the scripts
        /// back at its first value (time, prefs, fades...), as a new launch of the game has them.
        /// </summary>
        public static void Reset()
        {
            firstStatics ??= typeof(Host).Assembly.GetTypes()
                .Where(t => t != typeof(Host) && !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly)
                .Select(f => (f, f.GetValue(null))).ToList();
            foreach (var (field, value) in firstStatics)
            {
                field.SetValue(null, value);
                (value as IList)?.Clear();
                (value as IDictionary)?.Clear();
            }
            objects.Clear();
            coroutines.Clear();
            pendingLevel = null;
            Quitted = false;
        }

        /// <summary>
        /// Builds the scene: its objects get their fields set by the builder before any Awake runs,
        /// then each component gets Awake and OnEnable.
        /// </summary>
        public static void Load(string name)
        {
            Application.loadedLevelName = name;
            building = true;
            scenes[name]();
            building = false;
            foreach (Component component in Components())
                Wake(component);
        }

        /// <summary>Runs 0.02 s frames for the given time, or until the game quits.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f) && !Quitted; i++)
                Frame(0.02f);
        }

        public static void Frame(float seconds)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (Component component in Components().Where(c => !c.started && Enabled(c)))
            {
                component.started = true;
                object start = Call(component, "Start").result;
                if (start is IEnumerator routine)
                    StartCoroutine(routine);
            }
            foreach (Component component in Components().Where(c => c.started && Enabled(c)))
                Call(component, "Update");
            foreach (var entry in coroutines.ToList())
                if (entry.frame < Time.frameCount && entry.until <= Time.time && coroutines.Remove(entry))
                    StartCoroutine(entry.routine);
            // As in Unity, OnGUI runs once for each GUI event of the frame: layout, then repaint.
            foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
            {
                Event.current = new Event { type = type };
                foreach (Component component in Components().Where(c => c.started && Enabled(c)))
                    Call(component, "OnGUI");
            }

            if (pendingLevel != null)
            {
                foreach (Component component in Components().Where(Enabled))
                    Call(component, "OnDisable");
                objects.Clear();
                coroutines.Clear();
                Console.WriteLine("Loading level " + pendingLevel);
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
        }

        /// <summary>Runs the routine up to its first yield, then on from the frames.</summary>
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0, Time.frameCount));
        }

        internal static void Wake(Component component)
        {
            Call(component, "Awake");
            if (Enabled(component))
                Call(component, "OnEnable");
        }

        /// <summary>
        /// Calls the method, public or private, with the value if it takes one; found is false when
        /// the component has none.
        /// </summary>
        internal static (bool found, object result) Call(Component component, string method, object value = null)
        {
            MethodInfo info = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
            return (info != null, info?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { value }, null));
        }

        static bool Enabled(Component component) => !(component is Behaviour behaviour) || behaviour.enabled;

        static List<Component> Components() => objects.SelectMany(o => o.components).ToList();
    }
}
