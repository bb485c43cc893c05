// Stand-in for the Unity engine (not Unity's code): the object model that the scripts in src/ use,
// with just the members they call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, equality, destruction and cloning here run through PlayerLoop's own
    /// object lists, and nothing is drawn.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// With no delay this stub removes the object at once, while Unity waits until the end of
        /// the current frame.
        /// </summary>
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float seconds)
        {
            if (obj == null) return;
            // The scripts destroy only whole objects.
            if (seconds > 0) PlayerLoop.DestroyLater((GameObject)obj, seconds);
            else PlayerLoop.Remove((GameObject)obj);
        }

        /// <summary>
        /// Unlike Unity, the rotation argument is ignored, the clone starts active whatever the
        /// original's state, and its scripts are never added to the player loop, so they get no
        /// Awake, Start or Update.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.SetParent(parent);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keptOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour script) PlayerLoop.AddScript(script);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        /// <summary>
        /// This stub also finds inactive objects, while Unity's GameObject.Find returns only active
        /// ones.
        /// </summary>
        public static GameObject Find(string name) => PlayerLoop.Find(name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public void SetParent(Transform p) => parent = p;

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine routine) => PlayerLoop.StopCoroutine(routine);
    }
}
