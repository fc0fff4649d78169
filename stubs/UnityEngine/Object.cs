// Stand-in for the Unity engine: objects, components and the behaviours' lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Clones the whole hierarchy with its components; references to objects inside the
        /// original hierarchy are pointed at their clones. The clone is an active scene object.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneObjects(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from)
                    CopyFields(from, (Component)pair.Value, map);
            clone.transform.SetParent(parent);
            clone.EnableTree();
            return (T)map[original];
        }

        static GameObject CloneObjects(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name);
            clone.tag = source.tag;
            clone.activeSelf = source.activeSelf;
            map[source] = clone;
            foreach (Component c in source.components)
            {
                Component copy = c is Transform ? clone.ReplaceTransform(c.GetType())
                    : clone.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneObjects(child.gameObject, map).transform.SetParent(clone.transform);
            return clone;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform t)
            {
                ((Transform)to).TakeOver(t, false);
                return;
            }
            if (from is Behaviour b)
                ((Behaviour)to).enabled = b.enabled;
            // Copies every instance field, private and non-serialized ones included, unlike Unity,
            // which clones only serialized fields and leaves the rest at their initial values.
            for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object clone))
                return clone;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // Anything that is neither an object in the cloned hierarchy nor an array is shared
            // with the original, so a List or another class instance is the same object in both;
            // Unity instead copies serialized lists and classes.
            return value;
        }

        /// <summary>
        /// Destroys the object at the end of the frame, or after t seconds.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (t <= 0f)
                Player.pendingDestroys.Add(obj);
            else
                Player.Schedule(Time.time + t, () => Player.pendingDestroys.Add(obj));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // Marks the root of the target's hierarchy even when the target is a child, unlike
            // Unity, which applies DontDestroyOnLoad only to root objects and warns for any other.
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool isAsset;
        internal bool dontDestroyOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Player.objects.Add(this);
        }

        /// <summary>
        /// Stand-in only: makes an asset (a prefab) rather than a scene object. It and its
        /// children get no lifecycle calls and no tag search finds them; their clones are scene
        /// objects.
        /// </summary>
        public static GameObject CreateAsset(string name)
        {
            var asset = new GameObject(name);
            asset.isAsset = true;
            return asset;
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public string tag { get; set; } = "Untagged";

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool InScene
        {
            get { return !transform.root.gameObject.isAsset && !destroyed; }
        }

        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            activeSelf = value;
            if (!before && activeInHierarchy)
                EnableTree();
        }

        internal void EnableTree()
        {
            if (!InScene || !activeInHierarchy)
                return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && mb.enabled)
                    mb.onEnable?.Invoke();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.EnableTree();
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
                mb.BindLifecycle();
            return c;
        }

        internal Transform ReplaceTransform(Type type)
        {
            var t = (Transform)Activator.CreateInstance(type, true);
            t.gameObject = this;
            t.TakeOver((Transform)components[0], true);
            components[0] = t;
            return t;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(Transform).IsAssignableFrom(typeof(T)))
                return (T)(Component)ReplaceTransform(typeof(T));
            if ((typeof(UI.Graphic).IsAssignableFrom(typeof(T)) || typeof(T) == typeof(Canvas)) && !(transform is RectTransform))
                ReplaceTransform(typeof(RectTransform));
            var c = (T)Attach(new T());
            if (c is MonoBehaviour mb && InScene && activeInHierarchy)
                mb.onEnable?.Invoke();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            CollectInChildren(found);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found)
        {
            if (!activeInHierarchy)
                return;
            foreach (Component c in components)
                if (c is T t)
                    found.Add(t);
            foreach (Transform child in transform.children)
                child.gameObject.CollectInChildren(found);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.objects.FindAll(g => g.tag == tag && g.InScene && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal Action start, update, onEnable;

        internal bool Running
        {
            get { return enabled && gameObject.InScene && gameObject.activeInHierarchy; }
        }

        /// <summary>
        /// Binds only Start, Update and OnEnable, so Awake, OnDisable and OnDestroy are never
        /// called here, unlike in Unity.
        /// </summary>
        internal void BindLifecycle()
        {
            start = Bind("Start");
            update = Bind("Update");
            onEnable = Bind("OnEnable");
        }

        Action Bind(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return m == null ? null : (Action)Delegate.CreateDelegate(typeof(Action), this, m);
        }

        /// <summary>
        /// Runs the routine to its first yield now; it resumes after a WaitForSeconds, or on the
        /// next frame for any other yield, while this object is alive and active.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine };
            Step(co);
            return co;
        }

        void Step(Coroutine co)
        {
            if (!this || !gameObject.activeInHierarchy || !co.routine.MoveNext())
                return;
            // Any yield other than WaitForSeconds, a nested coroutine included, resumes on the
            // next frame; Unity instead waits for a yielded coroutine to finish.
            float wake = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            Player.Schedule(wake, () => Step(co), Time.frameCount + 1);
        }

        public void Invoke(string methodName, float time)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            Player.Schedule(Time.time + time, () => { if (this) m.Invoke(this, null); });
        }

        public static void print(object message)
        {
            // Writes to standard error, whereas Unity's print logs through Debug.Log.
            Console.Error.WriteLine(message);
        }
    }
}
