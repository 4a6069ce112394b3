// A plain stand-in for the Unity engine, not the engine itself: objects, components, transforms,
// rigidbodies and animators, with the members the game's scripts call. Own code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>()).FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool awoken;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake and OnEnable at once when a behaviour is added to an active object;
            // this stub runs them only through Enable.
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                // A second Transform replaces the first here, whereas Unity refuses to add one and
                // returns null.
                components.Remove(transform);
                transform = t;
            }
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

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        /// <summary>
        /// The first activation gives Awake, then OnEnable (Start follows in the next frame);
        /// deactivation stops the object's coroutines and gives OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            activeSelf = value;
            if (value)
            {
                Enable();
                return;
            }
            if (awoken)
            {
                Engine.coroutines.RemoveAll(c => c.owner.gameObject == this);
                foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
                {
                    Engine.Call(b, "OnDisable");
                }
            }
        }

        internal void Enable()
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            {
                if (!awoken)
                {
                    Engine.Call(b, "Awake");
                }
                Engine.Call(b, "OnEnable");
            }
            awoken = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName, object value = null)
        {
            Engine.StartCoroutine(this, methodName, value);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>Objects have no parents here, so local and world values are the same.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 localEulerAngles => rotation.eulerAngles;
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Rigidbody : Component
    {
        public Quaternion rotation => transform.rotation;

        public void MoveRotation(Quaternion rot)
        {
            // Sets the rotation at once, whereas Unity's MoveRotation takes effect in the next
            // physics step.
            transform.rotation = rot;
        }
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            // Any name is stored here, whereas Unity only warns about a parameter its controller
            // does not define.
            parameters[name] = value;
        }
    }
}
