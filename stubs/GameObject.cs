// Stand-in for Unity's GameObject: a name, a tag, components, a place in the hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public class GameObject : Object
    {
        /// <summary>Every object of the loaded scene.</summary>
        internal static List<GameObject> all = new List<GameObject>();

        internal List<Component> components = new List<Component>();
        internal GameObject parent;
        internal List<GameObject> children = new List<GameObject>();

        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            Attach(new Transform());
        }

        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            // Searches inactive children too. Unity by default returns a component only from an
            // active object.
            T found = GetComponent<T>();
            foreach (GameObject child in children)
                found = found ?? child.GetComponentInChildren<T>();
            return found;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !Host.loading)
                Host.Enable(this, value);
        }

        public void SendMessage(string methodName, object value)
        {
            // A message that no script handles passes silently here. With its default options,
            // Unity logs an error when nothing receives it.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                behaviour.Call(methodName, value);
        }

        /// <summary>
        /// A Transform replaces the current one; Image and Text bring a RectTransform, as UI does.
        /// </summary>
        internal Component Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform added)
            {
                components.Remove(transform);
                transform = added;
            }
            else if ((component is Image || component is Text) && !(transform is RectTransform))
            {
                RectTransform rect = new RectTransform();
                CopyFields(transform, rect);
                Attach(rect);
            }
            components.Add(component);
            if (component is MonoBehaviour behaviour && !Host.loading && activeInHierarchy)
                Host.Wake(behaviour);
            return component;
        }

        /// <summary>Sets the parent, keeping the local values.</summary>
        internal void Link(GameObject newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            foreach (Component component in components)
            {
                Component made = (Component)Activator.CreateInstance(component.GetType());
                CopyFields(component, made);
                copy.Attach(made);
            }
            foreach (GameObject child in children)
                child.Clone().Link(copy);
            return copy;
        }

        /// <summary>Public fields, as Unity serializes them; each copy keeps its own listeners.</summary>
        static void CopyFields(Component from, Component to)
        {
            foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // Only public fields are copied, and UnityEvent fields stay fresh. Unity's
                // Instantiate also copies serialized private fields and an event's persistent
                // listeners.
                if (field.DeclaringType != typeof(Component) && field.FieldType != typeof(UnityEvent))
                    field.SetValue(to, field.GetValue(from));
            }
        }

        internal override void Remove()
        {
            foreach (GameObject child in children.ToArray())
                child.Remove();
            Link(null);
            all.Remove(this);
            Host.routines.RemoveAll(routine => routine.owner.gameObject == this);
            Host.invokes.RemoveAll(invocation => invocation.owner.gameObject == this);
        }
    }
}
