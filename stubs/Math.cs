// Stand-in for the Unity engine's value types (Vector2, Vector3, Quaternion, Rect, RectOffset):
// Unity cannot run here, so the scripts build against this plain replacement.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        /// <summary>
        /// Prints each component at full precision, as in (358.0773, 5.081829, -238.7616), where
        /// Unity's Vector3.ToString rounds to a fixed number of decimals.
        /// </summary>
        public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion { w = 1 };
        public float x, y, z, w;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public bool Contains(Vector3 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public override string ToString() { return string.Format("({0}, {1}, {2}, {3})", x, y, width, height); }
    }

    public class RectOffset
    {
        public int left, top;
    }
}
