// Stand-in for the Unity engine, not the engine itself: the host's side of it. The host registers
// the build scenes, presses keys and runs frames; the scripts' Awake, Start and Update are called
// here as the engine calls them, and their coroutines resumed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static int activeScene = -1, pendingScene = -1;
        internal static bool building;
        internal static float time;

        /// <summary>Adds a build scene; build makes its objects when the scene loads.</summary>
        public static void AddScene(string name, Action build) => scenes.Add(new KeyValuePair<string, Action>(name, build));

        /// <summary>The live objects of the loaded scenes, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => objects.ToList();

        /// <summary>Takes an object out of the scene, as a prefab that Instantiate copies.</summary>
        public static void MakePrefab(GameObject prefab)
        {
            foreach (GameObject g in prefab.Tree())
            {
                g.inScene = false;
                objects.Remove(g);
            }
        }

        /// <summary>The key counts as down in the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        /// <summary>Destroys every object and forgets the scenes, for a new start in the same process.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) g.DestroyTree();
            scenes.Clear();
            routines.Clear();
            pressed.Clear();
            activeScene = pendingScene = -1;
            time = 0;
        }

        /// <summary>
        /// Each frame calls only Start (once, before a behaviour's first Update) and Update, and
        /// advances time by the fixed deltaTime passed in. Unity also calls OnEnable, FixedUpdate,
        /// LateUpdate, OnDisable and OnDestroy, none of which runs here.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60)
        {
            if (pendingScene >= 0) Load();
            keys.UnionWith(pressed);
            pressed.Clear();
            time += deltaTime;
            List<MonoBehaviour> behaviours = objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (Coroutine r in routines.ToList())
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (time >= r.until) Step(r);
            }
            keys.Clear();
        }

        static void Load()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject g in objects.ToList())
                if (g.transform.parent is null && !g.keep) g.DestroyTree();
            activeScene = index;
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            foreach (GameObject g in objects.ToList())
                if (g.transform.parent is null) Wake(g);
        }

        internal static void Wake(GameObject root)
        {
            foreach (GameObject g in root.Tree().ToList())
                if (g.inScene && g.activeInHierarchy)
                    foreach (Component c in g.components.ToList())
                        if (!c.awoken && c != null)
                        {
                            c.awoken = true;
                            Call(c, "Awake");
                        }
        }

        static void Call(Component c, string method)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            // The invoked method's return value is dropped. Unity runs a Start that returns
            // IEnumerator as a coroutine, but here such a Start's body never runs.
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine r = new Coroutine { owner = owner, routine = routine };
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            WaitForSeconds wait = r.routine.Current as WaitForSeconds;
            r.until = time + (wait == null ? 0 : wait.seconds);
            routines.Add(r);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float until;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { None, Backspace, Tab, Return, Escape, Space }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        /// <summary>
        /// The float result is always below max here. Unity's float Range can also return max
        /// itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}
