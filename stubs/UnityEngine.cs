// Stand-in for Unity's engine (UnityEngine): a plain object model of the parts the scripts in src/ call.
// Nothing is drawn and there is no physics; Engine.cs is the host's part that runs frames and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Only a GameObject is removed, and at once. Unity also destroys components, and it
            // puts off the destruction until the end of the frame.
            if (obj is GameObject gameObject) Engine.Remove(gameObject);
        }

        // The components of active objects, as an array of that very type.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .Where(type.IsInstanceOfType).ToArray();
            var result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public GameObject gameObject => this;
        public SceneManagement.Scene scene => SceneManagement.SceneManager.GetActiveScene();
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// This matches the whole name only. Unity's Find also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }

    public class Component : Object
    {
        internal bool destroyed;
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
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Invokes.Add((this, methodName, Engine.Clock + time));

        // Runs to the first yield now, then one step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.Coroutines.Add((this, routine, Engine.FrameCount));
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        Vector3 angles;
        public Transform parent { get; private set; }
        public Transform root => parent == null ? this : parent.root;
        public Quaternion rotation { get => Quaternion.Euler(angles); set => eulerAngles = value.eulerAngles; }

        // As in Unity, the angles are read back in the 0 to 360 range.
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Repeat(value.x), Repeat(value.y), Repeat(value.z));
        }

        static float Repeat(float angle) => angle - 360 * (float)Math.Floor(angle / 360);
        public Transform GetChild(int index) => children[index];
        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    // A unit quaternion; Euler angles turn about z, then x, then y, as in Unity.
    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion Euler(Vector3 euler)
        {
            double r = Math.PI / 360, cx = Math.Cos(euler.x * r), sx = Math.Sin(euler.x * r), cy = Math.Cos(euler.y * r),
                sy = Math.Sin(euler.y * r), cz = Math.Cos(euler.z * r), sz = Math.Sin(euler.z * r);
            return new Quaternion
            {
                x = (float)(cy * sx * cz + sy * cx * sz), y = (float)(sy * cx * cz - cy * sx * sz),
                z = (float)(cy * cx * sz - sy * sx * cz), w = (float)(cy * cx * cz + sy * sx * sz),
            };
        }

        public Vector3 eulerAngles
        {
            get
            {
                double d = 180 / Math.PI;
                return new Vector3((float)(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1)) * d),
                    (float)(Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * d),
                    (float)(Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * d));
            }
        }

        static double Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

        public static float Angle(Quaternion a, Quaternion b) =>
            (float)(Math.Acos(Math.Min(Math.Abs(Dot(a, b)), 1)) * 360 / Math.PI);

        // Blends along the shorter way, then normalises.
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float s = Dot(a, b) < 0 ? -t : t, u = 1 - t;
            var q = new Quaternion { x = u * a.x + s * b.x, y = u * a.y + s * b.y, z = u * a.z + s * b.z, w = u * a.w + s * b.w };
            var length = (float)Math.Sqrt(Dot(q, q));
            return new Quaternion { x = q.x / length, y = q.y / length, z = q.z / length, w = q.w / length };
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode pressed;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == pressed;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false again here. In Unity it does once the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Sprite : Object { }

    public class AsyncOperation
    {
        internal readonly int sceneBuildIndex;
        internal AsyncOperation(int sceneBuildIndex) => this.sceneBuildIndex = sceneBuildIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public bool isLoaded { get; internal set; }
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation(sceneBuildIndex);
            Engine.Loads.Add(operation);
            return operation;
        }

        public static int sceneCountInBuildSettings => Engine.BuildList.Count;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.ActiveScene, isLoaded = !Engine.Unloading };
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        float current;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
