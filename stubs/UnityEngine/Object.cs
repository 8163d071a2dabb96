// Stand-in for the Unity engine: objects, game objects, components and scripts.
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

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        // A destroyed object equals null, as in the engine.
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
            return ReferenceEquals(this, o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }

        // The object goes at the end of the frame.
        public static void Destroy(Object o)
        {
            Engine.toDestroy.Add(o);
        }

        // Clones a game object and its components; the clone wakes in the next frame.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned in this stub, and a component argument makes the
            // cast throw, whereas Unity clones the component's object and returns the copied
            // component; children are not copied here either, while Unity clones the whole
            // hierarchy.
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.tag = source.tag;
            clone.layer = source.layer;
            foreach (Component c in source.components.Skip(1))
            {
                Component copy = c.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform.localScale = source.transform.localScale;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script defines is skipped silently here, whereas Unity's
            // SendMessage by default logs an error when no receiver is found.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            // Only an exact name matches in this stub, whereas Unity's Find also accepts a
            // slash-separated path through the hierarchy.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public override string ToString()
        {
            return gameObject.name;
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        // Runs the routine to its first yield; the frame loop resumes it.
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing here, unlike Unity, which returns a Coroutine that can be yielded or
            // stopped.
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            coroutine.Step(this);
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        // Calls a method of this script by name, public or private, as the engine's messages do.
        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
            try
            {
                method.Invoke(this, arguments);
            }
            catch (TargetInvocationException e)
            {
                System.Console.Error.WriteLine(GetType().Name + "." + methodName + ": " + e.InnerException);
            }
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = false;
            copy.started = false;
            copy.coroutines = new List<Coroutine>();
            return copy;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal int resumeFrame;
        internal double resumeTime;

        internal bool Due => Engine.frame >= resumeFrame && Time.now >= resumeTime - 1e-6;

        internal void Step(MonoBehaviour owner)
        {
            if (!routine.MoveNext())
            {
                owner.coroutines.Remove(this);
                return;
            }
            resumeFrame = Engine.frame + 1;
            resumeTime = Time.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
