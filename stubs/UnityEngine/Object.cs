// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with Instantiate's deep copy and Destroy's end-of-frame removal.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Host.Clone(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Host.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null) return;
            Host.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            // This marks the root of the given object's tree, so passing a child keeps its whole
            // hierarchy. Unity only accepts root objects, or components on them, and for a child
            // it warns instead.
            go.transform.root.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] bool active = true;
        [NonSerialized] internal bool keep;
        [NonSerialized] internal bool prefab;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>In the scene, as opposed to a prefab that the host keeps outside it.</summary>
        internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

        public void SetActive(bool value)
        {
            active = value;
            if (value && inScene && !Host.loading) Host.AwakeAll(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return null;
        }

        /// <summary>Searches the object and its children depth first, inactive ones too.</summary>
        public T GetComponentInChildren<T>() where T : class
        {
            // Unity's overload without arguments skips inactive objects, so this can return a
            // component that Unity would not.
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (inScene && !Host.loading && activeInHierarchy) Host.Awake(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Host.FindObject(go => go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // No list of tags is checked here. Unity throws for a tag that is not defined in its
            // tag manager.
            return Host.FindObject(go => go.tag == tag);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int resumeFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = this, routine = routine };
            if (Host.Step(co)) Host.coroutines.Add(co);
            return co;
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time });
        }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        [NonSerialized] Vector3 localEuler;

        public Transform parent { get { return parentTransform; } }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            float angle = eulerAngles.z;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            // Only the position and the z angle are kept here, and localScale is left as it was.
            // Unity keeps world rotation and scale too, so under a scaled parent the world scale
            // changes here but not in Unity.
            if (worldPositionStays)
            {
                position = world;
                eulerAngles = new Vector3(0f, 0f, angle);
            }
        }

        Vector3 lossyScale
        {
            get
            {
                if (parentTransform == null) return localScale;
                Vector3 p = parentTransform.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        static Vector2 Rotate(Vector2 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad;
            float cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
            return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
        }

        public Vector3 position
        {
            get
            {
                // Only the parent's z angle and its x and y scale are applied here, and z is added
                // without scaling. Unity applies the full 3D rotation and scale.
                if (parentTransform == null) return localPosition;
                Vector3 s = parentTransform.lossyScale;
                Vector2 offset = Rotate(new Vector2(localPosition.x * s.x, localPosition.y * s.y), parentTransform.eulerAngles.z);
                Vector3 p = parentTransform.position;
                return new Vector3(p.x + offset.x, p.y + offset.y, p.z + localPosition.z);
            }
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 p = parentTransform.position;
                Vector3 s = parentTransform.lossyScale;
                Vector2 offset = Rotate(new Vector2(value.x - p.x, value.y - p.y), -parentTransform.eulerAngles.z);
                localPosition = new Vector3(offset.x / s.x, offset.y / s.y, value.z - p.z);
            }
        }

        public Vector3 eulerAngles
        {
            get { return parentTransform == null ? localEuler : parentTransform.eulerAngles + localEuler; }
            set { localEuler = parentTransform == null ? value : value - parentTransform.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        public Vector3 right
        {
            get { Vector2 r = Rotate(new Vector2(1f, 0f), eulerAngles.z); return new Vector3(r.x, r.y, 0f); }
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Transform Find(string childName)
        {
            // Only direct children are matched by exact name. Unity's Find also follows paths such
            // as "a/b" down the hierarchy.
            foreach (Transform child in children)
                if (child.name == childName) return child;
            return null;
        }

        internal void CopyLocal(Transform from)
        {
            localPosition = from.localPosition;
            localScale = from.localScale;
            localEuler = from.localEuler;
        }
    }
}
