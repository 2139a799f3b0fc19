// Stand-in for the Unity engine: components, scripts and the transform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        internal override bool Alive => gameObject.Alive;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    /// <summary>
    /// World position and rotation. A child keeps its place relative to its parent.
    /// </summary>
    public class Transform : Component
    {
        /// <summary>
        /// Rotation here is a plain field, so turning a parent moves and turns no child, unlike
        /// Unity, where children turn and swing around it.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        private Vector3 worldPosition;
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => worldPosition;
            set
            {
                foreach (Transform child in children)
                {
                    Vector3 at = child.position;
                    child.position = new Vector3(at.x + value.x - worldPosition.x, at.y + value.y - worldPosition.y, at.z + value.z - worldPosition.z);
                }

                worldPosition = value;
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }
}
