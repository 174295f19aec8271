// Stand-in for the Unity engine (not Unity itself): objects, components, the scripts' messages,
// frames, coroutines and invokes, as the game's scripts rely on them. Nothing is rendered and no
// physics is simulated; members marked "host" play Unity's part for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool Alive { get { return !destroyed; } }

        // False when null or destroyed, as in Unity.
        public static implicit operator bool(Object o)
        {
            // Only this conversion treats a destroyed object as gone. Its == stays C#'s reference
            // test, so a destroyed object is still != null, unlike Unity, whose == reports it
            // equal to null.
            return o != null && o.Alive;
        }

        // Clones the object with its children and components; the clones get Awake and Start.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            GameObject clone = original.Copy(parent);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.activeInHierarchy)
            {
                clone.Wake();
            }
            return clone;
        }

        // Destroyed at the end of the frame, or once t seconds of scaled time have passed.
        public static void Destroy(GameObject obj, float t = 0f)
        {
            // Only a GameObject can be destroyed here, and no OnDisable or OnDestroy is sent.
            // Unity's Destroy takes any Object, components too, and sends those messages to the
            // scripts.
            EngineHost.destroys.Add(new KeyValuePair<GameObject, double>(obj, EngineHost.now + t));
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in GameObject.all)
            {
                T c = g.activeInHierarchy ? g.GetComponent<T>() : null;
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            all.Add(this);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        // Awake for every script not yet woken, here and in active children.
        internal void Wake()
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
            {
                if (!m.awoken)
                {
                    m.awoken = true;
                    m.Call("Awake");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Wake();
                }
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject c = new GameObject(name) { tag = tag, active = active };
            c.transform.parent = parent;
            c.transform.localPosition = transform.localPosition;
            c.transform.localEulerAngles = transform.localEulerAngles;
            c.transform.localScale = transform.localScale;
            foreach (Component comp in components.Skip(1))
            {
                c.Attach(comp.Copy());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(c.transform);
            }
            return c;
        }

        internal void Remove()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Remove();
            }
            if (transform.parent != null)
            {
                transform.parent.children.Remove(transform);
            }
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent here, unlike Unity, which sends them as the object
            // becomes active or inactive.
            active = value;
            if (activeInHierarchy)
            {
                Wake();
            }
        }

        public bool CompareTag(string t)
        {
            return tag == t;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInParent<T>()
        {
            T c = GetComponent<T>();
            return c != null || transform.parent == null ? c : transform.parent.gameObject.GetComponentInParent<T>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (activeInHierarchy)
            {
                Wake();
            }
            return c;
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        // host: calls the method on every script of this object, as Unity delivers triggers and
        // collisions.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
            {
                // A script without the method is skipped silently, even when no script has it.
                // Unity's SendMessage logs an error by default when nothing receives the message.
                m.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal override bool Alive { get { return gameObject.Alive; } }

        internal virtual Component Copy()
        {
            // This is a shallow copy, so fields pointing at objects in the cloned hierarchy still
            // point at the originals. Unity's Instantiate redirects such references to the clones.
            return (Component)MemberwiseClone();
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        public bool CompareTag(string t)
        {
            return gameObject.CompareTag(t);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal bool Running
        {
            get { return Alive && enabled && gameObject.activeInHierarchy; }
        }

        internal override Component Copy()
        {
            MonoBehaviour m = (MonoBehaviour)base.Copy();
            m.awoken = m.started = false;
            return m;
        }

        // Calls a method found by name, private ones included, as Unity sends messages.
        internal void Call(string methodName, object arg = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.Routine r = new EngineHost.Routine { owner = this, body = routine };
            EngineHost.routines.Add(r);
            r.Advance();
        }

        public void StopAllCoroutines()
        {
            EngineHost.routines.RemoveAll(r => r.owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, at = EngineHost.now + time, rate = repeatRate });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 euler;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Only the world position is kept. Unity's parent setter also keeps the world
                // rotation and scale.
                Vector3 p = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = p;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }

        // World position through every parent's local position, rotation and scale, as Unity places
        // a child; setting it is the inverse.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.Point(localPosition); }
            set { localPosition = parent == null ? value : parent.LocalPoint(value); }
        }

        // A point of this transform's space in world space, and back.
        Vector3 Point(Vector3 p)
        {
            Vector3 q = localPosition + Turned(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), euler);
            return parent == null ? q : parent.Point(q);
        }

        Vector3 LocalPoint(Vector3 w)
        {
            Vector3 q = Turned((parent == null ? w : parent.LocalPoint(w)) - localPosition, euler, true);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }

        // Read back in 0..360, as Unity does.
        public Vector3 localEulerAngles
        {
            get { return Wrap(euler); }
            set { euler = value; }
        }

        static Vector3 Wrap(Vector3 e)
        {
            return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        }

        static float Wrap(float a)
        {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }

        // World rotation as the sum of the Euler angles up the hierarchy.
        public Quaternion rotation
        {
            get
            {
                // Adding angles matches Unity's quaternion product only for turns about one shared
                // axis. For other nestings the world rotations differ.
                Vector3 e = parent == null ? euler : parent.rotation.eulerAngles + euler;
                return new Quaternion(Wrap(e));
            }
            set { euler = parent == null ? value.eulerAngles : value.eulerAngles - parent.rotation.eulerAngles; }
        }

        public Vector3 up { get { return Turned(Vector3.up, rotation.eulerAngles); } }

        // Moves along the object's own axes, as Unity's Translate does.
        public void Translate(Vector3 translation)
        {
            localPosition = localPosition + Turned(translation, localEulerAngles);
        }

        // v turned by Euler angles in degrees, in Unity's order: z, then x, then y; back undoes it.
        static Vector3 Turned(Vector3 v, Vector3 euler, bool back = false)
        {
            Vector3 e = euler * (float)(Math.PI / 180);
            float sx = (float)Math.Sin(e.x), cx = (float)Math.Cos(e.x);
            float sy = (float)Math.Sin(e.y), cy = (float)Math.Cos(e.y);
            float sz = (float)Math.Sin(e.z), cz = (float)Math.Cos(e.z);
            if (back)
            {
                float bx = v.x * cy - v.z * sy, bz = v.x * sy + v.z * cy;
                float by = v.y * cx + bz * sx, bz2 = bz * cx - v.y * sx;
                return new Vector3(bx * cz + by * sz, by * cz - bx * sz, bz2);
            }
            float x = v.x * cz - v.y * sz, y = v.x * sz + v.y * cz;
            float y2 = y * cx - v.z * sx, z = y * sx + v.z * cx;
            return new Vector3(x * cy + z * sy, y2, z * cy - x * sy);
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

    // host: plays Unity's frames. Each frame runs due Starts, FixedUpdate, Update, due Invokes,
    // coroutines, then due Destroys.
    public static class EngineHost
    {
        public const float frame = 0.02f;
        const double eps = 1e-5;
        internal static double now;
        static int frameCount;
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            int frameSet;
            double wake;

            public bool Due { get { return frameCount > frameSet && wake <= now + eps; } }

            // Runs to the next yield: null or 0 waits a frame, WaitForSeconds waits scaled time.
            public void Advance()
            {
                if (!body.MoveNext())
                {
                    routines.Remove(this);
                    return;
                }
                // A yielded WaitForEndOfFrame or IEnumerator waits just one frame here. Unity
                // waits for the end of the frame or for the nested routine to finish.
                WaitForSeconds w = body.Current as WaitForSeconds;
                frameSet = frameCount;
                wake = now + (w == null ? 0 : w.seconds);
            }
        }

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
            public float rate;
        }

        // host: advances time by the given seconds in frames of 0.02 s.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frame); i > 0; i--)
            {
                Step();
            }
        }

        static MonoBehaviour[] Scripts()
        {
            return GameObject.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour m in Scripts())
            {
                if (m.started && m.Running)
                {
                    m.Call(message);
                }
            }
        }

        static void Step()
        {
            frameCount++;
            Time.deltaTime = frame * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            foreach (MonoBehaviour m in Scripts())
            {
                if (!m.started && m.Running)
                {
                    m.started = true;
                    m.Call("Start");
                }
            }
            if (Time.timeScale > 0)
            {
                // Runs once per frame here, whereas Unity runs FixedUpdate once for each whole
                // fixed step that has passed, which can be zero times or several.
                Each("FixedUpdate");
            }
            // No LateUpdate is sent, unlike Unity, which calls it after the frame's Updates.
            Each("Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (!i.owner.Alive)
                {
                    invokes.Remove(i);
                }
                else if (i.at <= now + eps)
                {
                    if (i.rate > 0)
                    {
                        i.at += i.rate;
                    }
                    else
                    {
                        invokes.Remove(i);
                    }
                    i.owner.Call(i.method);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner.Alive)
                {
                    routines.Remove(r);
                }
                else if (routines.Contains(r) && r.owner.gameObject.activeInHierarchy && r.Due)
                {
                    r.Advance();
                }
            }
            foreach (KeyValuePair<GameObject, double> d in destroys.ToArray())
            {
                if (d.Value <= now + eps)
                {
                    destroys.Remove(d);
                    d.Key.Remove();
                }
            }
        }
    }
}
