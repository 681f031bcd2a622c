// Plain stand-in of the Unity engine (UnityEngine), not Unity itself: only the members that src/ and the
// example call, behaving as Unity does where the scripts rest on it. Transforms carry position only (no
// rotation, and a parent's scale does not reach its children). Host.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Awake, OnEnable, Start, Update and OnDisable are called by name by Host.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((Host.time + time, this, methodName));

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Host.routines.Add(routine);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object here gets a RectTransform, whereas a new GameObject in Unity gets a
            // plain Transform.
            transform = AddComponent<RectTransform>();
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.Refresh();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Host.Refresh();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default;
        }

        /// <summary>
        /// A method that no component defines is skipped silently in this stub, while Unity's
        /// SendMessage by default logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour behaviour) Host.Call(behaviour, methodName, value);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Setting it keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => default;
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => default;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void SetString(string key, string value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out object value) ? value as string ?? "" : "";
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        /// <summary>An unknown scene logs an error and gives null, as Unity does.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            if (!Host.Has(name))
            {
                Console.Error.WriteLine($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            AsyncOperation operation = new AsyncOperation { scene = name };
            Host.loads.Add(operation);
            return operation;
        }
    }

    /// <summary>Progress rises a tenth a frame up to 0.9; the frame after, the scene switches and it is 1.</summary>
    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        internal string scene;
        int frames;

        internal void Advance()
        {
            progress = Math.Min(++frames, 9) / 10f;
            if (frames < Host.loadFrames) return;
            progress = 1;
            isDone = true;
            Host.Load(scene);
        }
    }

    public class Animator : Behaviour
    {
        internal string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Sprite : Object
    {
    }

    public class Canvas : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
