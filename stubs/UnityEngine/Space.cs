// Stand-in for the engine (not the engine itself): vectors, colours, the screen, the camera and 2D
// hit tests, written from the calls that src/ makes. See ../../../shared/engine.md.
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public void Set(float newX, float newY)
        {
            x = newX;
            y = newY;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            (this.r, this.g, this.b, this.a) = (r, g, b, a);
        }

        public static Color white => new Color(1, 1, 1);

        public static Color black => new Color(0, 0, 0);
    }

    public static class Mathf
    {
        public const float PI = (float)System.Math.PI;

        public static float Sin(float f) => (float)System.Math.Sin(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>Excludes max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>Includes max.</summary>
        public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080 in this stub, whereas Unity reports the real
        /// window size.
        /// </summary>
        public static int width => 1920;

        public static int height => 1080;
    }

    /// <summary>Orthographic, centred on (0, 0): a world point (x, y) is the pixel (960 + 108·x, 540 + 108·y).</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// This stub returns the first camera in the scene, while Unity returns the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            // This stub treats the camera as sitting at the origin, while Unity also offsets the
            // result by the camera's position.
            return new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p) =>
            ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
    }

    public class Collider2D : Component
    {
    }

    /// <summary>Its radius is 0.5 times the object's x scale.</summary>
    public class CircleCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) =>
            Engine.objects.Select(o => o.GetComponent<CircleCollider2D>()).FirstOrDefault(c => c &&
                ((Vector2)c.transform.position - point) is var d && d.x * d.x + d.y * d.y <= 0.25f * c.transform.localScale.x * c.transform.localScale.x);
    }
}
