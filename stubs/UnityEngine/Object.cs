// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): a plain headless replacement so the project's scripts can run
// without the Unity player. Not Unity's code; written from how the project calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Headless imitation of Unity's object model. The == operator and the bool conversion treat
    /// destroyed objects as null. GameObjects keep an ordered component list with the Transform
    /// first. MonoBehaviours get Awake, OnEnable and OnDisable through reflection, cached per type
    /// and message name, as activity or enabled state changes. Objects built inside Prefab.Create
    /// are assets that are not registered with Engine and get no messages. Destroy only queues the
    /// object in Engine.pendingDestroy, while DestroyImmediate and DestroyNow deactivate
    /// behaviours, detach the subtree from its parent and mark its objects and components
    /// destroyed.
    /// </summary>
    public class Object
    {
        private string objectName;
        [NonSerialized] internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal Object CloneShallow() { return (Object)MemberwiseClone(); }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiator.Instantiate(original, null, null, null);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiator.Instantiate(original, null, null, parent);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiator.Instantiate(original, position, rotation, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Instantiator.Instantiate(original, position, rotation, parent);
        }

        /// <summary>Destroys at the end of the current frame, as Unity does.</summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) Engine.pendingDestroy.Add(obj);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        private bool active = true;
        internal bool isAsset;
        internal readonly List<Component> components = new List<Component>();
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            SetTransform(rect ? new RectTransform() : new Transform());
            isAsset = Engine.buildingPrefab > 0;
            if (!isAsset) Engine.Register(this);
            foreach (Type t in components)
            {
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
            }
        }

        private void SetTransform(Transform t)
        {
            if (transform != null)
            {
                t.CopyHierarchyFrom(transform);
                components.Remove(transform);
            }
            t.gameObject = this;
            components.Insert(0, t);
            transform = t;
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.active) return false;
                }
                return !destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            bool now = activeInHierarchy;
            if (was == now || isAsset || Engine.building) return;
            foreach (GameObject go in transform.SubtreeObjects())
            {
                foreach (MonoBehaviour mb in go.Behaviours())
                {
                    if (now && go.activeInHierarchy) mb.Activate();
                    else if (!now) mb.Deactivate();
                }
            }
        }

        internal List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in components) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            return AddComponentInstance(c);
        }
        internal Component AddComponentInstance(Component c)
        {
            if (c is Transform t) { SetTransform(t); return t; }
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                if (!isAsset) Engine.behaviours.Add(mb);
                if (!isAsset && !Engine.building && activeInHierarchy) mb.Activate();
            }
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) { mb.Deactivate(); Engine.behaviours.Remove(mb); }
            components.Remove(c);
            c.destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            foreach (GameObject go in transform.SubtreeObjects())
            {
                if (includeInactive || go.activeInHierarchy) list.AddRange(go.GetComponents<T>());
            }
            return list.ToArray();
        }

        /// <summary>Finds an active object by name, or by a path such as "Canvas/Title".</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in Engine.SceneObjects())
                {
                    if (root.transform.parent != null || root.name != parts[0]) continue;
                    Transform t = root.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (GameObject go in transform.SubtreeObjects())
            {
                foreach (MonoBehaviour mb in go.Behaviours()) { mb.Deactivate(); Engine.behaviours.Remove(mb); }
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
            foreach (GameObject go in transform.SubtreeObjects())
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
                Engine.Unregister(go);
            }
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && !go.isAsset && !Engine.building && go.activeInHierarchy)
                {
                    if (value) mb.Activate(); else mb.Deactivate();
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool enabledState;
        [NonSerialized] internal bool started;
        [NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

        internal void ResetEngineState()
        {
            awoken = false; enabledState = false; started = false; coroutines = new List<Coroutine>();
        }

        internal void Activate()
        {
            if (!awoken) { awoken = true; SendEngineMessage("Awake"); }
            if (enabled && !enabledState && go.activeInHierarchy && !destroyed)
            {
                enabledState = true;
                SendEngineMessage("OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (!enabledState) return;
            enabledState = false;
            // Setting enabled to false on a behaviour also clears its coroutines here. In Unity,
            // coroutines stop when the GameObject is deactivated or the behaviour is destroyed,
            // but keep running when only the behaviour is disabled.
            coroutines.Clear();
            SendEngineMessage("OnDisable");
        }

        private static readonly Dictionary<string, MethodInfo> messageCache = new Dictionary<string, MethodInfo>();

        internal void SendEngineMessage(string message)
        {
            MethodInfo method;
            string key = GetType().FullName + "." + message;
            lock (messageCache)
            {
                if (!messageCache.TryGetValue(key, out method))
                {
                    for (Type t = GetType(); t != null && method == null; t = t.BaseType)
                    {
                        method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    }
                    messageCache[key] = method;
                }
            }
            if (method == null) return;
            try
            {
                object result = method.Invoke(this, null);
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy || go.isAsset)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines) co.done = true;
            coroutines.Clear();
        }
    }

    /// <summary>
    /// Stand-in only: a prefab asset. Objects made inside Create's scope are assets: not in the
    /// scene, given no messages and not found by Find; Instantiate copies them into the scene.
    /// </summary>
    public static class Prefab
    {
        public static GameObject Create(string name, params Type[] components)
        {
            Engine.buildingPrefab++;
            try { return new GameObject(name, components); }
            finally { Engine.buildingPrefab--; }
        }
    }
}
