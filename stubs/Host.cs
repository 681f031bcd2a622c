// The host's part of the Unity stand-in, not Unity API: it does what the Unity player does for a game.
// Scenes are registered by name and built by code, frames are of fixed length, and Screen prints the
// active objects as text in place of a renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>A power of two, so that frame times add up without rounding.</summary>
        public const float frameLength = 1f / 32;
        /// <summary>Frames from LoadLevelAsync to the switch of scenes.</summary>
        public const int loadFrames = 10;
        public static string scene;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static bool building;
        internal static float time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static readonly List<IEnumerator> routines = new List<IEnumerator>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        public static void Register(string name, Action build) => scenes[name] = build;

        internal static bool Has(string name) => scenes.ContainsKey(name);

        /// <summary>Drops the current scene and builds the named one; Awake and OnEnable run once all its fields are set.</summary>
        public static void Load(string name)
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            loads.Clear();
            building = true;
            scenes[name]();
            building = false;
            scene = name;
            Refresh();
        }

        public static T Find<T>() => FindAll<T>().FirstOrDefault();

        public static IEnumerable<T> FindAll<T>() => objects.Select(o => o.GetComponent<T>()).Where(c => c != null);

        /// <summary>Calls Awake and OnEnable on what has become active, OnDisable on what has stopped being so.</summary>
        internal static void Refresh()
        {
            if (building) return;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                bool live = behaviour.enabled && behaviour.gameObject.activeInHierarchy;
                if (live && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
                if (live != behaviour.live)
                {
                    behaviour.live = live;
                    Call(behaviour, live ? "OnEnable" : "OnDisable");
                }
            }
        }

        static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

        internal static void Call(MonoBehaviour target, string method, object value = null)
        {
            MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null) found.Invoke(target, found.GetParameters().Length == 0 ? null : new[] { value });
        }

        /// <summary>One frame: Start, Update, due Invokes, coroutines, then scene loads.</summary>
        public static void Step()
        {
            Time.deltaTime = frameLength * Time.timeScale;
            time += Time.deltaTime;
            MonoBehaviour[] live = Behaviours().Where(b => b.live).ToArray();
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.started) continue;
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live)
                if (behaviour.live) Call(behaviour, "Update");
            foreach (var invoke in invokes.ToArray())
                if (invoke.due <= time && invokes.Remove(invoke)) Call(invoke.target, invoke.method);
            foreach (IEnumerator routine in routines.ToArray())
                if (!(routine.Current is AsyncOperation { isDone: false }) && !routine.MoveNext()) routines.Remove(routine);
            foreach (AsyncOperation load in loads.ToArray())
                load.Advance();
        }

        public static void Run(float seconds)
        {
            for (float run = 0; run < seconds; run += frameLength)
                Step();
        }

        /// <summary>The active objects, a line each, indented under their parents.</summary>
        public static string Screen()
        {
            StringBuilder screen = new StringBuilder($"== {scene}, {time:0.###} s ==\n");
            foreach (GameObject shown in objects.Where(o => o.activeInHierarchy))
            {
                screen.Append(' ', 2 * Depth(shown.transform)).Append($"{shown.name} at {shown.transform.position} scale {shown.transform.localScale}");
                foreach (Component component in shown.components)
                {
                    if (component is Image image && image.enabled)
                        screen.Append($" | image fill {image.fillAmount:0.##} colour {image.color}{(image.sprite == null ? "" : " sprite " + image.sprite.name)}");
                    if (component is Text text)
                        screen.Append($" | text \"{text.text}\" colour {text.color}");
                    if (component is Animator animator && animator.trigger != null)
                        screen.Append(" | trigger " + animator.trigger);
                    if (component is ParticleSystem particles && particles.isPlaying)
                        screen.Append(" | particles playing");
                }
                screen.AppendLine();
            }
            return screen.ToString();
        }

        static int Depth(Transform transform) => transform.parent == null ? 0 : 1 + Depth(transform.parent);
    }
}
