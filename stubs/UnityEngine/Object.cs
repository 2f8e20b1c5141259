// Stand-in for the Unity engine: the objects, components and behaviours that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Copies the original's object with its children and parts into the active scene; references
        /// to parts inside the copy point at the copy's parts.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = source.copy(null, copies);
            foreach (Object part in copies.Values)
            {
                for (Type type = part.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(part) is Object target && copies.TryGetValue(target, out Object twin))
                        {
                            field.SetValue(part, twin);
                        }
                    }
                }
            }
            // Only the position is applied. The rotation argument is ignored, while Unity sets it
            // on the copy.
            copy.transform.position = position;
            Host.awake(copy.tree());
            return (T)copies[original];
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        internal Object twin()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag;
        public Transform transform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Nothing is called here, whereas Unity runs OnEnable, and Awake on first activation,
            // inside SetActive.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var part = (Component)Activator.CreateInstance(type);
            part.gameObject = this;
            // No Awake is called here; it waits for the next Host.awake pass, whereas Unity calls
            // Awake inside AddComponent on an active object.
            components.Add(part);
            return part;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            // Inactive children are included here. Unity's GetComponentsInChildren and
            // GetComponentInChildren skip inactive objects unless includeInactive is passed.
            return tree().SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object has gives null, whereas Unity throws when the tag is not
            // defined in the project.
            return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        internal IEnumerable<GameObject> tree()
        {
            return transform.children.SelectMany(child => child.gameObject.tree()).Prepend(this);
        }

        internal GameObject copy(Transform parent, Dictionary<Object, Object> copies)
        {
            var twin = new GameObject(name) { tag = tag, active = active };
            twin.components.Clear();
            copies[this] = twin;
            foreach (Component part in components)
            {
                Component clone = part.clone();
                clone.gameObject = twin;
                twin.components.Add(clone);
                copies[part] = clone;
            }
            twin.transform = (Transform)copies[transform];
            twin.transform.children = new List<Transform>();
            twin.transform.SetParent(parent, false);
            foreach (Transform child in transform.children)
            {
                child.gameObject.copy(twin.transform, copies);
            }
            return twin;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        internal virtual Component clone()
        {
            // MemberwiseClone copies each field as it is, so a list or array that a part holds is
            // shared by the original and the copy, whereas Unity's Instantiate gives the copy its
            // own serialized collections.
            return (Component)twin();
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

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.start(this, routine);
        }

        public void StopAllCoroutines()
        {
            Host.stop(this);
        }

        internal void call(string hook)
        {
            MethodInfo method = GetType().GetMethod(hook, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal override Component clone()
        {
            var copy = (MonoBehaviour)base.clone();
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal double resumeAt;
        internal int frame;
        internal bool stopped;
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D;
    }

    public class Collider : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        /// <summary>The parameters set so far, for the host to show.</summary>
        public Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            values[name] = value;
        }

        public void SetTrigger(string name)
        {
            // The trigger stays true until something sets it otherwise, whereas in Unity a
            // transition that uses a trigger resets it.
            values[name] = true;
        }

        public bool GetBool(string name)
        {
            return values.TryGetValue(name, out object value) && (bool)value;
        }

        public int GetInteger(string name)
        {
            return values.TryGetValue(name, out object value) ? (int)value : 0;
        }

        internal override Component clone()
        {
            var copy = (Animator)base.clone();
            copy.values = new Dictionary<string, object>(values);
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public int plays;

        public void Play()
        {
            plays++;
        }
    }

    public class Sprite : Object
    {
    }
}
