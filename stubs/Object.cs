// Stand-in for the Unity engine's object model (UnityEngine.Object, Component, MonoBehaviour, GameObject,
// Transform): only the members that the game's scripts and the example call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool mDestroyed;

        /// <summary>
        /// False when null or destroyed, so a singleton of an unloaded scene tests false.
        /// </summary>
        public static implicit operator bool(Object target)
        {
            return target != null && !target.mDestroyed;
        }

        /// <summary>
        /// Copies a prefab with its components and their field values into the loaded scene, and wakes it.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject prefab = (GameObject)original;
            GameObject copy = new GameObject(prefab.name + "(Clone)");
            copy.transform.position = position;

            foreach (Component component in prefab.mComponents)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.mRoutines = new List<IEnumerator>();
                }
                copy.mComponents.Add(clone);
            }

            copy.SetActive(prefab.activeSelf);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool mAwoken;
        internal bool mStarted;
        internal List<IEnumerator> mRoutines = new List<IEnumerator>();

        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }

        /// <summary>
        /// Runs the routine up to its first yield at once; the engine steps the rest once a frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                mRoutines.Add(routine);
            }
        }

        /// <summary>
        /// Calls a life-cycle method such as Awake, Start or Update when the script has one.
        /// </summary>
        internal void Call(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> mComponents = new List<Component>();
        internal bool mInScene = true;
        public Transform transform;

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// A new object joins the loaded scene, as in the engine.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.mObjects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            mComponents.Add(component);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)mComponents.Find(component => component is T);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal List<Transform> mChildren = new List<Transform>();
        Transform mParent;

        public Transform parent
        {
            get { return mParent; }
            set
            {
                mParent?.mChildren.Remove(this);
                mParent = value;
                mParent?.mChildren.Add(this);
            }
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform Find(string childName)
        {
            return mChildren.Find(child => child.gameObject.name == childName);
        }
    }
}
