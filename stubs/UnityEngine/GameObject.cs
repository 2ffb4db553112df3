// Stand-in for Unity's GameObject, Component, Behaviour, MonoBehaviour and Transform: only what the
// game's scripts and the host call. Objects have no parents; each one is active or not on its own.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A named, tagged object in the loaded scene that holds components.
    /// </summary>
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// The first component of type T on this object, or null when it has none.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Finds an active object of the scene by name; inactive ones are not found.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.active && !o.destroyed && o.name == name);
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every script of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// As in Unity, a component tests true when it exists.
        /// </summary>
        public static implicit operator bool(Component component)
        {
            return !ReferenceEquals(component, null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Base of every script. The engine calls its Awake, Start and Update by name, as Unity does.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Calls the named method of this script after that many seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { script = this, method = methodName, time = time });
        }

        /// <summary>
        /// Whether a call of the named method of this script is pending.
        /// </summary>
        public bool IsInvoking(string methodName)
        {
            return Engine.invokes.Any(p => p.script == this && p.method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// The object goes at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
        }

        /// <summary>
        /// The object stays when another scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }

        /// <summary>
        /// Calls a method of this script by name, if it has one; an exception is logged and the
        /// caller goes on, as in Unity.
        /// </summary>
        internal void Call(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + GetType().Name + "." + methodName + ")");
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
        }

        public Vector3 up
        {
            get { return localRotation * Vector3.up; }
        }
    }
}
