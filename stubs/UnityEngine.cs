// Stand-in for the Unity engine: a plain replacement, not a rebuild, with the members that the
// scripts in src/ call and the few that the start (example/) and the tests need to play the
// engine's part: scenes, frames, coroutines and messages sent to scripts by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the object, its tag and its components' fields into the scene at that place.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in original.components.Where(c => c is not Transform))
                copy.Attach((Component)c.MemberwiseClone());
            return copy;
        }
    }

    public class GameObject : Object
    {
        /// <summary>The objects of the loaded scene; a scene load drops them all.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m)
            {
                m.started = false;
                Engine.Send(m, "Awake", null);
            }
            return c;
        }

        /// <summary>Calls the method of that name, public or private, on each of the object's scripts; false when none has it.</summary>
        public bool SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var c in components.ToList())
                received |= Engine.Send(c, methodName, value);
            return received;
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Transform parent;

        public void LookAt(Transform target)
        {
            var forward = N.Vector3.Normalize((N.Vector3)target.position - position);
            var right = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, forward));
            var up = N.Vector3.Cross(forward, right);
            rotation = N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(right.X, right.Y, right.Z, 0,
                up.X, up.Y, up.Z, 0, forward.X, forward.Y, forward.Z, 0, 0, 0, 0, 1));
        }

        /// <summary>Turns the object about its own axes, in degrees: z, then x, then y.</summary>
        public void Rotate(float x, float y, float z)
        {
            const float radians = MathF.PI / 180;
            rotation = (N.Quaternion)rotation * N.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
        public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
        public static implicit operator Quaternion(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
    }

    public class Collider : Component { }
    public class AudioSource : Behaviour { }
    public class Sprite : Object { }
    public class ScriptableObject : Object { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        /// <summary>Set by Quit; the start stops at the end of that frame.</summary>
        public static bool quitRequested;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void Quit() => quitRequested = true;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        /// <summary>Scaled game time since the start.</summary>
        public static float time;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The one asset at that path: an instance of the type named by its last part.</summary>
        public static Object Load(string path)
        {
            if (!assets.ContainsKey(path) && Type.GetType(path.Substring(path.LastIndexOf('/') + 1)) is Type type)
                assets[path] = (Object)Activator.CreateInstance(type);
            return assets.GetValueOrDefault(path);
        }
    }

    /// <summary>
    /// The engine's loop: a frame builds the scene asked for in the frame before, moves time on, takes
    /// the player's input, then runs Start, coroutines and Update.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.125f;
        static readonly List<(IEnumerator routine, float wake)> routines = new List<(IEnumerator, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Frame(Action input = null)
        {
            if (SceneManager.next != null)
            {
                var build = SceneManager.next;
                SceneManager.next = null;
                GameObject.scene.Clear();
                routines.Clear();
                build();
            }
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            try { input?.Invoke(); }
            finally { RunScripts(); }
        }

        static void RunScripts()
        {
            var scripts = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var m in scripts.Where(m => Live(m) && !m.started))
            {
                m.started = true;
                Catch(() => Send(m, "Start", null));
            }
            foreach (var r in routines.Where(r => r.wake <= Time.time).ToList())
            {
                routines.Remove(r);
                Catch(() => Run(r.routine));
            }
            foreach (var m in scripts.Where(m => m.started && Live(m)))
                Catch(() => Send(m, "Update", null));
        }

        static bool Live(MonoBehaviour m) => m.enabled && m.gameObject.activeInHierarchy;

        static void Catch(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.Log(e); }
        }

        /// <summary>Runs a coroutine to its next yield, and waits there in scaled time.</summary>
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static bool Send(Component c, string name, object value)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return false;
            method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The build's scenes in index order, each a name and what builds it; the start fills this.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        /// <summary>The scene asked for, built at the start of the next frame.</summary>
        public static Action next;
        public static void LoadScene(int index) => next = scenes[index].build;
        public static void LoadScene(string name) => next = scenes.First(s => s.name == name).build;
    }
}
