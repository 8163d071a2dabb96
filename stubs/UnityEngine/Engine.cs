// Stand-in for the Unity engine: the frame loop that the host drives, time, input, cursor,
// application and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's handle on the engine: it starts it with a scene loader, then runs frames.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static int frame;

        public static void Start(Action<int> sceneLoader)
        {
            SceneManager.loader = sceneLoader;
            Time.now = 0;
            Time.timeScale = 1;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Input.SetHeld(new string[0], new Dictionary<string, float>());
            Input.Roll();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Application.quitCalled = false;
            SceneManager.LoadScene(0);
            Frame();
        }

        // Every scene object, active or not.
        public static IEnumerable<GameObject> Objects => objects;

        internal static IEnumerable<T> Live<T>(bool enabledOnly)
        {
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
            {
                foreach (T c in o.components.OfType<T>().ToList())
                {
                    if (!enabledOnly || !(c is Behaviour b) || b.enabled)
                    {
                        yield return c;
                    }
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>(true).Where(s => s.started && s.gameObject.activeInHierarchy))
            {
                script.Call(message);
            }
        }

        internal static void Send(GameObject target, string message, object value)
        {
            if (target.activeInHierarchy && !target.destroyed)
            {
                target.SendMessage(message, value);
            }
        }

        public static void Frame()
        {
            frame++;
            Time.now += Time.deltaTime;
            if (SceneManager.pending >= 0)
            {
                SceneManager.Load();
            }
            foreach (MonoBehaviour script in Live<MonoBehaviour>(false).Where(s => !s.awoken))
            {
                script.awoken = true;
                script.Call("Awake");
            }
            foreach (MonoBehaviour script in Live<MonoBehaviour>(true).Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            // In this stub, FixedUpdate and Physics.Step run exactly once per frame whenever time
            // runs. Unity runs FixedUpdate zero or more times a frame on its own fixed step.
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                Physics.Step();
            }
            Broadcast("Update");
            foreach (GameObject o in objects.ToList())
            {
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
                {
                    if (!o.activeInHierarchy)
                    {
                        script.coroutines.Clear();
                    }
                    foreach (Coroutine coroutine in script.coroutines.Where(c => c.Due).ToList())
                    {
                        if (script.coroutines.Contains(coroutine))
                        {
                            coroutine.Step(script);
                        }
                    }
                }
            }
            foreach (ParticleSystem particles in Live<ParticleSystem>(false))
            {
                particles.Emit();
            }
            foreach (Object o in toDestroy.ToList())
            {
                // Only GameObjects are removed, and no OnDestroy or OnDisable is sent. Unity's
                // Destroy also removes a single component and sends OnDestroy.
                DestroyNow(o as GameObject);
            }
            toDestroy.Clear();
            Input.Roll();
        }

        internal static void DestroyNow(GameObject o)
        {
            if (o == null)
            {
                return;
            }
            o.destroyed = true;
            objects.Remove(o);
            o.transform.parent?.children.Remove(o.transform);
            foreach (Transform child in o.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
        }
    }

    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;

        /// <summary>
        /// A fixed 0.02 per frame scaled by timeScale, unlike Unity, where deltaTime is the
        /// measured length of the frame.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;

        public static float time => (float)now;
    }

    public enum KeyCode
    {
        Space,
        W,
        LeftShift,
        R
    }

    // Keys and buttons held this frame and the frame before, by name; axes as the host gives them.
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static HashSet<string> before = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static IDictionary<string, float> axes;

        public static void SetHeld(IEnumerable<string> names, IDictionary<string, float> axisValues)
        {
            held = new HashSet<string>(names, StringComparer.OrdinalIgnoreCase);
            axes = axisValues;
        }

        internal static void Roll()
        {
            before = new HashSet<string>(held, StringComparer.OrdinalIgnoreCase);
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(key.ToString());
        public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key.ToString()) && before.Contains(key.ToString());
        public static bool GetButtonDown(string name) => GetKeyDown(name);

        public static float GetAxisRaw(string name)
        {
            if (axes.TryGetValue(name, out float value))
            {
                return value;
            }
            if (name == "Vertical")
            {
                return (GetKey("W") ? 1 : 0) - (GetKey("S") ? 1 : 0);
            }
            return name == "Horizontal" ? (GetKey("D") ? 1 : 0) - (GetKey("A") ? 1 : 0) : 0;
        }

        /// <summary>
        /// Returns the raw value, whereas Unity's GetAxis smooths keyboard axes toward their target
        /// over several frames.
        /// </summary>
        public static float GetAxis(string name) => GetAxisRaw(name);
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Application
    {
        public static bool quitCalled;

        /// <summary>
        /// Only sets the flag that the host loop checks, whereas Unity's Quit closes the player.
        /// </summary>
        public static void Quit()
        {
            quitCalled = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static Action<int> loader;
        internal static int pending = -1;
        static int active;

        // The load happens at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        internal static void Load()
        {
            foreach (GameObject o in Engine.objects.ToList())
            {
                Engine.DestroyNow(o);
            }
            active = pending;
            pending = -1;
            loader(active);
        }
    }
}
