// Stand-in for the Unity engine: vectors, colours, bounds and the blank placeholders for art and sound.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    /// <summary>No clamping, as in Unity.</summary>
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
    }

    /// <summary>An axis-aligned box; Contains and overlaps compare x and y only.</summary>
    public struct Bounds
    {
        public Vector3 center, extents;
        public bool Contains(Vector3 point) => Math.Abs(point.x - center.x) <= extents.x && Math.Abs(point.y - center.y) <= extents.y;
        internal bool Overlaps(Bounds o) => Math.Abs(o.center.x - center.x) < extents.x + o.extents.x && Math.Abs(o.center.y - center.y) < extents.y + o.extents.y;
    }

    /// <summary>Blank placeholder: art is not shipped, a sprite only carries a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>Blank placeholder: sounds are not shipped, a clip only carries a name.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class RuntimeAnimatorController : Object { }

    public enum KeyCode { Escape }

    public enum RuntimePlatform { LinuxPlayer, Android }
}
