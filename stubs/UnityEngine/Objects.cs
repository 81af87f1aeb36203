// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game's scripts call, driven by Host's frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active && !destroyed;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) { active = value; }

        public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Awake does not run here when the component is added, unlike Unity, which calls it at
        /// once on an active object; Host's next Frame runs it.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName) => Send(methodName, false, null);

        public void SendMessage(string methodName, object value) => Send(methodName, true, value);

        // As Unity does: every component with a method of that name gets the call, whatever its access;
        // a method without parameters ignores the value, one that needs a value and has none is skipped.
        void Send(string methodName, bool hasValue, object value)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (var component in components.ToArray())
            {
                MethodInfo method = MonoBehaviour.Method(component, methodName);
                if (method == null)
                    continue;
                received = true;
                if (method.GetParameters().Length == 0)
                    method.Invoke(component, null);
                else if (hasValue)
                    method.Invoke(component, new[] { value });
                else
                    Debug.LogError("Failed to call function " + methodName + " of class " + component.GetType().Name + ": it needs a value");
            }
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal static MethodInfo Method(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        internal void Call(string methodName) => Method(this, methodName)?.Invoke(this, null);

        public void Invoke(string methodName, float time) => Host.timers.Add(new Host.Timer(this, methodName, time, 0));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.timers.Add(new Host.Timer(this, methodName, time, repeatRate));

        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == this && t.method == methodName);

        // Runs the coroutine to its first yield at once, as Unity does; Host resumes it later.
        public void StartCoroutine(string methodName) =>
            Host.Resume(new Host.Routine(this, (IEnumerator)Method(this, methodName).Invoke(this, null)));
    }

    public class Transform : Component
    {
        Vector3 angles;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A world position that ignores the parent: moving a parent leaves its children in place
        /// here, unlike Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // Kept in [0, 360) on each axis, as Unity reports them.
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }

        public Vector3 forward
        {
            get
            {
                // Only the y angle counts, so the heading stays flat; Unity also tilts forward by
                // the x and z angles.
                double radians = angles.y * System.Math.PI / 180;
                return new Vector3((float)System.Math.Sin(radians), 0, (float)System.Math.Cos(radians));
            }
        }

        /// <summary>
        /// Adds to the Euler angles; Unity turns in local space, which gives the same only for
        /// turns about y with x and z at zero.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public Transform Find(string name) => children.Find(c => c.name == name);
    }
}
