// Stand-in for the Unity engine: objects, components and the scene's object list. Not Unity's code;
// written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        internal virtual bool alive { get { return !destroyed; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.alive;
            bool bNull = b is null || !b.alive;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (!(obj is null)) EngineHost.QueueDestroy(obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be passed here, because a component fails this cast and
            // throws. Unity instead clones the component's whole object and returns the matching
            // component on the copy.
            GameObject source = (GameObject)original;
            GameObject clone = GameObject.Clone(source, null);
            clone.name = source.name + "(Clone)";
            clone.transform.position = source.transform.position;
            clone.transform.rotation = source.transform.rotation;
            GameObject.AwakeAll(clone);
            return clone;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = (GameObject)Instantiate((Object)original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone as T;
        }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();

        readonly List<Component> components = new List<Component>();
        bool _active = true;
        internal bool keepOnLoad;
        internal bool asset;

        public string tag = "Untagged";
        public int layer;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool inScene { get { return alive && !transform.root.gameObject.asset; } }

        public void SetActive(bool value)
        {
            _active = value;
            // Only Awake runs, and only once for each script. This stub calls no OnEnable on
            // activation and no OnDisable on SetActive(false), unlike Unity, which calls both when
            // activity changes.
            if (value && activeInHierarchy) AwakeAll(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            // Awake runs at once, as in Unity, but Unity then also calls OnEnable on the new
            // script, which this stub does not.
            if (activeInHierarchy && inScene && c is MonoBehaviour mb) mb.RunAwake();
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t && c.alive) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.Where(c => c.alive).OfType<T>().ToArray();
        }

        internal List<Component> Components { get { return components; } }

        internal void RemoveComponent(Component c) { components.Remove(c); }

        /// <summary>Calls the named method on every script of this object, as the engine's messages do.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>()) EngineHost.Call(mb, methodName, value);
        }

        public static GameObject Find(string name)
        {
            // Matches only the whole name. Unity also accepts a slash-separated path such as
            // parent/child, which finds nothing here unless some object carries that exact name.
            return all.FirstOrDefault(g => g.name == name && g.inScene && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag no object carries gives an empty array here, and null from
            // FindGameObjectWithTag. Unity throws when the tag is not defined in the project.
            return all.Where(g => g.tag == tag && g.inScene && g.activeInHierarchy).ToArray();
        }

        internal static void AwakeAll(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) mb.RunAwake();
            foreach (Transform child in go.transform.children.ToArray()) AwakeAll(child.gameObject);
        }

        /// <summary>Copies an object with its components' field values and its children.</summary>
        internal static GameObject Clone(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, parent, map);
            foreach (var pair in map)
            {
                if (!(pair.Value is Component c)) continue;
                for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && !(o is null) && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                    }
                }
            }
            return clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name) { tag = source.tag, layer = source.layer, _active = source._active };
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.SetParent(parent, false);
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || !c.alive) continue;
                Component copy = c.CloneFor(clone);
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, clone.transform, map);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        internal override bool alive { get { return !destroyed && gameObject.alive; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        public T[] GetComponents<T>() where T : class { return gameObject.GetComponents<T>(); }

        internal virtual Component CloneFor(GameObject owner)
        {
            // MemberwiseClone copies every field, private and unserialized ones included, and
            // leaves arrays and lists shared between source and copy. Unity copies only serialized
            // fields and gives the clone its own arrays and lists.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        /// <summary>Work the engine does for this component each frame.</summary>
        internal virtual void EngineUpdate() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void RunAwake()
        {
            if (awoken) return;
            awoken = true;
            EngineHost.Call(this, "Awake");
        }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = false;
            copy.started = false;
            return copy;
        }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)EngineHost.FindMethod(GetType(), methodName).Invoke(this, null);
            return EngineHost.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { EngineHost.StopCoroutines(this, c => c.methodName == methodName); }

        public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutines(this, c => c.routine == routine); }

        public void StopAllCoroutines() { EngineHost.StopCoroutines(this, c => true); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, methodName = methodName, next = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.invokes.RemoveAll(i => i.owner == this && i.methodName == methodName);
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return _parent; } set { SetParent(value, true); } }

        public Transform root { get { return _parent is null ? this : _parent.root; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Looks only at direct children, by exact name. Unity's Transform.Find also follows a
        /// slash-separated path such as a/b down several levels.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n && c.alive); }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetAsLastSibling()
        {
            if (_parent is null) return;
            _parent.children.Remove(this);
            _parent.children.Add(this);
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
            Vector3 ps = p is null ? Vector3.one : p.lossyScale;
            localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
        }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public Vector3 lossyScale
        {
            get { return _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return _parent is null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent is null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent is null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }

        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public void SetPositionAndRotation(Vector3 p, Quaternion r)
        {
            position = p;
            rotation = r;
        }

        public void Translate(Vector3 translation) { position += rotation * translation; }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir);
        }
    }

    public class RectTransform : Transform { }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal float resumeAt;
        internal int lastFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
