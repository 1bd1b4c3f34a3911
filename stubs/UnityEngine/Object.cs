// Plain stand-in for the Unity engine: only the members this game calls, doing their work plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// No == operator is defined, so a destroyed object does not compare equal to null here, unlike
    /// Unity.
    /// </summary>
    public class Object
    {
        public string name;

        internal static readonly List<Object> PendingDestroy = new List<Object>();

        /// <summary>Deferred to the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            PendingDestroy.Add(obj);
        }

        /// <summary>
        /// No OnDisable or OnDestroy is called on destroyed scripts, unlike Unity.
        /// </summary>
        internal static void DestroyPending()
        {
            foreach (Object obj in PendingDestroy.ToArray())
            {
                if (obj is GameObject gameObject)
                {
                    gameObject.transform.Attach(null);
                    gameObject.Unregister();
                }
                else if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                }
            }
            PendingDestroy.Clear();
        }

        /// <summary>
        /// Copies the GameObject tree and its components; references into the copied tree point at the
        /// copies, the rest is shared. Awake runs on the copy when it is active.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            copy.activeSelf = false;
            copy.transform.Attach(parent);
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, unlike Unity, which appends (Clone) to the root
            // copy's name.
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.position = source.transform.position;
            foreach (Component component in source.components)
            {
                var copied = (Component)Activator.CreateInstance(component.GetType());
                copied.gameObject = copy;
                copy.components.Add(copied);
                map[component] = copied;
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                CopyTree(source.transform.GetChild(i).gameObject, map).transform.Attach(copy.transform);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // MonoBehaviour's own fields are the copy's lifecycle state, not the original's.
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                if (type == typeof(MonoBehaviour))
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every declared field is copied, including private unserialized ones, unlike
                    // Unity, which copies only serialized fields.
                    field.SetValue(to, Remap(field.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so setting it calls no OnEnable or OnDisable, unlike Unity's
        /// enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        internal bool started;

        /// <summary>The object became active in the hierarchy: Awake the first time, OnEnable each time.</summary>
        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled)
            {
                Call("OnEnable");
            }
        }

        internal bool Call(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            return info != null;
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }
}
