// Stand-in for the Unity engine's scene objects: objects, components, behaviours and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // As in the engine, a destroyed object compares equal to null.
        static bool Gone(Object obj) { return ReferenceEquals(obj, null) || obj is GameObject && ((GameObject)obj).destroyed; }
        public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object obj) { return base.Equals(obj); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Only a GameObject can be passed here, since it is cast straight to one, and its child
        /// objects are not copied, so the clone has no children; Unity clones any Object together
        /// with its whole hierarchy. Components are copied with MemberwiseClone, a shallow copy, so
        /// reference fields such as lists stay shared with the source, whereas Unity copies
        /// serialized fields into the clone.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Behaviour) ((Behaviour)clone).started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>Removes an object at the end of the frame, a component at once.</summary>
        public static void Destroy(Object obj)
        {
            // A component is removed from its object at once, so a later GetComponent in the same
            // frame no longer finds it; Unity destroys a component only after the current frame's
            // updates, as it does an object.
            if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
            else if (obj is GameObject) Engine.destroyQueue.Add((GameObject)obj);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Schedule(null, t, () => Destroy(obj));
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject) Engine.Remove((GameObject)obj);
            else Destroy(obj);
        }

        /// <summary>Active objects of the scene, or the components of type T on them.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            IEnumerable<GameObject> active = Engine.objects.Where(g => g.activeInHierarchy);
            if (typeof(T) == typeof(GameObject)) return active.Cast<T>().ToArray();
            return active.SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        string tagName = "Untagged";
        public string tag
        {
            get { if (destroyed) throw new MissingReferenceException("The object " + name + " has been destroyed"); return tagName; }
            set { tagName = value; }
        }
        public int layer;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SetActive(bool value) { active = value; }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            return transform.children.Where(t => t.gameObject.activeInHierarchy)
                .Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>Calls the named method on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Call(this, methodName, value))
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Animation animation { get { return gameObject.animation; } }
        public Collider collider { get { return gameObject.collider; } }
        public Renderer renderer { get { return gameObject.renderer; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method after that many seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, time, () => Engine.Call(this, methodName, null));
        }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 worldPosition;

        /// <summary>The world position; children move along with it.</summary>
        public Vector3 position
        {
            get { return worldPosition; }
            set
            {
                Vector3 delta = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position += delta;
            }
        }
        /// <summary>
        /// Setting rotation turns only this transform: children keep their positions and rotations,
        /// unlike Unity, where children turn around their parent with it.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public void LookAt(Transform target) { LookAt(target.position); }

        /// <summary>Turns forward toward the point, keeping the world's up.</summary>
        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            if (d.magnitude < 1e-5f) return;
            float pitch = -(float)Math.Asin(Math.Clamp(d.y / d.magnitude, -1f, 1f)) * Mathf.Rad2Deg;
            rotation = Quaternion.Euler(pitch, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        public void Translate(Vector3 translation) { Translate(translation.x, translation.y, translation.z, Space.Self); }

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            Vector3 v = new Vector3(x, y, z);
            position += relativeTo == Space.World ? v : rotation * v;
        }

        public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
    }
}
