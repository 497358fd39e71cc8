// Stand-in for the Unity engine: objects, components and the messages that scripts receive.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // As in Unity, a null object tests false.
        public static implicit operator bool(Object obj)
        {
            // Only a null reference tests false in this stub; Unity also makes an object that has
            // been destroyed test false.
            return obj != null;
        }
    }

    public class GameObject : Object
    {
        #region Variables

        public string tag = "Untagged";
        internal readonly int id;
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Passing typeof(RectTransform) makes a UI object; other types are added as components.
        /// </summary>
        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            id = EngineHost.Register(this);
            Transform t = Array.IndexOf(componentTypes, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            transform = t;
            foreach (Type type in componentTypes)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        #endregion Constructors

        #region Properties

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        #endregion Properties

        #region Methods

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was == activeInHierarchy || EngineHost.building)
            {
                return;
            }
            // The object and each descendant that is active itself change state together.
            List<GameObject> subtree = new List<GameObject>();
            Collect(this, subtree);
            subtree.Sort((a, b) => a.id.CompareTo(b.id));
            if (value)
            {
                EngineHost.Awaken(subtree);
            }
            else
            {
                EngineHost.Disable(subtree);
            }
        }

        private static void Collect(GameObject gameObject, List<GameObject> list)
        {
            list.Add(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    Collect(child.gameObject, list);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineHost.behaviours.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in EngineHost.objects)
            {
                // This stub matches the name exactly, so a path such as "Parent/Child" finds
                // nothing here, while Unity's GameObject.Find treats a name containing '/' as a
                // path through the hierarchy.
                if (gameObject.name == name && gameObject.activeInHierarchy)
                {
                    return gameObject;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined just gives an empty array in this stub, whereas Unity
            // throws a UnityException for an undefined tag.
            return EngineHost.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        #endregion Methods
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        #region Variables

        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        // Positions are world positions; a parent's position is not passed on to its children.
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        #endregion Variables

        #region Properties

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 localEulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        #endregion Properties

        #region Methods

        // Throws for an index out of range, as Unity does.
        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Turns the forward axis towards the point, with no roll.
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 0f)
            {
                float pitch = -(float)Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg;
                float yaw = (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg;
                rotation = Quaternion.Euler(pitch, yaw, 0f);
            }
        }

        #endregion Methods
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                (this as MonoBehaviour)?.SyncEnabled();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        #region Variables

        internal bool awoken;
        internal bool started;
        private bool onEnableSent;

        #endregion Variables

        #region Messages

        internal void Send(string message)
        {
            var method = GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                // A Start written as an IEnumerator method is only called here, which creates the
                // iterator but runs none of its body, unlike Unity, which runs such a Start as a
                // coroutine.
                EngineHost.Call(() => method.Invoke(this, null));
            }
        }

        // OnEnable and OnDisable follow enabled and the object's state once Awake has run.
        internal void SyncEnabled()
        {
            bool live = awoken && enabled && gameObject.activeInHierarchy;
            if (live != onEnableSent)
            {
                onEnableSent = live;
                Send(live ? "OnEnable" : "OnDisable");
            }
        }

        internal bool IsLive()
        {
            return enabled && gameObject.activeInHierarchy;
        }

        #endregion Messages

        #region Coroutines And Invokes

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            if (coroutine.Step())
            {
                EngineHost.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Invoke { owner = this, method = methodName, next = EngineHost.now + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        #endregion Coroutines And Invokes
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private double resumeTime;
        private int resumeFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Due
        {
            get { return EngineHost.frameCount >= resumeFrame && EngineHost.now >= resumeTime - EngineHost.Epsilon; }
        }

        // Runs to the next yield; false once the routine has ended or thrown.
        internal bool Step()
        {
            bool running = false;
            EngineHost.Call(() => running = routine.MoveNext());
            if (!running)
            {
                return false;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeFrame = EngineHost.frameCount + 1;
            resumeTime = wait != null ? EngineHost.now + wait.seconds : 0;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
