// Stand-in for UnityEngine.Object (Unity is on no registry): names, copies and destruction of
// scene objects, with Unity's rule that a destroyed object equals null.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// This compares references only, so a destroyed object does not Equals null here, while
        /// Unity's Equals treats a destroyed object as null, as its == does.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// MemberwiseClone copies every field, serialized or not, and leaves reference fields
        /// shared with the original, while Unity's Instantiate copies only serialized fields and
        /// gives lists their own copies; Remap below re-points only fields that hold scene objects
        /// or lists of them.
        /// </summary>
        internal virtual Object Clone()
        {
            return (Object)MemberwiseClone();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            return Instantiate(original, source.transform.position, source.transform.rotation);
        }

        /// <summary>
        /// Copies the original's object with its children and components. Fields that point into
        /// the original's hierarchy point into the copy's; the copy is a root named "NAME(Clone)",
        /// woken when it is active.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            foreach (Object made in new List<Object>(map.Values))
            {
                if (made is Component component && !(made is Transform))
                {
                    Remap(component, map);
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf)
            {
                Engine.Activate(copy);
            }
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source);
            map[source] = copy;
            foreach (Component component in source.components)
            {
                Component made = (Component)component.Clone();
                made.gameObject = copy;
                copy.components.Add(made);
                map[component] = made;
            }
            foreach (Transform child in source.transform)
            {
                Copy(child.gameObject, map).transform.Attach(copy.transform);
            }
            return copy;
        }

        static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (System.Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(Engine.Flags | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Object target && map.TryGetValue(target, out Object mapped))
                    {
                        field.SetValue(component, mapped);
                    }
                    else if (value is IList list && !(value is System.Array) && field.FieldType.IsGenericType
                        && typeof(Object).IsAssignableFrom(field.FieldType.GetGenericArguments()[0]))
                    {
                        var copy = (IList)System.Activator.CreateInstance(field.FieldType);
                        foreach (Object item in list)
                        {
                            copy.Add(item is object && map.TryGetValue(item, out Object m) ? m : item);
                        }
                        field.SetValue(component, copy);
                    }
                }
            }
        }

        /// <summary>
        /// The components of type T on active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.Objects)
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.GetComponents<T>());
                }
            }
            return found.ToArray();
        }

        public static void Destroy(Object obj)
        {
            Engine.DestroyQueue.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            go.kept = true;
        }
    }
}
