// A stand-in for the Unity engine: its objects, components, scripts and the frame loop that runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // The engine's truth test: false for null or destroyed objects.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static Object[] FindObjectsOfType(Type type)
        {
            return GameObject.Active().SelectMany(go => go.components.Prepend<Object>(go)).Where(type.IsInstanceOfType).ToArray();
        }

        /// <summary>
        /// The object tests false at once here; Unity only destroys it after the current frame's
        /// updates.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if (go == null) { ((Component)obj).gameObject.components.Remove((Component)obj); return; }
            GameObject.live.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        /// <summary>
        /// Only this flag is checked, so a child of an inactive object still runs and is still
        /// found here, while in Unity deactivating a parent also deactivates its children.
        /// </summary>
        public bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(require.type) == null) AddComponent(require.type);
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public Camera camera => (Camera)GetComponent(typeof(Camera));
        public Light light => (Light)GetComponent(typeof(Light));
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
        public Animation animation => (Animation)GetComponent(typeof(Animation));

        internal static IEnumerable<GameObject> Active() => live.Where(go => go.active).ToArray();

        public static GameObject Find(string name) => Active().FirstOrDefault(go => go.name == name);
        public static GameObject FindWithTag(string tag) => Active().FirstOrDefault(go => go.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(go => go.tag == tag).ToArray();

        // Calls the named method on every script of this object, with the value where it takes one.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script takes is ignored here; Unity's SendMessage by default logs
            // an error when there is no receiver.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                script.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public AudioSource audio => gameObject.audio;
        public Camera camera => gameObject.camera;
        public Light light => gameObject.light;
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Vector3 m_Position;
        Quaternion m_Rotation = new Quaternion(0, 0, 0, 1);
        Transform m_Parent;

        // Children follow the moves of their parent.
        public Vector3 position
        {
            get { return m_Position; }
            set { foreach (Transform child in children) child.position += value - m_Position; m_Position = value; }
        }

        /// <summary>
        /// Turning an object neither turns nor moves its children here, unlike Unity.
        /// </summary>
        public Quaternion rotation { get { return m_Rotation; } set { m_Rotation = value.normalized; } }
        public Vector3 forward => m_Rotation * Vector3.forward;

        // Children keep their own rotation, so local and world angles are the same.
        public Vector3 localEulerAngles => m_Rotation.eulerAngles;

        public Transform parent
        {
            get { return m_Parent; }
            set { if (m_Parent) m_Parent.children.Remove(this); m_Parent = value; if (value) value.children.Add(this); }
        }

        public void Rotate(Vector3 eulerAngles) { rotation = m_Rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - m_Position); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float due; }
        static List<Routine> routines = new List<Routine>();
        bool started;

        public void StartCoroutine(IEnumerator routine) { Resume(new Routine { owner = this, body = routine }); }

        static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext()) return;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.due = Time.time + (wait == null ? 0 : wait.seconds);
            routines.Add(routine);
        }

        public static void print(object message) { Debug.Log(message); }

        // Finds the message by name, as the engine does; an exception is written to the console.
        internal void Send(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return;
            try { method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }

        // One frame of the engine: first Main and Start, then FixedUpdate and Update on the enabled
        // scripts of active, live objects, then the coroutines that are due.
        internal static void RunFrame()
        {
            foreach (GameObject go in GameObject.Active())
                foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!script || !script.enabled || !go.active) continue;
                    // Awake and OnEnable are never sent here; Unity calls Awake as the script is
                    // created.
                    if (!script.started) { script.started = true; script.Send("Main"); script.Send("Start"); }
                    // Called once every frame here; Unity calls FixedUpdate on a fixed timestep,
                    // zero or several times a frame.
                    script.Send("FixedUpdate");
                    script.Send("Update");
                }
            foreach (Routine routine in routines.ToArray())
                if (routine.due <= Time.time && routines.Remove(routine) && routine.owner) Resume(routine);
        }
    }
}
