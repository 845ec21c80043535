// A plain stand-in of the Unity engine's API, not Unity itself: only the members that the game's scripts
// call and what the player (Player.cs) needs to build its scenes. Nothing is drawn and no physics is simulated.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    /// <summary>
    /// Unity's Quaternion holds a four-component rotation; this one keeps the three Euler angles
    /// exactly as given.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z; //angles in degrees about each axis

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { x = x, y = y, z = z };
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component clone = copy.attach((Component)System.Activator.CreateInstance(c.GetType()));
                for (System.Type t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType) //each field keeps its value
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(clone, f.GetValue(c));
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Removal is immediate here, while Unity delays destruction until after the current Update
        /// loop.
        /// </summary>
        public static void Destroy(GameObject obj) => SceneManager.objects.Remove(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform => GetComponent<Transform>();
        public bool activeInHierarchy => active && SceneManager.objects.Contains(this);

        public GameObject(string name) //a new object stands in the current scene
        {
            this.name = name;
            attach(new Transform());
            SceneManager.objects.Add(this);
        }

        internal Component attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new() => (T)attach(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => active = value;
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => SceneManager.objects.FirstOrDefault(o => o.active && o.tag == tag);

        /// <summary>
        /// If no script has the method, nothing happens, while Unity's default logs an error for a
        /// message with no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null) //calls the method of that name on each script, private ones too
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Vector3 localPosition { get => position; set => position = value; } //no parents: local is world
        /// <summary>
        /// Only the z angle counts, so this matches Unity's up vector just for rotations in the
        /// screen plane.
        /// </summary>
        public Vector3 up => new Vector3(-(float)System.Math.Sin(rotation.z * System.Math.PI / 180), (float)System.Math.Cos(rotation.z * System.Math.PI / 180), 0);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void call(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; } //a blank placeholder: only its name
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        /// <summary>
        /// No clip ever ends here, so isPlaying stays true until Stop is called.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public float angularVelocity;
        /// <summary>
        /// The force is added straight to velocity, with no mass or time step as in Unity, and
        /// velocity never moves the object.
        /// </summary>
        public void AddForce(Vector3 force) => velocity = velocity + force;
        public void AddTorque(float torque) => angularVelocity += torque;
    }

    public class Collider2D : Component { }

    public class Camera
    {
        public static readonly Camera main = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position; //screen units are world units
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseDown;
        /// <summary>
        /// Other buttons always report false here, while Unity reports them too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static bool quit; //set when the player is to end
        public static void Quit() => quit = true;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            event System.Action listeners;
            public void AddListener(System.Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<GameObject> objects = new List<GameObject>(); //the current scene's objects
        public static int current = -1;
        public static int requested = -1; //the scene that replaces the current one at the end of the frame

        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
    }
}
