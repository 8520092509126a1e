// Stand-in for the game engine (not the engine itself): the object model that the game's scripts call,
// GameObject with its components and children, Transform, Instantiate and Destroy, doing the work plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // `if (obj)` is false for a missing or destroyed object, as in the engine.
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        // Clones the object's GameObject with its children and components; references that the clone's
        // parts hold to the original's parts are pointed at the clone's parts.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneTree(map);
            foreach (Object part in map.Values)
                for (Type t = part.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(part) is Object o && map.TryGetValue(o, out Object mine))
                            f.SetValue(part, mine);
            clone.transform.parentT = null;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.name = source.name + "(Clone)";
            Engine.Log("made " + clone.name);
            return map[original];
        }

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.destroys.Add((obj, Time.time + t));
        public static void DestroyObject(Object obj) => Destroy(obj, 0);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool active { get => activeSelf; set => activeSelf = value; }
        /// <summary>
        /// Unity's SetActive also calls OnEnable or OnDisable on the object's scripts, but here
        /// only the flag changes and no message is sent.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public void SetActiveRecursively(bool value)
        {
            activeSelf = value;
            foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(value);
        }
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public GUITexture guiTexture => GetComponent<GUITexture>();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var clone = (GameObject)MemberwiseClone();
            map[this] = clone;
            clone.components = components.Select(c => c.CloneFor(clone, map)).ToList();
            clone.transform = (Transform)map[transform];
            clone.transform.children = transform.children.Select(c => c.gameObject.CloneTree(map).transform).ToList();
            Engine.objects.Add(clone);
            return clone;
        }

        internal void DestroyTree()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.DestroyTree();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool active { get => gameObject.active; set => gameObject.active = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public Renderer renderer => gameObject.renderer;
        public Collider collider => gameObject.collider;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public GUITexture guiTexture => gameObject.guiTexture;

        internal Component CloneFor(GameObject owner, Dictionary<Object, Object> map)
        {
            // MemberwiseClone copies every field, even private ones, and leaves lists and arrays
            // shared with the original; Unity copies a script's serialized fields, so there the
            // clone gets its own arrays and lists.
            var clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            if (clone is Behaviour b) b.awoken = b.started = b.wasActive = false;
            map[this] = clone;
            return clone;
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        internal bool awoken, started, wasActive;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                // Only switching a script off sends a message here; Unity also calls OnEnable when
                // a script is switched back on in an active hierarchy.
                if (was && !value && this is MonoBehaviour m && gameObject.activeInHierarchy) m.Send("OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public static void print(object message) => Debug.Log(message);

        // Calls the message if this script has it; a message that returns IEnumerator runs as a coroutine.
        // An exception is logged and the loop goes on, as the engine does.
        internal void Send(string message, object argument = null)
        {
            Type type = GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
                methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument });
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Engine.LogException(this, message, e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        private Vector3 localPos;
        private Quaternion localRot = Quaternion.identity;
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }
        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value.Normalized(); }
        public Vector3 position
        {
            get => parentT == null ? localPos : parentT.TransformPoint(localPos);
            set => localPos = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRot : parentT.rotation * localRot;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.magnitude > 0) rotation = Quaternion.LookRotation(direction);
        }
        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray()) child.parent = null;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is dropped and AddComponent never reads this attribute, so nothing is added;
        /// Unity adds the required component when a script with this attribute is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
