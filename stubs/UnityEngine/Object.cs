// Stand-in for Unity's engine: objects, game objects, components, transforms and behaviours.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object counts as null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f)
            {
                PlayerLoop.DestroyLater(obj, t);
            }
            else if (obj is GameObject go)
            {
                go.MarkDestroyed();
            }
            else if (obj)
            {
                obj.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in PlayerLoop.objects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T found && !c.destroyed)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            List<Behaviour> added = new List<Behaviour>();
            GameObject copy = ((GameObject)(Object)original).Clone(null, added);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            PlayerLoop.Awaken(added);
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool prefab;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                // The first activation wakes the behaviours of the object and its children.
                PlayerLoop.Awaken(new List<Behaviour>(GetComponentsInChildren<Behaviour>()));
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed)
                {
                    return found;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            return components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => (T)(object)c).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeInHierarchy)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeInHierarchy)
                {
                    child.gameObject.Collect(found);
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b)
            {
                PlayerLoop.Awaken(new List<Behaviour> { b });
            }
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in PlayerLoop.objects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }

        // Copies this object, its components (field values included) and its children.
        internal GameObject Clone(Transform parent, List<Behaviour> added)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component c in components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component cc = (Component)c.Copy();
                cc.gameObject = copy;
                copy.components.Add(cc);
                if (cc is Behaviour b)
                {
                    b.awoken = false;
                    b.started = false;
                    added.Add(b);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copy.transform, added);
            }
            return copy;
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

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 eulerAngles;

        // A child keeps its offset from its parent, so it moves with it.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = world;
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }
    }

    public class Behaviour : Component
    {
        internal bool awoken;
        internal bool started;
        public bool enabled = true;

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy && !destroyed;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.After(time, () =>
            {
                if (this)
                {
                    PlayerLoop.Send(this, methodName);
                }
            });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
