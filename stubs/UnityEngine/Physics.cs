// Stand-in for the Unity engine's camera and 2D physics: an orthographic camera that maps screen
// points into the world through its viewport rect, and box colliders found under a world point.
using System.Linq;
using Stubs;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public float orthographicSize { get; set; } = 5;

        /// <summary>
        /// Any enabled camera on an active object counts, while Unity's Camera.main takes the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float PixelWidth => rect.width * Screen.width;
        float PixelHeight => rect.height * Screen.height;
        float HalfHeight => orthographicSize;
        float HalfWidth => orthographicSize * PixelWidth / PixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var vx = (position.x - rect.x * Screen.width) / PixelWidth;
            var vy = (position.y - rect.y * Screen.height) / PixelHeight;
            return new Vector3(transform.position.x + (vx * 2 - 1) * HalfWidth, transform.position.y + (vy * 2 - 1) * HalfHeight, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var vx = ((position.x - transform.position.x) / HalfWidth + 1) / 2;
            var vy = ((position.y - transform.position.y) / HalfHeight + 1) / 2;
            return new Vector3(rect.x * Screen.width + vx * PixelWidth, rect.y * Screen.height + vy * PixelHeight, 0);
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal bool Contains(Vector2 point)
        {
            var center = transform.position;
            var scale = transform.localScale;
            // Only the object's own local scale sizes the box; Unity's collider also follows its
            // parents' scale and its rotation.
            return System.Math.Abs(point.x - center.x) <= size.x * System.Math.Abs(scale.x) / 2
                && System.Math.Abs(point.y - center.y) <= size.y * System.Math.Abs(scale.y) / 2;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) => Engine.Objects
            .Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent<Collider2D>())
            .FirstOrDefault(c => c != null && c.enabled && c.Contains(point));
    }
}
