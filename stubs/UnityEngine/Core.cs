// Stand-in for the Unity engine: maths, input, settings, assets and the plain components that the
// scripts name. There is no renderer, physics, sound or art.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    #region Maths

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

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

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        // Degrees about Z, then X, then Y, as Unity applies them.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);
        }

        private static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            float half = degrees * Mathf.Deg2Rad / 2f;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        // Angles in 0 to 360, read back from where the rotation sends the axes.
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * new Vector3(0f, 0f, 1f);
                Vector3 r = this * new Vector3(1f, 0f, 0f);
                Vector3 u = this * new Vector3(0f, 1f, 0f);
                return new Vector3(Wrap(Math.Asin(Mathf.Clamp(-f.y, -1f, 1f))), Wrap(Math.Atan2(f.x, f.z)), Wrap(Math.Atan2(r.y, u.y)));
            }
        }

        private static float Wrap(double radians)
        {
            float degrees = (float)(radians * Mathf.Rad2Deg);
            return degrees < 0f ? degrees + 360f : degrees;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(q x v) + 2q x (q x v)
            Vector3 t = Cross(q, v) * 2f;
            return v + t * q.w + Cross(q, t);
        }

        private static Vector3 Cross(Quaternion q, Vector3 v)
        {
            return new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);
        public const float Rad2Deg = (float)(180.0 / Math.PI);

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // max is excluded.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    #endregion Maths

    #region Settings And Input

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    // Held in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public int fingerId;
    }

    // Keys and axes are set by the host; there is no touch screen.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString());
        }

        public static bool GetKeyDown(string name)
        {
            return EngineHost.keys.Contains(name);
        }

        public static float GetAxis(string axisName)
        {
            return EngineHost.axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static Touch[] touches
        {
            get { return new Touch[0]; }
        }

        public static int touchCount
        {
            get { return 0; }
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        // Set by the host, as a build's player settings would.
        public static string identifier { get; set; }
        public static string companyName { get; set; }

        public static event Action quitting;

        /// <summary>
        /// Fixed at LinuxPlayer in this stub, unlike Unity, which reports the platform the player
        /// runs on, so code that checks for Android or IPhonePlayer never takes those branches
        /// here.
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>
        /// This stub only logs and raises quitting, and the process keeps running, unlike a Unity
        /// player, which shuts down.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("quit");
            quitting?.Invoke();
        }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }

        /// <summary>
        /// Only logs the URL here, unlike Unity, which hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }
    }

    #endregion Settings And Input

    #region Assets And Components

    public static class Resources
    {
        // There is no art: a blank asset named after the path's last part.
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public class GUITexture : Behaviour
    {
        public Color color;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return parameters.TryGetValue(name, out object value) && value is float f ? f : 0f;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true here until Pause is called and no sound plays, unlike Unity, where
        /// it turns false when the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        /// <summary>
        /// Empty here, unlike Unity, which plays the clip once on this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    #endregion Assets And Components
}
