// Stand-in for the Unity engine: the scene and its frame loop, which the host (the start or a test)
// runs one frame at a time with that frame's mouse state.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<GameObject> destroyRequests = new List<GameObject>();

        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// A prefab is held outside the scene: never found, started or updated.
        /// </summary>
        public static GameObject CreatePrefab(string name) => new GameObject(name, false);

        /// <summary>
        /// The live objects, for the host to show what is in play.
        /// </summary>
        public static GameObject[] ObjectsInScene() => GameObject.scene.ToArray();

        /// <summary>
        /// Empties the scene and sets the clock back, for a new game.
        /// </summary>
        public static void Clear()
        {
            GameObject.scene.Clear();
            destroyRequests.Clear();
            touching.Clear();
            Time.time = 0;
            Input.held = false;
        }

        /// <summary>
        /// One frame: Start for scripts not yet started, movement by velocity, trigger messages,
        /// Update, then the Destroy requests with their OnDestroy.
        /// </summary>
        public static void RunFrame(Vector3 mousePosition, bool buttonHeld, float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.mousePosition = mousePosition;
            Input.heldBefore = Input.held;
            Input.held = buttonHeld;

            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started)
                {
                    script.started = true;
                    Send(script, "Start", null);
                }
            }

            foreach (GameObject obj in GameObject.scene)
            {
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (body)
                {
                    Vector3 at = obj.transform.position;
                    obj.transform.position = new Vector3(at.x + body.velocity.x * deltaTime, at.y + body.velocity.y * deltaTime, at.z);
                }
            }

            SendTriggers();

            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started)
                {
                    Send(script, "Update", null);
                }
            }

            while (destroyRequests.Count > 0)
            {
                GameObject obj = destroyRequests[0];
                destroyRequests.RemoveAt(0);
                Remove(obj);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in GameObject.scene)
            {
                foreach (Component part in obj.components)
                {
                    if (part is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }

            return scripts;
        }

        /// <summary>
        /// Two colliders meet when their layers do and at least one has a Rigidbody2D. Both get
        /// OnTriggerEnter2D when they start to overlap and OnTriggerExit2D when they stop.
        /// </summary>
        static void SendTriggers()
        {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject obj in GameObject.scene)
            {
                BoxCollider2D box = obj.GetComponent<BoxCollider2D>();
                if (box)
                {
                    boxes.Add(box);
                }
            }

            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i];
                    BoxCollider2D b = boxes[j];
                    if (!Physics2D.ignored[a.gameObject.layer, b.gameObject.layer]
                        && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>())
                        && a.Overlaps(b))
                    {
                        now.Add((a, b));
                    }
                }
            }

            HashSet<(BoxCollider2D, BoxCollider2D)> before = touching;
            touching = now;
            foreach ((BoxCollider2D a, BoxCollider2D b) in now)
            {
                if (!before.Contains((a, b)))
                {
                    SendBoth("OnTriggerEnter2D", a, b);
                }
            }

            foreach ((BoxCollider2D a, BoxCollider2D b) in before)
            {
                if (!now.Contains((a, b)) && a && b)
                {
                    SendBoth("OnTriggerExit2D", a, b);
                }
            }
        }

        static void SendBoth(string message, Collider2D a, Collider2D b)
        {
            foreach (Component part in a.gameObject.components.ToArray())
            {
                if (part is MonoBehaviour script)
                {
                    Send(script, message, b);
                }
            }

            foreach (Component part in b.gameObject.components.ToArray())
            {
                if (part is MonoBehaviour script)
                {
                    Send(script, message, a);
                }
            }
        }

        static void Remove(GameObject obj)
        {
            if (!obj)
            {
                return;
            }

            obj.destroyed = true;
            GameObject.scene.Remove(obj);
            foreach (Transform child in obj.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }

            foreach (Component part in obj.components)
            {
                if (part is MonoBehaviour script)
                {
                    Send(script, "OnDestroy", null);
                }
            }
        }

        /// <summary>
        /// Messages are found by name, private ones too. An exception is written to stderr and the
        /// frame goes on.
        /// </summary>
        static void Send(MonoBehaviour script, string message, object argument)
        {
            Type type = script.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(type, message)] = method;
            }

            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException error)
            {
                Console.Error.WriteLine($"{type.Name}.{message}: {error.InnerException.GetType().Name}: {error.InnerException.Message}");
            }
        }
    }
}
