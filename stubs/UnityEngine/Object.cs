// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour). It is not Unity: a plain replacement, written from this project's calls, that
// keeps a scene of GameObjects and sends the script messages the way Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Destroys a GameObject with its children, or removes one component.</summary>
        public static void Destroy(Object obj)
        {
            // Destruction happens at once in this stub, and OnDestroy runs during this call,
            // unlike Unity, which destroys the object only after the current Update loop.
            if (obj is GameObject go)
            {
                go.DestroyTree();
            }
            else if (obj is Component component && component.gameObject != null)
            {
                component.gameObject.RemoveComponent(component);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool m_Active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            PlayerLoop.s_Objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => m_Active;

        public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_Active == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_Active = value;
            if (wasActive != activeInHierarchy)
            {
                ActiveChanged(activeInHierarchy);
            }
        }

        void ActiveChanged(bool active)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    if (active)
                    {
                        behaviour.Activate();
                    }
                    else
                    {
                        behaviour.Deactivate();
                    }
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.ActiveChanged(active);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type) == null)
                {
                    AddComponent(require.m_Type);
                }
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
            {
                behaviour.Activate();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T typed)
                {
                    found.Add(typed);
                }
            }
            return found.ToArray();
        }

        /// <summary>Calls the named method, public or not, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // When no script has the method, nothing happens in this stub, unlike Unity, whose
            // default SendMessage logs an error that the message has no receiver.
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.SendScriptMessage(methodName, value == null ? new object[0] : new[] { value });
                }
            }
        }

        internal void RemoveComponent(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                if (activeInHierarchy)
                {
                    behaviour.Deactivate();
                }
                // OnDestroy is sent here even to a script that was never awoken, unlike Unity,
                // which calls OnDestroy only on objects that were active before.
                behaviour.SendScriptMessage("OnDestroy", new object[0]);
            }
            components.Remove(component);
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            foreach (Component component in components.ToArray())
            {
                RemoveComponent(component);
            }
            transform.SetParent(null);
            PlayerLoop.s_Objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public new string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 localPosition { get; set; }

        public void SetParent(Transform newParent)
        {
            // Only the parent link changes in this stub: localPosition and localScale stay as they
            // are, and no OnEnable or OnDisable is sent. Unity's SetParent keeps the world
            // position by default, and fires OnDisable when an active object moves under an
            // inactive parent.
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>Finds a child by name, or by a path of names such as "Panel/Left".</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.Find(child => child.gameObject.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (gameObject.activeInHierarchy && this is MonoBehaviour behaviour)
                {
                    behaviour.SendScriptMessage(value ? "OnEnable" : "OnDisable", new object[0]);
                }
            }
        }

        public bool isActiveAndEnabled => m_Enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Messages = new Dictionary<(Type, string, int), MethodInfo>();

        internal bool m_Awoken;
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The coroutine starts even when the object is inactive in this stub, unlike Unity,
            // which refuses to start it and logs an error.
            Coroutine coroutine = new Coroutine(this, routine);
            PlayerLoop.Step(coroutine);
            return coroutine;
        }

        /// <summary>Starts the coroutine method of that name, passing value when it takes one.</summary>
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = FindMessage(GetType(), methodName, value == null ? 0 : 1);
            return StartCoroutine((IEnumerator)method.Invoke(this, value == null ? new object[0] : new[] { value }));
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.m_Stopped = true;
        }

        internal void Activate()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                SendScriptMessage("Awake", new object[0]);
            }
            if (enabled && gameObject.activeInHierarchy)
            {
                SendScriptMessage("OnEnable", new object[0]);
            }
        }

        internal void Deactivate()
        {
            if (enabled)
            {
                SendScriptMessage("OnDisable", new object[0]);
            }
            foreach (Coroutine coroutine in PlayerLoop.s_Coroutines)
            {
                if (coroutine.m_Owner == this)
                {
                    coroutine.m_Stopped = true;
                }
            }
        }

        /// <summary>
        /// Runs a script message as Unity does: the method is found by name whatever its access, and an
        /// exception it throws is logged, not passed on.
        /// </summary>
        internal void SendScriptMessage(string methodName, object[] args)
        {
            MethodInfo method = FindMessage(GetType(), methodName, args.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo FindMessage(Type type, string methodName, int argCount)
        {
            var key = (type, methodName, argCount);
            if (!s_Messages.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        m => m.Name == methodName && m.GetParameters().Length == argCount);
                }
                s_Messages[key] = found;
            }
            return found;
        }
    }
}
