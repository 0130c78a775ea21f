// Stand-in for the Unity engine: the built-in components that the game's scripts use, with no rendering or audio output.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The screen is 540 x 960 pixels and shows 10 world units high around the camera.</summary>
    public class Camera : Behaviour
    {
        public float aspect;
        public static Camera main => Player.world.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - 270) / 96, c.y + (p.y - 480) / 96, c.z + p.z);
        }
    }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission;
    }

    /// <summary>Its bounds are its size around the object's world position, times the world scale.</summary>
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal abstract Vector2 half { get; }

        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                return new Bounds { center = transform.position, extents = new Vector3(Math.Abs(half.x * s.x), Math.Abs(half.y * s.y)) };
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 half => new Vector2(size.x / 2, size.y / 2);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 half => new Vector2(radius, radius);
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string name) => Player.pending = name;
        public static void Quit() => Player.quit = true;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => Player.key == key;
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public static class Mathf
    {
        public static float Min(float a, float b) => Math.Min(a, b);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static float value => (float)source.NextDouble();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The scene's event system; the host sets currentSelectedGameObject as a button's click does.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;
        void Awake() { current = this; }
    }
}
