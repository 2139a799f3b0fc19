// Stand-in for the Unity engine: an orthographic camera that maps screen and viewport points to
// the world. Nothing is drawn.
namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth;      // the screen's size, set by the host
        public int pixelHeight;

        /// <summary>
        /// The live camera tagged "MainCamera".
        /// </summary>
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float halfHeight = orthographicSize;
            float halfWidth = halfHeight * pixelWidth / pixelHeight;
            Vector3 at = transform.position;
            return new Vector3(at.x + (screen.x / pixelWidth * 2 - 1) * halfWidth,
                at.y + (screen.y / pixelHeight * 2 - 1) * halfHeight, at.z + screen.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 viewport) =>
            ScreenToWorldPoint(new Vector3(viewport.x * pixelWidth, viewport.y * pixelHeight, viewport.z));
    }
}
