// Stand-in for the Unity engine (not Unity's code): only the members the scripts of src/ call, plus
// Engine.Frame and Engine.Reset for the host (example/, tests/) to run frames as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's part: runs frames of scaled time and starts each test from a clean state.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static double time;

        /// <summary>Advances time by seconds × Time.timeScale, runs Start, FixedUpdate and Update of the
        /// active objects' enabled scripts, then resumes the coroutines and Invokes that are due.</summary>
        public static void Frame(float seconds)
        {
            time += seconds * Time.timeScale;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
            foreach (var s in scripts.Where(s => !s.started)) { s.started = true; s.Call("Start"); }
            // FixedUpdate runs exactly once per frame here, whatever the frame's length; Unity
            // runs it on a fixed timestep, zero or several times per frame.
            foreach (var s in scripts) s.Call("FixedUpdate");
            foreach (var s in scripts) s.Call("Update");
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.owner.gameObject.activeSelf && r.due <= time + 1e-6) r.Step();
        }

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            RenderSettings.skybox = null;
            PlayerPrefs.DeleteAll();
            Application.openedURLs.Clear();
            AdRecord.Reset();
            SceneManagement.SceneManager.active = default;
        }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public string name;
        public IEnumerator body;
        public double due;

        public void Step()
        {
            if (!body.MoveNext()) { Engine.routines.Remove(this); return; }
            // A yield that is not a WaitForSeconds makes the routine due at once. So a routine
            // started in this frame's Start or Update resumes again in the same frame's pass,
            // whereas Unity waits for the next frame.
            due = Engine.time + ((body.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>();
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();

        /// <summary>Calls the method of that name on each script of an active object, as physics
        /// calls OnTriggerEnter and OnTriggerExit.</summary>
        public void SendMessage(string methodName, object value)
        {
            // When no script has the method, nothing happens here; Unity's SendMessage by default
            // logs an error when it finds no receiver.
            if (activeSelf) foreach (var s in components.OfType<MonoBehaviour>().ToList()) s.Call(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal object Call(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method != null && method.GetParameters().Length == args.Length ? method.Invoke(this, args) : null;
        }

        public void StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName), methodName);

        void StartCoroutine(IEnumerator body, string name)
        {
            var routine = new Routine { owner = this, name = name, body = body };
            Engine.routines.Add(routine);
            routine.Step();
        }

        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        public void Invoke(string methodName, float time) => StartCoroutine(Delay(methodName, time));

        IEnumerator Delay(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        Vector3 angles;

        /// <summary>Each angle is kept within 0–360, as the engine reports it.</summary>
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            var rad = 180 / Math.PI;
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * rad), (float)(Math.Atan2(d.x, d.z) * rad), 0);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Animation : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public class Material
    {
        public string name;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>There is no browser here: each address is printed and kept.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
            openedURLs.Add(url);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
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
        internal static Scene active;

        /// <summary>Ends the current scene (its objects stop, with their coroutines) and keeps the name,
        /// so that the host builds that scene next.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.objects.Clear();
            Engine.routines.Clear();
            // Objects are dropped at once and only the name changes; Unity completes the load in a
            // later frame and creates the scene's objects itself, whereas here the host must build
            // them.
            active.name = sceneName;
        }

        public static Scene GetActiveScene() => active;
    }
}
