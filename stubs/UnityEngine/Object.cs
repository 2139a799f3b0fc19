// Stand-in for the Unity engine: the base of what a scene holds, with Instantiate and Destroy.
using System;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        /// <summary>
        /// A destroyed object tests false and equals null, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && obj.Alive;

        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Makes a live copy named "X(Clone)" with a copy of every component. Public fields are
        /// copied as the editor copies serialized fields: arrays are copied, references kept.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.transform.position = position;
            copy.transform.rotation = rotation;

            foreach (Component part in original.components)
            {
                if (part is Transform)
                {
                    continue;
                }

                Component clone = (Component)Activator.CreateInstance(part.GetType());
                for (Type type = part.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(part);
                        field.SetValue(clone, value is Array array ? array.Clone() : value);
                    }
                }

                copy.Add(clone);
            }

            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame, when OnDestroy is called.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            SceneManager.destroyRequests.Add(obj);
        }
    }
}
