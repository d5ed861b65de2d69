// Stand-in for UnityEngine.GameObject (Unity is on no registry): components, activation, tags
// and layers, and finding active objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool _active = true;
        string _tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>
        /// Unity's form for UI objects: a RectTransform among the types takes the Transform's
        /// place.
        /// </summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Type transformType = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform);
            components.Add((Component)Activator.CreateInstance(transformType));
            components[0].gameObject = this;
            Engine.Objects.Add(this);
            foreach (Type type in types)
            {
                if (type != transformType)
                {
                    AddComponent(type);
                }
            }
        }

        internal GameObject(GameObject source)
        {
            name = source.name;
            _tag = source._tag;
            layer = source.layer;
            _active = source._active;
            Engine.Objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _active; }
        }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public string tag
        {
            get { return _tag; }
            set { _tag = TagManager.Check(value); }
        }

        /// <summary>
        /// Activating wakes the components that become active (Awake once, then OnEnable);
        /// deactivating stops their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == _active)
            {
                return;
            }
            bool was = activeInHierarchy;
            _active = value;
            if (!was && activeInHierarchy)
            {
                Engine.Activate(this);
            }
            else if (was && !activeInHierarchy)
            {
                Engine.Deactivate();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
            {
                Engine.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            if (activeInHierarchy)
            {
                T found = GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
                foreach (Transform child in transform)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        /// <summary>
        /// Calls the method by name on every component of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, params object[] value)
        {
            // A component without the method is passed over with nothing logged, unlike Unity,
            // whose default SendMessage logs an error when no component receives it.
            foreach (Component component in components.ToArray())
            {
                Engine.Call(component, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            // Only an exact match of the whole name is found, unlike Unity, which also takes a
            // path of names separated by slashes.
            return Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            TagManager.Check(tag);
            return Engine.Objects.FindAll(o => o._tag == tag && o.activeInHierarchy).ToArray();
        }
    }
}
