// Stand-in for the Unity engine: objects, components and scripts of the one world that Player runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj) { if (obj != null) Player.doomed.Add(obj); }
        public static void Destroy(Object obj, float t) { if (obj != null) Player.timed.Add((Player.time + t, obj)); }
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var was = Player.loading;
            Player.loading = true;
            var copy = ((GameObject)original).Copy(null);
            Player.loading = was;
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            Player.Wake();
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept, asset, gone;
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];
        internal bool dead => gone || (transform.parent != null && transform.parent.gameObject.dead);
        public bool activeInHierarchy => activeSelf && !asset && !gone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            Player.world.Add(this);
            AddComponent<Transform>();
        }

        public static GameObject Find(string name) => Player.world.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (!value) Player.Disable(this);
            activeSelf = value;
            if (value) Player.Wake();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Player.Wake();
            return c;
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            copy.components = components.Select(c => c.Clone(copy)).ToList();
            copy.transform.parent = parent;
            foreach (var child in Player.world.Where(g => g.transform.parent == transform).ToList())
                child.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, gone;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone(GameObject to)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = to;
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Player.invokes.Add((Player.time + time, this, methodName));
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>Position is the parent's position plus localPosition times the parent's world scale; no rotation.</summary>
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        internal Vector3 lossyScale => parent == null ? localScale
            : new Vector3(parent.lossyScale.x * localScale.x, parent.lossyScale.y * localScale.y, 1);

        public Vector3 position
        {
            get
            {
                if (parent == null) return localPosition;
                Vector3 p = parent.position, s = parent.lossyScale;
                return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z);
            }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 p = parent.position, s = parent.lossyScale;
                localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, value.z - p.z);
            }
        }

        public Transform FindChild(string name) => Player.world.FirstOrDefault(g => g.transform.parent == this && g.name == name)?.transform;
    }
}
