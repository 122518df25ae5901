// A plain stand-in for the game engine: vectors, math helpers and a physics ray cast, with the members the
// scripts in src/ use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public void Normalize() => this = normalized;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Abs(float f) => Math.Abs(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static float Floor(float f) => MathF.Floor(f);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
    }

    /// <summary>
    /// This collider has no shape or size, unlike Unity's; the ray cast here looks only at its
    /// object's height.
    /// </summary>
    public class Collider : Component { }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    /// <summary>Made by the host when the aircraft touches another object.</summary>
    public class Collision
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public ContactPoint[] contacts { get; }

        public Collision(GameObject other, Vector3 normal)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint { normal = normal } };
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Every active collider on a layer in the mask counts as flat ground at its height, so only a straight
        /// downward ray can hit; the nearest within range is taken.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            if (ray.direction.x != 0 || ray.direction.z != 0 || ray.direction.y >= 0)
                return false;
            foreach (var o in Engine.objects)
            {
                if (!o.activeInHierarchy || !o.GetComponent<Collider>() || (layerMask & 1 << o.layer) == 0)
                    continue;
                // The horizontal position is ignored, so a collider far to the side still counts
                // as lying straight below the ray. Unity instead tests the ray against each
                // collider's actual shape, in any direction.
                float height = o.transform.position.y, distance = ray.origin.y - height;
                if (distance >= 0 && distance <= maxDistance && (!found || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { distance = distance, point = new Vector3(ray.origin.x, height, ray.origin.z) };
                    found = true;
                }
            }
            return found;
        }
    }
}
