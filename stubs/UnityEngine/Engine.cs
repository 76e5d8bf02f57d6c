// Stand-in for the Unity engine, so that the game's scripts build and run outside it: the scene,
// its objects and components, and the frame step that the host calls. It is not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null reference converts to false here; Unity's conversion also gives false for a
        /// destroyed object.
        /// </summary>
        public static implicit operator bool(Object thing) { return !ReferenceEquals(thing, null); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentsInChildren(typeof(T)).FirstOrDefault(); }

        // Its own object's components first, then each child's in turn.
        public Component[] GetComponentsInChildren(System.Type type)
        {
            return gameObject.components.Where(type.IsInstanceOfType)
                .Concat(transform.children.SelectMany(child => child.GetComponentsInChildren(type))).ToArray();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            Engine.Resume((IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is called here, unlike Unity, which calls it inside AddComponent.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        /// <summary>
        /// Only the flag changes: Step still calls an inactive object's scripts, which Unity stops.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        /// <summary>
        /// An undefined tag gives null here, where Unity throws, and inactive objects are found
        /// too, which Unity skips.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(thing => thing.tag == tag); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // Only the child lookups use it: a child's position is its own and does not follow the parent.
        public Transform parent
        {
            get { return parentTransform; }
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 InverseTransformDirection(Vector3 direction) { return rotation.Undo(direction); }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = rotation.Undo(point - position);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }

    // The host's side: the one scene and the frame step.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(double at, IEnumerator routine)> waiting = new List<(double, IEnumerator)>();
        static double clock;

        // One frame: Start once, FixedUpdate, the bodies' move, Update, the coroutines whose wait is
        // over, LateUpdate.
        public static void Step(float frameTime)
        {
            Time.deltaTime = frameTime * Time.timeScale;
            clock += Time.deltaTime;
            List<Component> components = objects.SelectMany(thing => thing.components).ToList();
            List<MonoBehaviour> scripts = components.OfType<MonoBehaviour>().ToList();
            List<Rigidbody> bodies = components.OfType<Rigidbody>().ToList();
            List<MonoBehaviour> fresh = scripts.Where(script => !script.started).ToList();
            fresh.ForEach(script => script.started = true);
            Call(fresh, "Start");
            bodies.ForEach(body => { body.forces.Clear(); body.torques.Clear(); });
            // FixedUpdate runs once per Step even at timeScale 0, with deltaTime 0, unlike Unity,
            // which skips it while time is stopped.
            Call(scripts, "FixedUpdate");
            bodies.ForEach(body => body.transform.position += body.velocity * Time.deltaTime);
            Call(scripts, "Update");
            foreach (var wait in waiting.Where(wait => wait.at <= clock).ToList())
            {
                waiting.Remove(wait);
                Resume(wait.routine);
            }
            Call(scripts, "LateUpdate");
            Input.Clear();
        }

        // Runs a coroutine to its next yield; a WaitForSeconds holds it until that much frame time
        // has passed.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) waiting.Add((clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
        }

        internal static MethodInfo Method(MonoBehaviour script, string name)
        {
            return script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        static void Call(List<MonoBehaviour> scripts, string name)
        {
            // An exception escapes and ends the Step, where Unity logs it and goes on with the
            // other scripts.
            foreach (MonoBehaviour script in scripts) Method(script, name)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Clear()
        {
            objects.Clear();
            waiting.Clear();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { V }

    // The host presses keys and moves the mouse's axes; each holds for one frame.
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>
        /// An axis never set reads 0 here; Unity throws for a name its input settings lack.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void Clear()
        {
            axes.Clear();
            keys.Clear();
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }
        // Set by Quit: the host steps no more frames.
        public static bool hasQuit { get; private set; }

        // No level's scene is written, so the level that is loaded starts empty.
        public static void LoadLevel(string name)
        {
            Engine.Clear();
            loadedLevelName = name;
        }

        public static void Quit() { hasQuit = true; }
    }
}
