// A plain stand-in for the game engine: objects, components, behaviours and transforms, doing the engine's
// part so that the scripts in src/ run on this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using Q = System.Numerics.Quaternion;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        public virtual string name { get => _name; set => _name = value; }
        internal virtual bool destroyed { get; set; }

        // A destroyed object compares equal to null and converts to false, as the scripts expect.
        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject is passed on; for a component the cast gives null, while Unity copies
        /// the component's whole object and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Instantiate(original as GameObject);
        public static T[] FindObjectsOfType<T>() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;
        internal Func<GameObject> build;
        public int layer;
        public string tag = "Untagged";

        /// <summary>Passing typeof(RectTransform) gives the object a RectTransform, as UI objects have.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Only RectTransform is taken from the types; Unity also adds every other listed
            // component.
            Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
        }

        /// <summary>A prefab for Resources: kept out of the scene, each Instantiate runs build for a fresh copy.</summary>
        public static GameObject Prefab(string name, Func<GameObject> build)
        {
            var prefab = new GameObject(name) { build = build };
            Engine.objects.Remove(prefab);
            return prefab;
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && !Engine.loading)
                Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy && !Engine.loading)
                Engine.Wake(behaviour);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Matches the whole name only; Unity's GameObject.Find also follows paths with '/'.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Calls the method, private or not, on each behaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in GetComponents<MonoBehaviour>())
                Engine.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool destroyed => gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public static void print(object message) => Debug.Log(message);
        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
    }

    public class Transform : Component
    {
        Transform _parent;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// A plain field: Unity wraps local Euler angles into 0 to 360, but here they grow past
        /// that unchanged.
        /// </summary>
        public Vector3 localEulerAngles;

        public Transform parent => _parent;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        internal Transform root => _parent == null ? this : _parent.root;

        /// <summary>Finds a descendant by a path of child names such as "on/shader".</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (var step in path.Split('/'))
                found = found?.children.FirstOrDefault(c => c.name == step);
            return found;
        }

        /// <summary>Keeps the world position, as the engine does by default.</summary>
        public void SetParent(Transform newParent)
        {
            // Only the world position is kept; Unity with worldPositionStays also keeps the world
            // rotation.
            var world = position;
            _parent?.children.Remove(this);
            _parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        Q rotation
        {
            get
            {
                var local = Q.CreateFromYawPitchRoll(localEulerAngles.y * Mathf.Deg2Rad, localEulerAngles.x * Mathf.Deg2Rad, localEulerAngles.z * Mathf.Deg2Rad);
                return _parent == null ? local : _parent.rotation * local;
            }
        }

        Vector3 Turn(Vector3 v, bool back = false)
        {
            var turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), back ? Q.Inverse(rotation) : rotation);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.Turn(localPosition);
            set => localPosition = _parent == null ? value : _parent.Turn(value - _parent.position, true);
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) => position += Turn(new Vector3(x, y, z));

        public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        /// <summary>
        /// Treats axis * angle as Euler angles, which is right only for a single unit axis, while
        /// Unity turns about any axis.
        /// </summary>
        public void Rotate(Vector3 axis, float angle) => Rotate(axis * angle);

        /// <summary>Turns +z toward the target.</summary>
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            if (_parent != null)
                d = _parent.Turn(d, true);
            if (d.magnitude > 0)
                localEulerAngles = new Vector3(-MathF.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }
}
