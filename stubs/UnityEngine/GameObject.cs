// Stand-in for the Unity engine: an object of the scene, or a prefab held outside it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        /// <summary>
        /// The live objects of the scene. Prefabs are never in it.
        /// </summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public int layer;

        public Transform transform { get; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (live)
            {
                scene.Add(this);
            }
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component part in components)
            {
                if (part is T found)
                {
                    return found;
                }
            }

            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            Add(part);
            return part;
        }

        internal void Add(Component part)
        {
            part.gameObject = this;
            components.Add(part);
        }

        public static GameObject Find(string name) => scene.Find(obj => obj.name == name);

        /// <summary>
        /// A tag that was never defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.Find(obj => obj.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(obj => obj.tag == tag).ToArray();
    }
}
