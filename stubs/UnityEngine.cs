// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that src/ and the example call, and Engine, the host's part that Unity itself plays:
// objects and their components, frames, coroutines and scene loads. No rendering, physics or editor.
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
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene;
        // The host builds the objects of the scene with the given name.
        public static Action<string> build;
        internal static List<(MonoBehaviour, IEnumerator)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static int frameCount;

        // An exception in one script is logged and the others go on, as in Unity.
        public static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.Log(e.GetBaseException());
            }
        }

        internal static void Send(object target, string message)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                Call(() => method.Invoke(target, null));
            }
        }

        public static void Frame()
        {
            Time.deltaTime = 1 / 60f;
            Time.time = frameCount++ / 60f;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                Send(b, "Update");
            }
            foreach (var c in coroutines.ToArray())
            {
                WaitForSeconds wait = c.Item2.Current as WaitForSeconds;
                if (wait == null || Time.time >= wait.until)
                {
                    Call(() => { if (!c.Item2.MoveNext()) coroutines.Remove(c); });
                }
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        // Objects whose root was not passed to DontDestroyOnLoad are gone, then the host builds the scene.
        public static void Load(string sceneName)
        {
            objects.RemoveAll(o => !Root(o.transform).gameObject.kept);
            coroutines.RemoveAll(c => !objects.Contains(c.Item1.gameObject));
            scene = sceneName;
            build(sceneName);
        }

        static Transform Root(Transform t)
        {
            return t.parent == null ? t : Root(t.parent);
        }
    }

    public class Object
    {
        public string name;

        public static implicit operator bool(Object o)
        {
            // A destroyed object still converts to true here, since only null is checked; in Unity
            // a destroyed object converts to false.
            return o != null;
        }

        // Copies the whole hierarchy with its components and returns the copy of the original.
        public static T Instantiate<T>(T original) where T : Component
        {
            // The copy keeps the original's name here, where Unity appends (Clone).
            GameObject copy = original.gameObject.Copy(null);
            return (T)copy.components[original.gameObject.components.IndexOf(original)];
        }

        // The object and its children are gone at once; Unity waits for the end of the frame.
        public static void Destroy(Object obj)
        {
            // Only a GameObject may be passed here, and OnDestroy is not sent; Unity also accepts
            // a component, removing just that one, and sends OnDestroy.
            Transform t = ((GameObject)obj).transform;
            foreach (Transform child in t.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            t.parent = null;
            Engine.objects.Remove(t.gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable or OnDisable is sent, and a component added while
            // inactive never gets Awake, where Unity sends it on first activation.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
            {
                Engine.Send(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Finds active objects only.
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1))
            {
                copy.Add(c.Copy());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.coroutines.Add((this, routine));
            }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                // The local position stays as it was, whereas assigning parent in Unity keeps the
                // world position.
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            // Only direct children are searched, by plain name; Unity also accepts a path such as
            // a/b.
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        public void Translate(Vector3 translation)
        {
            // The translation is added to localPosition as given, while Unity by default moves
            // along the object's own rotated axes.
            localPosition = localPosition + translation;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 right = new Vector3(1, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public static class Mathf
    {
        public static float Sign(float f)
        {
            return f >= 0 ? 1 : -1;
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        // Set by the host for each frame.
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }
    }

    public static class Screen
    {
        public static int width;
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> strings = new Dictionary<string, string>();

        public static void SetString(string key, string value)
        {
            strings[key] = value;
        }

        public static string GetString(string key)
        {
            return strings.TryGetValue(key, out string value) ? value : "";
        }

        public static bool HasKey(string key)
        {
            return strings.ContainsKey(key);
        }
    }

    public static class Application
    {
        static string persistentFolder = "persistent";
        public static string dataPath = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);

        // Writable; the host may set it.
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(persistentFolder).FullName; }
            set { persistentFolder = value; }
        }
    }

    // Reads the file behind a file:// address, or file Y inside folder X behind jar:file://X!/Y.
    public class WWW
    {
        public bool isDone = true;
        public byte[] bytes;

        public WWW(string url)
        {
            string[] parts = url.Replace("jar:file://", "").Replace("file://", "").Split("!/");
            string path = Path.Combine(parts);
            bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
        }

        public static string UnEscapeURL(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }
    }

    public class Animation : Component
    {
        /// <summary>
        /// Does nothing here; Unity plays the default clip.
        /// </summary>
        public void Play()
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
        public float characterSize = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // The scene is replaced before the call returns; Unity finishes a LoadScene in the
            // next frame.
            Engine.Load(sceneName);
        }

        public static void LoadSceneAsync(string sceneName)
        {
            // Also immediate, and nothing is returned; Unity loads in the background and returns
            // an AsyncOperation.
            Engine.Load(sceneName);
        }
    }
}
