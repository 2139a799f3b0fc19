// Stand-in for the Unity engine: bodies that move by their velocity, box triggers and the layer
// matrix. The frame loop in SceneManager moves them and sends the trigger messages.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public static class Physics2D
    {
        internal static readonly bool[,] ignored = new bool[32, 32];

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored[layer1, layer2] = true;
            ignored[layer2, layer1] = true;
        }
    }
}
