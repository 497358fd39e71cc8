// Stand-in for the Unity engine: the player loop, scene loading and time, with the hooks that the
// start and the tests use to play the engine's part.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        #region Variables

        public const float FrameLength = 0.02f;
        internal const double Epsilon = 1e-4;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly HashSet<string> keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static bool building;
        internal static int frameCount;
        internal static double now;
        internal static int loadedScene = -1;
        internal static int pendingScene = -1;
        private static int nextId;

        internal class Invoke
        {
            public MonoBehaviour owner;
            public string method;
            public double next;
            public float rate;
        }

        #endregion Variables

        #region Hooks For The Start And Tests

        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        public static IReadOnlyDictionary<string, int> Prefs
        {
            get { return PlayerPrefs.values; }
        }

        public static void RegisterScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        // Runs frames of FrameLength for that many seconds.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--)
            {
                Frame();
            }
        }

        // The key counts as pressed during the next frame only.
        public static void PressKey(string key)
        {
            keys.Add(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void Reset()
        {
            DestroyScene();
            keys.Clear();
            axes.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
            now = 0;
            loadedScene = -1;
            pendingScene = -1;
        }

        #endregion Hooks For The Start And Tests

        #region Player Loop

        private static void Frame()
        {
            frameCount++;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.awoken && !behaviour.started && behaviour.IsLive())
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            Send("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine) && coroutine.Due && !coroutine.Step())
                {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (Invoke invoke in invokes.ToArray())
            {
                if (invokes.Contains(invoke) && now >= invoke.next - Epsilon)
                {
                    invoke.next += invoke.rate;
                    invoke.owner.Send(invoke.method);
                }
            }
            Send("LateUpdate");
            keys.Clear();
            if (pendingScene >= 0)
            {
                Load(pendingScene);
            }
            // The next frame's time, so that what runs between frames sees this frame's time.
            now += FrameLength * Time.timeScale;
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && behaviour.IsLive())
                {
                    behaviour.Send(message);
                }
            }
        }

        private static void Load(int buildIndex)
        {
            pendingScene = -1;
            DestroyScene();
            loadedScene = buildIndex;
            building = true;
            scenes[buildIndex]();
            building = false;
            Awaken(objects.FindAll(o => o.activeInHierarchy));
        }

        // The loaded scene's objects go, with their behaviours, coroutines and invokes.
        private static void DestroyScene()
        {
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
        }

        internal static bool HasScene(int buildIndex)
        {
            return scenes.ContainsKey(buildIndex);
        }

        internal static int Register(GameObject gameObject)
        {
            objects.Add(gameObject);
            return nextId++;
        }

        // Awake once in a behaviour's life, then OnEnable, for each object that is active now.
        internal static void Awaken(List<GameObject> list)
        {
            foreach (GameObject gameObject in list)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && gameObject.activeInHierarchy)
                    {
                        if (!behaviour.awoken)
                        {
                            behaviour.awoken = true;
                            behaviour.Send("Awake");
                        }
                        behaviour.SyncEnabled();
                    }
                }
            }
        }

        // OnDisable on each enabled behaviour, and the objects' coroutines stop.
        internal static void Disable(List<GameObject> list)
        {
            foreach (GameObject gameObject in list)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviour.SyncEnabled();
                    }
                }
                coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
            }
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        internal static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        #endregion Player Loop
    }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            // Every frame has the same length in this stub, so deltaTime is always 0.02 times
            // timeScale, while in Unity it is the measured, varying time of the last frame.
            get { return EngineHost.FrameLength * timeScale; }
        }

        public static float time
        {
            get { return (float)EngineHost.now; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads at the end of the frame; an index with no scene loads nothing.
        public static void LoadScene(int sceneBuildIndex)
        {
            if (!EngineHost.HasScene(sceneBuildIndex))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Debug.Log("load scene " + sceneBuildIndex);
            EngineHost.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            // Before any scene has loaded, this gives build index -1, whereas in Unity a running
            // game always has an active scene.
            return new Scene { buildIndex = EngineHost.loadedScene };
        }
    }
}
