// Stand-in of the Unity engine's objects and components (Object, GameObject, Component, MonoBehaviour,
// ScriptableObject, Transform, RectTransform, Collider, BoxCollider): only the members that are called.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // A new object with a copy of each component and its field values.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { activeSelf = false };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.components.AddRange(original.components.Skip(1).Select(c => c.CloneTo(copy)));
            copy.SetActive(original.activeSelf);
            return copy;
        }

        // At the end of the frame.
        public static void Destroy(GameObject obj) => Host.Destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<IDisposable> disposables = new List<IDisposable>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.Objects.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            SetActive(activeSelf);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Awake comes when the object is first active, once a loading scene is whole.
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !Host.Loading)
            {
                Host.Awake(this);
            }
        }

        public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CloneTo(GameObject copy)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = copy;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal override Component CloneTo(GameObject copy)
        {
            var c = (MonoBehaviour)base.CloneTo(copy);
            c.awoken = c.started = false;
            return c;
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Collider : Component
    {
    }

    // Triggers: two boxes at their objects' positions, axis-aligned.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);
        public bool isTrigger;

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 d = transform.position + center - other.transform.position - other.center, s = size + other.size;
            return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
        }
    }
}
