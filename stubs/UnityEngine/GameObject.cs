// Plain stand-in for the Unity engine: only the members this game calls, doing their work plainly.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        /// <summary>Every object in the scene, prefabs included, in the order they were made.</summary>
        internal static readonly List<GameObject> All = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The Transform is not kept in the components list, so GetComponent&lt;Transform&gt;()
        /// gives null here, unlike Unity, where every GameObject has its Transform as a component.
        /// </summary>
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            All.Add(this);
        }

        public static GameObject Find(string name)
        {
            return All.Find(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Deactivating calls no OnDisable in this stub, unlike Unity, which calls OnDisable on
        /// scripts leaving the active hierarchy.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                Activate();
            }
        }

        internal void Activate()
        {
            if (!activeSelf)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                (component as MonoBehaviour)?.Enable();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Activate();
            }
        }

        internal void Unregister()
        {
            All.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Unregister();
            }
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

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
            {
                (component as MonoBehaviour)?.Enable();
            }
            return component;
        }

        /// <summary>Components on this object and its children that are active in the hierarchy.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }

        /// <summary>Calls the method on every script of this object; with no receiver it fails, as Unity reports.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                received |= component is MonoBehaviour behaviour && behaviour.Call(methodName);
            }
            if (!received)
            {
                // This stub throws where Unity logs an error for a missing receiver and carries
                // on.
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
            }
        }
    }
}
