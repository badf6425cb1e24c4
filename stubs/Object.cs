// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var o = (GameObject)(Object)original;
            var clone = new GameObject(o.name, parent) { activeSelf = o.activeSelf };
            foreach (var c in o.components.Skip(1))
            {
                var copy = c.Clone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform.localPosition = o.transform.localPosition;
            foreach (var child in o.transform.children.ToList())
            {
                Instantiate(child.gameObject, clone.transform);
            }
            return (T)(Object)clone;
        }

        /// <summary>
        /// The object is removed at once, unlike Unity, which destroys at the end of the frame.
        /// Passing a component throws here.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var o = (GameObject)obj;
            o.destroyed = true;
            Engine.objects.Remove(o);
            foreach (var child in o.transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept, destroyed;
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            transform.SetParent(parent);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag. Unlike Unity, OnEnable and OnDisable are never called.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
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
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Later(methodName, time));
        }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
        }

        internal override Component Clone()
        {
            var c = (MonoBehaviour)base.Clone();
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;

        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void Translate(Vector3 translation)
        {
            localPosition += translation;
        }
    }

    public class RectTransform : Transform
    {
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
