// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform and the
// MonoBehaviour base): the tree, the life of a behaviour and its coroutines, run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string object_name;
        internal bool destroyed;

        public virtual string name { get { return object_name; } set { object_name = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool a_null = ReferenceEquals(a, null) || a.destroyed;
            bool b_null = ReferenceEquals(b, null) || b.destroyed;
            if (a_null || b_null) return a_null && b_null;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            // A component given here destroys its whole object, unlike Unity, which removes just
            // that component.
            if (obj is GameObject go) Engine.pending_destroy.Add(go);
            else if (obj is Component c) Engine.pending_destroy.Add(c.gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            // The root of the tree is kept even when a child is given, where Unity keeps only root
            // objects and warns for a child.
            go.transform.root_object().kept_across_loads = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            GameObject copy = source.clone(new Dictionary<Object, Object>());
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            Engine.refresh(copy);
            return original is Component ? copy.GetComponent(original.GetType()) as T : copy as T;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Component found = go.GetComponent(type);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal bool active_self = true;
        internal bool kept_across_loads;
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to
            // objects outside the UI.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active_self; } }
        public bool activeInHierarchy
        {
            get { return active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active_self == value) return;
            active_self = value;
            Engine.refresh(this);
        }

        /// <summary>The first live object of that name; "a/b" finds b among a's children.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.objects)
            {
                if (go.name != path[0] || !go.activeInHierarchy) continue;
                Transform found = path.Length == 1 ? go.transform : go.transform.Find(string.Join("/", path, 1, path.Length - 1));
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.refresh(this);
            return c;
        }

        internal GameObject clone(Dictionary<Object, Object> map)
        {
            // Each child copy also gets "(Clone)" added, unlike Unity, which renames only the
            // root, so Find by the child names fails inside a copy.
            GameObject copy = new GameObject(name + "(Clone)");
            copy.tag = tag;
            copy.active_self = active_self;
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localRotation = transform.localRotation;
            List<Component> added = new List<Component>();
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component cc = c.copy_to(copy);
                copy.components.Add(cc);
                map[c] = cc;
                added.Add(cc);
            }
            foreach (Transform child in transform.children)
                child.gameObject.clone(map).transform.set_parent(copy.transform, false);
            foreach (Component cc in added)
                cc.remap(map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual Component copy_to(GameObject go)
        {
            // Every field is copied, private and unserialized ones too, where Unity's Instantiate
            // copies only serialized fields.
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }

        // References to objects inside the cloned tree point at their copies, as Instantiate does.
        internal void remap(Dictionary<Object, Object> map)
        {
            // Only fields that hold an object directly are remapped; references inside lists or
            // arrays still point into the original tree, while Unity remaps serialized ones.
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object to)) f.SetValue(this, to);
        }
    }

    public class Transform : Component
    {
        Transform parent_transform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parent_transform; }
            set { set_parent(value, true); }
        }

        internal void set_parent(Transform new_parent, bool keep_world_position)
        {
            Vector3 world = position;
            if (parent_transform != null) parent_transform.children.Remove(this);
            parent_transform = new_parent;
            if (new_parent != null) new_parent.children.Add(this);
            if (keep_world_position) position = world;
            Engine.refresh(gameObject);
        }

        internal GameObject root_object()
        {
            return parent_transform == null ? gameObject : parent_transform.root_object();
        }

        public Vector3 position
        {
            // Parent rotation and scale are not applied: a child at local (1,0,0) under a parent
            // at (1,0,0) with scale 2 is at (2,0,0) here and at (3,0,0) in Unity.
            get { return parent_transform == null ? localPosition : parent_transform.position + localPosition; }
            set { localPosition = parent_transform == null ? value : value - parent_transform.position; }
        }

        public Quaternion rotation
        {
            get { return parent_transform == null ? localRotation : parent_transform.rotation * localRotation; }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        public Transform Find(string path)
        {
            Transform at = this;
            foreach (string part in path.Split('/'))
            {
                at = at.children.Find(c => c.name == part);
                if (at == null) return null;
            }
            return at;
        }

        /// <summary>
        /// Moves along world axes, while Unity's Translate with no space given moves along the
        /// object's own axes.
        /// </summary>
        public void Translate(Vector3 translation) { position = position + translation; }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        bool is_enabled = true;
        public virtual bool enabled
        {
            get { return is_enabled; }
            set { is_enabled = value; if (this is MonoBehaviour) Engine.refresh(gameObject); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        internal override Component copy_to(GameObject go)
        {
            MonoBehaviour c = (MonoBehaviour)base.copy_to(go);
            c.awoken = c.live = c.started = false;
            return c;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
                throw new UnityException("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.advance(c);
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.RemoveAll(c => c.routine == routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time });
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resume_at;
        internal long yielded_frame;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
