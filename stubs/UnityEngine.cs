// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only
// what the kit calls, plus Engine, the host's side, which runs the frames. What would show on a
// phone's screen is printed, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: game time, frames, Invoke and coroutines.</summary>
    public static class Engine
    {
        public static float FrameTime = 0.05f;
        internal static float time;
        internal static bool loading;
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Scheduled> scheduled = new List<Scheduled>();

        class Scheduled
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due;
        }

        public static void Show(string line)
        {
            Console.WriteLine(line);
        }

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            // Game time moves only here, by FrameTime per frame, not with the clock as in Unity;
            // the count is rounded, so with 0.05 Run(0.1) gives 2 frames and Run(0.02) none.
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                // Unlike Unity's frame loop, no Update, LateUpdate or FixedUpdate is ever called;
                // a frame only starts awoken behaviours and runs due Invoke and coroutine steps.
                foreach (MonoBehaviour b in ActiveComponents(objects).OfType<MonoBehaviour>().Where(b => b.awoken && !b.started).ToList())
                {
                    b.started = true;
                    Call(b, "Start");
                }
                foreach (Scheduled s in scheduled.Where(s => s.due <= time).ToList())
                {
                    // Skipped when cancelled by an earlier callback of this frame, or its object destroyed.
                    if (!scheduled.Remove(s) || s.owner.gameObject.destroyed)
                    {
                        continue;
                    }
                    if (s.routine != null)
                    {
                        Step(s.owner, s.routine);
                    }
                    else if (!Call(s.owner, s.method))
                    {
                        Show("Trying to Invoke method: " + s.owner.GetType().Name + "." + s.method + " couldn't be called.");
                    }
                }
                time += FrameTime;
            }
        }

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The components of those objects that are active in the scene.</summary>
        internal static IEnumerable<Component> ActiveComponents(IEnumerable<GameObject> among)
        {
            return among.Where(o => o.activeInHierarchy).SelectMany(o => o.components);
        }

        /// <summary>Wakes each behaviour of those objects that is active in the scene.</summary>
        internal static void WakeActive(IEnumerable<GameObject> among)
        {
            foreach (MonoBehaviour b in ActiveComponents(among).OfType<MonoBehaviour>().ToList())
            {
                Wake(b);
            }
        }

        /// <summary>Calls a method by name, private too; false when there is none.</summary>
        static bool Call(MonoBehaviour b, string method)
        {
            MethodInfo found = b.GetType().GetMethod(method, Flags, null, Type.EmptyTypes, null);
            try
            {
                found?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Show("[exception] " + e.InnerException);
            }
            return found != null;
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            Call(b, "OnEnable");
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            scheduled.Add(new Scheduled { owner = owner, method = method, due = time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            scheduled.RemoveAll(s => s.owner == owner && s.method == method);
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Show("[exception] " + e);
                return;
            }
            // Any yield but WaitForSeconds resumes next frame, so yielding a Coroutine does not
            // wait for it to finish, unlike Unity.
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            scheduled.Add(new Scheduled { owner = owner, routine = routine, due = time + wait });
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public override bool Equals(object o)
        {
            return o is Object other && this == other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.ActiveComponents(Engine.objects).FirstOrDefault(type.IsInstanceOfType);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        List<Transform> children = new List<Transform>();

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            // Unlike Unity, the old parent keeps this child in its list, and a null parent throws
            // here where Unity accepts it to detach.
            newParent.children.Add(this);
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { gameObject }.Concat(children.SelectMany(c => c.Tree()));
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
            return new Coroutine();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { owner = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { owner = this };
            components.Add(component);
            // During a scene build the behaviour is woken only by LoadScene afterwards, whereas
            // Unity runs Awake inside AddComponent.
            if (component is MonoBehaviour b && !Engine.loading && activeInHierarchy)
            {
                Engine.Wake(b);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Printed when it changes; activating wakes the behaviours that it brings to life.</summary>
        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            // Unlike Unity, deactivating calls no OnDisable on the behaviours.
            active = value;
            if (Engine.loading)
            {
                return;
            }
            Engine.Show((value ? "[shown] " : "[hidden] ") + name);
            if (value)
            {
                Engine.WakeActive(transform.Tree());
            }
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor, OSXPlayer, IPhonePlayer, Android
    }

    public enum NetworkReachability
    {
        NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork
    }

    /// <summary>The phone: the host sets each value.</summary>
    public static class Application
    {
        public static RuntimePlatform platform;
        public static NetworkReachability internetReachability;
        public static string identifier, productName, version;
        static string dataPath;

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        public static void OpenURL(string url)
        {
            Engine.Show("[open url] " + url);
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Time
    {
        public static float time => Engine.time;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    /// <summary>Kept in one file under persistentDataPath, so they last between runs.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
        }
        static Store store;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Store Prefs => store ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();

        static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
        }

        public static bool HasKey(string key)
        {
            return Prefs.Strings.ContainsKey(key) || Prefs.Ints.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return Prefs.Strings.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Prefs.Strings[key] = value;
            // Each set writes the file at once, where Unity's PlayerPrefs reach disk on Save or on
            // quit.
            Save();
        }

        public static int GetInt(string key)
        {
            return Prefs.Ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Prefs.Ints[key] = value;
            Save();
        }
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 zero => new Vector2();

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Rect
    {
        /// <summary>
        /// All four arguments are dropped; Unity's Rect keeps them.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public enum TextureFormat
    {
        RGB24
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Takes the size from a PNG's header; no pixels are read.</summary>
        public bool LoadImage(byte[] data)
        {
            // JPEG data returns false here, though Unity's LoadImage reads JPEG as well as PNG.
            if (data.Length < 24 || Encoding.ASCII.GetString(data, 12, 4) != "IHDR")
            {
                return false;
            }
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // Rect and pivot are ignored; only the texture is kept, for its size when printed.
            return new Sprite { texture = texture };
        }

        public override string ToString()
        {
            return "sprite " + texture.width + "x" + texture.height;
        }
    }

    /// <summary>Reads http(s) with HttpClient and file:// from disk.</summary>
    public class WWW
    {
        static HttpClient http = new HttpClient();
        public byte[] bytes = new byte[0];
        public string error;
        public string text => Encoding.UTF8.GetString(bytes);

        public WWW(string url)
        {
            try
            {
                // The download blocks inside the constructor, so bytes or error are set at once;
                // Unity's WWW loads in the background until isDone.
                bytes = url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath) : http.GetByteArrayAsync(url).Result;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }
    }

    /// <summary>Stand-in for the device's Java side: each call is printed; an object result is a new stand-in.</summary>
    public class AndroidJavaObject
    {
        protected string label;

        protected AndroidJavaObject()
        {
        }

        public AndroidJavaObject(string className, params object[] args)
        {
            label = className;
            Java("new " + className, args);
        }

        public void Call(string methodName, params object[] args)
        {
            Java(label + "." + methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Result<T>(label + "." + methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Result<T>(label + "." + methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Result<T>(label + "." + fieldName, null);
        }

        static T Result<T>(string call, object[] args)
        {
            Java(call, args);
            // Any other result type comes back as its default, such as null for string or 0 for
            // int, not a value from Java.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject { label = call } : default;
        }

        static void Java(string call, object[] args)
        {
            Engine.Show("[java] " + call + (args == null ? "" : "(" + string.Join(", ", args) + ")"));
        }

        public override string ToString()
        {
            return label;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            label = className;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value;

        public string text
        {
            get { return value; }
            set { this.value = value; Engine.Show("[text] " + gameObject.name + ": " + value); }
        }
    }

    public class Image : Component
    {
        Sprite picture;
        public bool preserveAspect;

        public Sprite sprite
        {
            get { return picture; }
            set { picture = value; Engine.Show("[image] " + gameObject.name + ": " + value); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host's builder for each scene name.</summary>
        public static Dictionary<string, Action> Loaders = new Dictionary<string, Action>();

        /// <summary>Destroys what DontDestroyOnLoad did not keep, builds the scene, then wakes it.</summary>
        public static void LoadScene(string sceneName)
        {
            // An unknown name prints a line and changes nothing, where Unity logs an error.
            if (!Loaders.TryGetValue(sceneName ?? "", out Action build))
            {
                Engine.Show("Scene '" + sceneName + "' couldn't be loaded");
                return;
            }
            foreach (GameObject o in Engine.objects.Where(o => !Root(o).kept).ToList())
            {
                // Destroyed objects get no OnDisable or OnDestroy call here, unlike Unity.
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                Engine.objects.Remove(o);
            }
            int first = Engine.objects.Count;
            Engine.loading = true;
            // The scene is built inside this call; Unity finishes LoadScene in the next frame.
            build();
            Engine.loading = false;
            Engine.Show("[scene] " + sceneName + " loaded; kept: " + string.Join(", ", Engine.objects.Take(first).Select(o => o.name)));
            Engine.WakeActive(Engine.objects.Skip(first));
        }

        static GameObject Root(GameObject o)
        {
            return o.transform.parent == null ? o : Root(o.transform.parent.gameObject);
        }
    }
}
