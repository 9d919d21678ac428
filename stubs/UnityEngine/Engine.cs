// Plain stand-in for the engine: the frame loop, scene loading, input, time and PlayerPrefs. The host
// registers the scenes and feeds the input; each frame is 1/50 s of real time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        public static string loadedLevelName;
        public static int loads;
        public static bool quit;
        internal static object pending;
        internal static double now;
        static int frame;
        static bool building;
        static readonly List<Component> awaking = new List<Component>();
        static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Contact> contacts = new List<Contact>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int frame; }
        class Contact { public GameObject trigger; public Collider other; public bool entered, leaving; }

        // Back to a new start: no scene, no prefs, normal time, no input.
        public static void Reset()
        {
            objects.Clear(); destroyed.Clear(); routines.Clear(); contacts.Clear(); scenes.Clear();
            PlayerPrefs.Load(null);
            pending = null; quit = false; loadedLevelName = null; now = 0;
            Time.timeScale = 1; AudioListener.volume = 1;
            Input.touches = new Touch[0]; Input.mouseButton0Down = false; Input.keys.Clear(); Input.axes.Clear();
            Input.acceleration = Vector3.zero;
        }

        public static void Register(string name, int index, Action build) => scenes[name] = (index, build);

        // The bus enters or leaves a trigger: OnTriggerEnter on the next frame, then OnTriggerStay each
        // frame until OnTriggerExit.
        public static void Enter(GameObject trigger, Collider other) => contacts.Add(new Contact { trigger = trigger, other = other });
        public static void Exit(GameObject trigger) => contacts.FindAll(c => c.trigger == trigger).ForEach(c => c.leaving = true);

        public static void Frame()
        {
            frame++;
            // A fixed 0.02 s step scaled by timeScale; in Unity, deltaTime follows the real length
            // of each frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            now += Time.deltaTime;
            foreach (Component c in Live().Where(c => !c.started).ToList())
            {
                if (!c.gameObject.activeInHierarchy)
                    continue;
                c.started = true;
                if (Call(c, "Start", null, out object result) && result is IEnumerator routine)
                    StartCoroutine((MonoBehaviour)c, routine);
            }
            foreach (Contact contact in contacts.ToList())
            {
                if (contact.leaving)
                    contacts.Remove(contact);
                contact.trigger.Send(contact.leaving ? "OnTriggerExit" : contact.entered ? "OnTriggerStay" : "OnTriggerEnter", contact.other);
                contact.entered = true;
            }
            foreach (Component c in Live())
                Call(c, "Update", null, out _);
            foreach (Routine routine in routines.ToList())
                if (routine.frame < frame && now + 1e-6 >= routine.at)
                    Step(routine);
            EndFrame();
        }

        static IEnumerable<Component> Live() => objects.ToList().Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.ToList()).Where(c => !(c is Behaviour b) || b.enabled);

        static void EndFrame()
        {
            foreach (Object obj in destroyed)
            {
                if (obj is Component component)
                    component.gameObject.components.Remove(component);
                else
                    objects.RemoveAll(o => Under(o.transform, (GameObject)obj));
            }
            destroyed.Clear();
            contacts.RemoveAll(c => !objects.Contains(c.trigger));
            if (pending != null)
                Load();
        }

        static bool Under(Transform t, GameObject root) => t != null && (t.gameObject == root || Under(t.parent, root));

        static void Load()
        {
            string name = pending as string ?? scenes.First(s => s.Value.index == (int)pending).Key;
            pending = null;
            objects.Clear(); routines.Clear(); contacts.Clear();
            building = true;
            scenes[name].build();
            building = false;
            Application.loadedLevel = scenes[name].index;
            loadedLevelName = name;
            loads++;
            Out.WriteLine("scene: " + name);
            awaking.ForEach(c => Call(c, "Awake", null, out _));
            awaking.Clear();
        }

        // Awake runs when a component is added; while a scene is built, once it is whole.
        internal static void Awake(Component component)
        {
            if (building)
                awaking.Add(component);
            else
                Call(component, "Awake", null, out _);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        // Runs a coroutine to its next yield; it stops with its object.
        static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!objects.Contains(routine.owner.gameObject) || !routine.owner.gameObject.activeInHierarchy)
                return;
            try
            {
                if (!routine.body.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            routine.at = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routine.frame = frame;
            routines.Add(routine);
        }

        // Calls a script's method found by name, as the engine does; an exception is printed and the
        // frame goes on.
        internal static bool Call(Component c, string name, object value, out object result)
        {
            result = null;
            if (!methods.TryGetValue((c.GetType(), name), out MethodInfo method))
                methods[(c.GetType(), name)] = method = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return false;
            try
            {
                result = method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return true;
        }

        static void Report(Exception e) => Out.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time => (float)Engine.now;
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape = 27 }

    // The host sets the input for each frame.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool mouseButton0Down;
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static int touchCount => touches.Length;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButton0Down;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Returns the value exactly as the host set it, or 0 if it was never set; Unity smooths
        /// keyboard axes and throws for an axis that is not configured.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>
        /// Fixed to Android here; Unity reports the platform the game actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        // Both take effect at the end of the frame.
        public static void LoadLevel(string name) => Engine.pending = name;
        public static void LoadLevel(int index) => Engine.pending = index;
        /// <summary>
        /// Only prints the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Out.WriteLine("url: " + url);

        public static void Quit()
        {
            // Prints and sets the flag that stops the host's loop and frames, where Unity closes
            // the application.
            Engine.Out.WriteLine("quit");
            Engine.quit = true;
        }
    }

    // Ints, loaded from and saved to the file the host names; in memory when none.
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        /// <summary>
        /// Rewrites the file on every call; Unity keeps changes in memory until PlayerPrefs.Save or
        /// quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, Lines());
        }

        public static IEnumerable<string> Lines() => values.Select(p => p.Key + "=" + p.Value);

        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
                foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2))
                    values[pair[0]] = int.Parse(pair[1]);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Out.WriteLine(message);
    }
}
