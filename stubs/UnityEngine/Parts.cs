// Stand-in for the Unity engine (not Unity itself): colliders, bodies, renderers, audio, UI, scenes
// and PlayerPrefs. They only hold the values the scripts set; nothing is simulated or drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class MeshCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; private set; }

        // host: what a collision with the given object delivers.
        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezePosition = 14,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1f;
        public Vector3 velocity;

        // A force over one fixed step of 0.02 s changes the velocity by force / mass * 0.02.
        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * (EngineHost.frame / mass);
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Color color = new Color(1, 1, 1, 1);
        public Vector2 mainTextureScale = new Vector2(1, 1);

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }

        public Vector2 GetTextureOffset(string name) { return offsets[name]; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) { return ints.ContainsKey(key) ? ints[key] : defaultValue; }

        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Application
    {
        // host: the last address OpenURL was given.
        public static string openedURL { get; private set; }

        [System.Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }

        // Opens nothing here: logs the address and keeps it.
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            openedURL = url;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // Scenes have no content here: a load destroys every object not kept by DontDestroyOnLoad.
    public static class SceneManager
    {
        static string active;

        public static void LoadScene(string sceneName)
        {
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.keep).ToArray())
            {
                g.Remove();
            }
            active = sceneName;
        }

        public static Scene GetActiveScene() { return new Scene { name = active }; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1f;

        // Held within 0..1, as Unity does.
        public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }

        public Color color = new Color(1, 1, 1, 1);

        // Keeps the target alpha; nothing is drawn to fade.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}
