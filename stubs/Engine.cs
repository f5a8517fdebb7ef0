// Stand-in for the Unity engine's player loop, scene loading, time, input, preferences and IMGUI,
// with the host's side of it (the Engine class): the build list, frame steps, key presses, reset.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

namespace UnityEngine
{
    /// <summary>
    /// What the host does in place of Unity: registers the build list, runs frames and presses keys.
    /// </summary>
    public static class Engine
    {
        internal const int DontDestroy = -2;
        static readonly List<KeyValuePair<string, Action>> buildList = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame, building = -1, activeScene = -1;
        internal static double time, realtime;
        static int pending = -1;
        static AsyncOperation pendingOperation;
        static KeyCode? pressed;
        internal static KeyCode? down;

        /// <summary>Rect and text of each GUI button drawn in the last GUI pass.</summary>
        public static readonly List<KeyValuePair<Rect, string>> guiButtons = new List<KeyValuePair<Rect, string>>();

        /// <summary>True once Application.Quit has run.</summary>
        public static bool quit { get; internal set; }

        public static void AddScene(string name, Action build)
        {
            buildList.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static GameObject[] Roots()
        {
            return roots.ToArray();
        }

        /// <summary>The behaviours on active objects, in hierarchy order.</summary>
        public static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in roots.ToArray())
            {
                if (go.activeSelf)
                {
                    found.AddRange(go.transform.GetComponentsInChildren<MonoBehaviour>());
                }
            }
            return found;
        }

        /// <summary>Makes GetKeyDown true for the key during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        /// <summary>Runs one frame of the given length in unscaled seconds.</summary>
        public static void Frame(float length)
        {
            frame++;
            if (pending >= 0)
            {
                Load();
            }
            down = pressed;
            pressed = null;
            Time.deltaTime = length * Time.timeScale;
            time += Time.deltaTime;
            realtime += length;
            List<MonoBehaviour> active = Behaviours();
            foreach (MonoBehaviour b in active)
            {
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            foreach (MonoBehaviour b in active)
            {
                if (b.started && b.gameObject.activeInHierarchy)
                {
                    b.Send("Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && c.Due)
                {
                    c.Step();
                }
            }
            guiButtons.Clear();
            foreach (MonoBehaviour b in Behaviours())
            {
                b.Send("OnGUI");
            }
            down = null;
        }

        /// <summary>Destroys every object and puts time, input, preferences and services back as at launch.</summary>
        public static void Reset()
        {
            for (int i = roots.Count - 1; i >= 0; i--)
            {
                Object.Destroy(roots[i]);
            }
            coroutines.Clear();
            guiButtons.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            time = 0;
            activeScene = pending = -1;
            pressed = down = null;
            quit = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            AudioListener.pause = false;
            Advertisement.initialized = false;
            BillingStore.paid = false;
        }

        /// <summary>Runs script code as Unity does: an exception is logged and the caller goes on.</summary>
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException)
                {
                    e = e.InnerException;
                }
                Debug.LogError(e.GetType().Name + ": " + e.Message);
            }
        }

        internal static string SceneName(int index)
        {
            return index < 0 ? "" : buildList[index].Key;
        }

        internal static int IndexOf(string name)
        {
            return buildList.FindIndex(s => s.Key == name);
        }

        /// <summary>Queues a load for the start of the next frame.</summary>
        internal static AsyncOperation Request(int index)
        {
            if (index < 0 || index >= buildList.Count)
            {
                Debug.LogError("Scene " + index + " is not in the build list");
                return null;
            }
            pending = index;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        static void Load()
        {
            int index = pending;
            pending = -1;
            Console.WriteLine("Loading scene " + index + ": " + SceneName(index));
            for (int i = roots.Count - 1; i >= 0; i--)
            {
                if (roots[i].scene != DontDestroy)
                {
                    Object.Destroy(roots[i]);
                }
            }
            activeScene = building = index;
            buildList[index].Value();
            building = -1;
            foreach (GameObject go in roots.ToArray())
            {
                if (go.scene == index && go.activeSelf)
                {
                    Changed(go, true);
                }
            }
            pendingOperation.progress = 1;
            pendingOperation.isDone = true;
        }

        /// <summary>Sends Awake / OnEnable or OnDisable down an object whose active state in the hierarchy changed.</summary>
        internal static void Changed(GameObject go, bool on)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null)
                {
                    continue;
                }
                if (on)
                {
                    if (go.activeInHierarchy)
                    {
                        b.Enable();
                    }
                }
                else
                {
                    b.Send("OnDisable");
                    coroutines.RemoveAll(r => r.owner == b);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Changed(child.gameObject, on);
                }
            }
        }

        internal static void Destroyed(GameObject go)
        {
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    b.Send("OnDestroy");
                }
                c.destroyed = true;
            }
            go.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray())
            {
                Destroyed(child.gameObject);
            }
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;

        public static float deltaTime { get; internal set; }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>Set by the host to stand for the device's network.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int loadedLevel
        {
            get { return Engine.activeScene; }
        }

        public static void LoadLevel(string name)
        {
            Engine.Request(Engine.IndexOf(name));
        }

        public static void LoadLevel(int index)
        {
            Engine.Request(index);
        }

        /// <summary>
        /// This stub only prints the URL; Unity opens it on the device.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application quit");
            foreach (MonoBehaviour b in Engine.Behaviours())
            {
                b.Send("OnApplicationQuit");
            }
            Engine.quit = true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>0.9 while the scene waits for activation at the next frame, then 1.</summary>
        public float progress { get; internal set; } = 0.9f;

        public bool isDone { get; internal set; }
    }

    /// <summary>
    /// Only Escape is defined in this stub, unlike Unity's KeyCode, which lists every key.
    /// </summary>
    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.down == key;
        }
    }

    /// <summary>Preferences kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Save does nothing in this stub, as values live only in memory for the run; Unity writes
        /// them to persistent storage.
        /// </summary>
        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Prints plain numbers, unlike Unity's Rect, which labels each one as in (x:0.00, y:0.00,
        /// width:0.00, height:0.00).
        /// </summary>
        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + width + ", " + height + ")";
        }
    }

    public static class GUI
    {
        /// <summary>Records the button for the host; nothing clicks it, so it returns false.</summary>
        public static bool Button(Rect position, string text)
        {
            Engine.guiButtons.Add(new KeyValuePair<Rect, string>(position, text));
            return false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// name is a field in this stub; in Unity it is a read-only property.
        /// </summary>
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Request(Engine.IndexOf(sceneName));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Engine.Request(Engine.IndexOf(sceneName));
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.SceneName(Engine.activeScene) };
        }
    }
}
