// Plain stand-in for the Unity engine, not Unity's code: objects, game objects and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum FindObjectsSortMode { None }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        static bool Alive(Object obj) => obj is not null && !obj.destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) =>
            a is null || b is null ? !Alive(a) && !Alive(b) : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object obj) => Alive(obj);

        public override bool Equals(object other) => other is Object obj ? this == obj : other is null && !Alive(this);

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        /// <summary>
        /// Works only when T is GameObject; a component as original throws InvalidCastException
        /// here, while Unity clones its whole object and returns the matching component.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)(Object)((GameObject)(Object)original).Clone(parent);

        public static T FindFirstObjectByType<T>() where T : Object => Engine.Find<T>().FirstOrDefault();

        public static T FindAnyObjectByType<T>() where T : Object => FindFirstObjectByType<T>();

        public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object => Engine.Find<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        // A prefab that Resources hands out: not placed in any scene.
        internal static GameObject Prefab(string name) => new GameObject(name, false);

        public Transform transform { get; }
        public GameObject gameObject => this;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Includes components on inactive objects, unlike Unity, whose default search returns only
        /// those on active ones.
        /// </summary>
        public T GetComponentInChildren<T>() => Family().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        internal GameObject Root() => transform.parent is null ? this : transform.parent.gameObject.Root();

        // This object and all its children, depth first.
        internal IEnumerable<GameObject> Family() =>
            transform.children.SelectMany(child => child.gameObject.Family()).Prepend(this);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component component in components.ToList())
            {
                received |= Engine.Call(component, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError($"SendMessage {methodName} has no receiver!");
            }
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.CompareTag(tag)).ToArray();

        /// <summary>
        /// Copies only tag, layer and children, adding (Clone) to every child name too; other
        /// components, active state and local position are lost, whereas Unity copies all
        /// components, renames just the root and keeps the original's local position.
        /// </summary>
        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer };
            copy.transform.SetParent(parent, false);
            foreach (Transform child in transform)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine routine) => routine.done = true;
    }

    public class ScriptableObject : Object { }

    public class Texture2D : Object { }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        Vector3 localPosition;

        /// <summary>
        /// Parent rotation and scale play no part here, unlike Unity: world position is just the
        /// sum of local offsets.
        /// </summary>
        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + localPosition;
            set => localPosition = parent is null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
