// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the members that the game's scripts and the Player call. The lifecycle runs as
// Unity runs it: Awake once when first active in the hierarchy, OnEnable/OnDisable as that changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Copies a GameObject and its components' fields; the copy is woken once its fields are set.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject may be passed, since this cast throws for a Component, which Unity
            // accepts. Children are not cloned here. Every instance field, serialized or not, is
            // copied, and references are left pointing at the original's objects, unlike Unity,
            // which copies serialized data and remaps references inside the cloned hierarchy.
            GameObject source = (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component target = copy.AddComponent(component.GetType());
                for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(target, field.GetValue(component));
                    }
                }
            }
            copy.SetActive(source.activeSelf);
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj)
        {
            // Takes effect at once and never calls OnDestroy, unlike Unity, which destroys after
            // the current Update loop and then calls OnDestroy.
            obj.destroyed = true;
            Component component = obj as Component;
            if (!ReferenceEquals(component, null))
            {
                component.gameObject.components.Remove(component);
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (!ReferenceEquals(behaviour, null))
                {
                    behaviour.Refresh();
                }
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            Object.Destroy(obj);
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y)
        {
            if (Object.IsNull(x) || Object.IsNull(y))
            {
                return Object.IsNull(x) && Object.IsNull(y);
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        private static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        private bool active = true;

        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed)
                {
                    return false;
                }
                return transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Refresh();
            }
        }

        // Delivers Awake, OnEnable and OnDisable to this object and its children where their state changed.
        internal void Refresh()
        {
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    behaviour.Refresh();
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Refresh();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.behaviours.Add(behaviour);
                behaviour.Refresh();
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                T found = component as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds an active object by name, as Unity does.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Compares the whole name, so a path such as "a/b" is not resolved through the
            // hierarchy as Unity resolves it.
            foreach (GameObject go in all)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (component is MonoBehaviour && method != null)
                {
                    received = true;
                    Engine.Invoke(component, method, new object[] { value });
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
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
    }

    /// <summary>
    /// Empty here: Unity's Behaviour has an enabled property, which this stub lacks, so a behaviour
    /// is enabled exactly when its object is active in the hierarchy.
    /// </summary>
    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        private bool awake;
        internal bool enabledState;
        internal bool started;

        internal void Refresh()
        {
            bool active = !destroyed && gameObject.activeInHierarchy;
            if (active && !awake)
            {
                awake = true;
                Engine.Call(this, "Awake");
                active = !destroyed && gameObject.activeInHierarchy;
            }
            if (active != enabledState)
            {
                enabledState = active;
                if (active)
                {
                    Engine.Call(this, "OnEnable");
                }
                else
                {
                    Engine.StopCoroutines(this, null);
                    Engine.Call(this, "OnDisable");
                }
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Engine.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return parentTransform; }
        }

        /// <summary>
        /// Adds local positions up the parent chain and ignores the parents' scale and rotation,
        /// which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                {
                    return localPosition;
                }
                return parentTransform.position + localPosition;
            }
            set
            {
                localPosition = value;
                if (parentTransform != null)
                {
                    localPosition = value - parentTransform.position;
                }
            }
        }

        public void SetParent(Transform parent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            // The local position is kept, so the world position moves, unlike Unity's
            // SetParent(parent), which keeps the world position.
            parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            gameObject.Refresh();
        }
    }
}
