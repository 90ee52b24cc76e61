// Stand-in for the Unity engine (UnityEngine), which no registry serves. It holds only the members
// that src/ calls, plus Engine.Frame, the one entry through which the host runs frames. Components
// get Awake, Start and Update by name; Invoke timers, coroutine waits and delayed destroys count
// scaled time; clips played and scores reported each write one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static double now;

        /// <summary>
        /// Runs one frame of the given real seconds with that many fingers on the screen and
        /// returns the objects alive after it, in the order they were made.
        /// </summary>
        public static List<GameObject> Frame(float seconds, int touchCount)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.realtimeSinceStartup += seconds;
            Engine.now += Time.deltaTime;
            Input.touchCount = touchCount;
            foreach (MonoBehaviour behaviour in Engine.Running())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Engine.Call(behaviour, "Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in Engine.Running())
            {
                if (behaviour.gameObject.active && behaviour.enabled)
                {
                    Engine.Call(behaviour, "Update", null);
                }
            }
            foreach (Timer timer in Engine.timers.ToArray())
            {
                if (timer.due > Engine.now + 1e-6 || !Engine.timers.Contains(timer))
                {
                    continue;
                }
                if (timer.rate > 0)
                {
                    timer.due += timer.rate;
                }
                else
                {
                    Engine.timers.Remove(timer);
                }
                if ((object) timer.owner == null || timer.owner)
                {
                    timer.run();
                }
            }
            Engine.timers.RemoveAll(t => (object) t.owner != null && !t.owner);
            Input.touchCount = 0;
            Engine.objects.RemoveAll(o => o.destroyed);
            return new List<GameObject>(Engine.objects);
        }

        private static List<MonoBehaviour> Running()
        {
            return Engine.objects.Where(o => !o.destroyed && o.active)
                .SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled)
                .ToList();
        }

        internal static void Call(MonoBehaviour behaviour, string method, object value)
        {
            if (!behaviour)
            {
                return;
            }
            MethodInfo[] found = behaviour.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == method).ToArray();
            MethodInfo withValue = found.FirstOrDefault(m => m.GetParameters().Length == 1 && value != null
                && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
            MethodInfo plain = found.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (withValue != null)
            {
                withValue.Invoke(behaviour, new object[] { value });
            }
            else if (plain != null)
            {
                plain.Invoke(behaviour, null);
            }
        }

        internal static void Awake(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Engine.Call(behaviour, "Awake", null);
                }
            }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float rate, Action run)
        {
            Engine.timers.Add(new Timer { owner = owner, method = method, due = Engine.now + delay, rate = rate, run = run });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            Engine.timers.RemoveAll(t => t.owner == owner && t.method == method);
        }

        internal static bool IsScheduled(MonoBehaviour owner, string method)
        {
            return Engine.timers.Any(t => t.owner == owner && t.method == method);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                Engine.Schedule(owner, null, wait == null ? 0f : wait.seconds, 0f, () => Engine.Resume(owner, routine));
            }
        }

        internal static void Log(string what)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,8:0.000} s  {1}", Time.realtimeSinceStartup, what));
        }

        internal static string Number(float value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        private sealed class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float rate;
            internal Action run;
        }
    }

    public class Object
    {
        internal bool destroyed;
        public string name;

        public static implicit operator bool(Object obj)
        {
            return (object) obj != null && !obj.destroyed;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here; Unity also accepts a component and clones its
            // whole object. A script field pointing at another component of the source still
            // points there in the copy, where Unity would point it at the clone's.
            GameObject source = (GameObject) original;
            GameObject copy = new GameObject();
            copy.name = source.name + "(Clone)";
            copy.tag = source.tag;
            copy.SetActive(false);
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Copy());
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(source.active);
            return copy;
        }

        /// <summary>
        /// Here the object tests false at once; in Unity it still tests true until it is destroyed
        /// after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.components.ForEach(c => c.destroyed = true);
            }
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Schedule(null, null, t, 0f, () => Object.Destroy(obj));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.Get<Transform>(); }
        }

        public AudioSource audio
        {
            get { return this.gameObject.Get<AudioSource>(); }
        }

        public ParticleSystem particleSystem
        {
            get { return this.gameObject.Get<ParticleSystem>(); }
        }

        public Renderer renderer
        {
            get { return this.gameObject.Get<Renderer>(); }
        }

        public Animation animation
        {
            get { return this.gameObject.Get<Animation>(); }
        }

        public bool CompareTag(string tag)
        {
            return this.gameObject.tag == tag;
        }

        internal Component Copy()
        {
            return (Component) this.MemberwiseClone();
        }

        public override string ToString()
        {
            return this.GetType().Name;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;
        public string tag = "Untagged";

        public GameObject()
        {
            Engine.objects.Add(this);
            this.Attach(new Transform());
        }

        public bool active
        {
            get { return this.activeSelf; }
        }

        internal Transform transform
        {
            get { return this.Get<Transform>(); }
        }

        public void SetActive(bool value)
        {
            this.activeSelf = value;
            if (value)
            {
                Engine.Awake(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            this.Attach(component);
            if (this.activeSelf)
            {
                Engine.Awake(this);
            }
            return component;
        }

        public Component GetComponent(string type)
        {
            return this.components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o && o.activeSelf && o.tag == tag);
        }

        /// <summary>
        /// Calls the named method of each script here, with the value where it takes one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // An object with no script that has the method is skipped silently here; Unity's
            // default SendMessage logs an error when no receiver exists.
            foreach (MonoBehaviour behaviour in this.components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }

        internal T Get<T>() where T : Component
        {
            return (T) this.components.FirstOrDefault(c => c is T && c);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            component.destroyed = false;
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.awoken = false;
                behaviour.started = false;
            }
            this.components.Add(component);
        }

        public override string ToString()
        {
            return this.name + (this.activeSelf ? " shown" : " hidden") + " | "
                + string.Join(" | ", this.components.Where(c => c).Select(c => c.ToString()));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        /// <summary>
        /// Same as position here, since objects have no parents; in Unity it is relative to the
        /// parent.
        /// </summary>
        public Vector3 localPosition
        {
            get { return this.position; }
            set { this.position = value; }
        }

        public override string ToString()
        {
            return "x " + Engine.Number(this.position.x);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time, 0f, () => Engine.Call(this, methodName, null));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate, () => Engine.Call(this, methodName, null));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Cancel(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.IsScheduled(this, methodName);
        }

        /// <summary>
        /// As in Unity, the first step runs at once. Hiding the object does not stop the coroutine
        /// here, while Unity stops coroutines when their object is deactivated; any yield other
        /// than WaitForSeconds resumes after the next frame's Updates.
        /// </summary>
        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            Engine.Resume(this, routine);
            return new Coroutine();
        }
    }

    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collider : Component
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        private bool playing;
        public AudioClip clip;
        public float volume = 1f;

        public void Play()
        {
            if (this.enabled && this.clip)
            {
                this.playing = true;
                Engine.Log("clip " + this.clip.name + " on " + this.gameObject.name);
            }
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            // Only writes a line; Unity makes a temporary object that plays the clip at the point
            // and removes it afterwards.
            Engine.Log("clip " + (clip ? clip.name : "none") + " at x " + Engine.Number(position.x));
        }

        public override string ToString()
        {
            return "audio " + (this.clip ? this.clip.name : "none") + " volume " + Engine.Number(this.volume)
                + (this.playing ? " playing" : "") + (this.enabled ? "" : " disabled");
        }
    }

    public class ParticleSystem : Component
    {
        private bool playing;
        public Color startColor = new Color { a = 1f };

        public void Play()
        {
            this.playing = true;
        }

        public void Stop()
        {
            this.playing = false;
        }

        public override string ToString()
        {
            return "particles alpha " + Engine.Number(this.startColor.a) + (this.playing ? " playing" : " stopped");
        }
    }

    public class Animation : Component
    {
        private bool playing;

        /// <summary>
        /// Always counts as playing here and returns nothing; Unity's Play returns false and plays
        /// nothing when there is no default clip.
        /// </summary>
        public void Play()
        {
            this.playing = true;
            Engine.Log("animation on " + this.gameObject.name);
        }

        public override string ToString()
        {
            return "animation" + (this.playing ? " playing" : "");
        }
    }

    public struct Color
    {
        public float a;
    }

    public struct Vector3
    {
        public float x;

        public static Vector3 zero
        {
            get { return new Vector3(); }
        }
    }

    public struct Quaternion
    {
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Mathf.Clamp01(t);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static float Clamp01(float value)
        {
            return Mathf.Clamp(value, 0f, 1f);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return Random.random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; internal set; }

        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Input
    {
        public static int touchCount { get; internal set; }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return PlayerPrefs.values.TryGetValue(key, out value) ? (int) value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.values[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return PlayerPrefs.values.TryGetValue(key, out value) ? (string) value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.values[key] = value;
        }

        public static void Save()
        {
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 1
    }

    public static class Application
    {
        /// <summary>
        /// A settable field here, so Set can change the platform; in Unity it is a read-only
        /// property.
        /// </summary>
        public static RuntimePlatform platform;
    }

    /// <summary>
    /// Game Center is a sign-in service and is not rebuilt: a report writes a line and succeeds.
    /// </summary>
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Engine.Log("score " + score + " reported to " + board);
            callback(true);
        }
    }
}
