// Part of a plain stand-in for the Unity engine: GameObject, the holder of components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool dontDestroy;
        Transform ownTransform;

        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when a tag not defined in its
        /// tag list is set.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "GameObject") : this(name, Type.EmptyTypes)
        {
        }

        /// <summary>
        /// Of the given component types, only RectTransform is used here, and only to choose the
        /// transform; every other type in the list is ignored, whereas Unity adds each of them.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            ownTransform = (Transform)AttachComponent(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; !(t is null); t = t.parentTransform)
                {
                    if (!t.gameObject.active)
                    {
                        return false;
                    }
                }
                return !destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Engine.Refresh(this);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        internal Component AttachComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            Engine.components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = AttachComponent(type);
            Engine.Refresh(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.parentTransform)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default;
        }
    }
}
