// Stand-in for the Unity player loop: the scene's objects, the order of MonoBehaviour
// messages, coroutines, end-of-frame destruction and scene loading. Headless; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static IDictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string activeScene = "";
        internal static string pendingScene;
        /// <summary>Scenes loaded so far, so the host can tell that a command loaded one.</summary>
        internal static int sceneLoads;
        internal static bool building;
        internal static int buildingPrefab;

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static void Unregister(GameObject go) { objects.Remove(go); }
        internal static List<GameObject> SceneObjects() { return new List<GameObject>(objects); }

        internal static void MakeAsset(GameObject go)
        {
            go.isAsset = true;
            objects.Remove(go);
            foreach (MonoBehaviour mb in go.Behaviours()) behaviours.Remove(mb);
        }

        internal static void Reset()
        {
            foreach (GameObject go in SceneObjects()) if (go.transform.parent == null) go.DestroyNow();
            objects.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            pendingScene = null;
            activeScene = "";
            building = false;
            Time.time = 0;
            Time.frameCount = 0;
        }

        internal static void LoadSceneNow(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in SceneObjects()) if (go.transform.parent == null) go.DestroyNow();
            activeScene = name;
            sceneLoads++;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) mb.Activate();
            }
        }

        private static MonoBehaviour[] Running()
        {
            return behaviours.FindAll(mb => mb.enabledState).ToArray();
        }

        /// <summary>One frame; a UI event (a click) is handled after Start, as the EventSystem does.</summary>
        internal static void Frame(Action uiEvent = null)
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Running())
            {
                if (!mb.started && mb.enabledState) { mb.started = true; mb.SendEngineMessage("Start"); }
            }
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it zero or more
            // times per frame, once for each fixed time step that the elapsed time holds.
            foreach (MonoBehaviour mb in Running()) if (mb.started) mb.SendEngineMessage("FixedUpdate");
            if (uiEvent != null) uiEvent();
            foreach (MonoBehaviour mb in Running()) if (mb.started) mb.SendEngineMessage("Update");
            foreach (MonoBehaviour mb in Running())
            {
                foreach (Coroutine co in mb.coroutines.ToArray())
                {
                    if (mb.enabledState && !co.done && co.Ready()) co.Step();
                }
            }
            foreach (MonoBehaviour mb in Running()) if (mb.started) mb.SendEngineMessage("LateUpdate");
            EndOfFrame();
        }

        internal static void EndOfFrame()
        {
            foreach (Object o in pendingDestroy.ToArray()) Object.DestroyImmediate(o);
            pendingDestroy.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadSceneNow(name);
            }
            Input.EndFrame();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private float resumeTime;
        private Coroutine waitingFor;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            if (waitingFor != null && !waitingFor.done) return false;
            return Time.time + 1e-4f >= resumeTime;
        }

        internal void Step()
        {
            waitingFor = null;
            while (stack.Count > 0 && !done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; stack.Clear(); }
                if (!more) { if (stack.Count > 0) stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                if (current is Coroutine co) { waitingFor = co; resumeTime = Time.time; return; }
                if (current is WaitForSeconds w) { resumeTime = Time.time + w.seconds; return; }
                // Any other yielded value, null included, resumes one frame later, whereas Unity
                // gives WaitForEndOfFrame, WaitForFixedUpdate and CustomYieldInstruction their own
                // timing.
                resumeTime = Time.time + Time.deltaTime;
                return;
            }
            done = true;
            owner.coroutines.Remove(this);
        }
    }

    /// <summary>Object.Instantiate: a deep copy of a hierarchy, references inside it remapped.</summary>
    internal static class Instantiator
    {
        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
        {
            GameObject source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            bool wasBuilding = Engine.building;
            Engine.building = true;
            GameObject clone;
            try
            {
                clone = CloneObject(source, map, pairs);
                clone.name = source.name + "(Clone)";
                foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
                if (parent != null) clone.transform.SetParent(parent, false);
                if (position.HasValue) clone.transform.position = position.Value;
                if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            }
            finally { Engine.building = wasBuilding; }
            if (!Engine.building && !clone.isAsset && clone.activeInHierarchy)
            {
                foreach (GameObject go in clone.transform.SubtreeObjects())
                {
                    foreach (MonoBehaviour mb in go.Behaviours()) if (go.activeInHierarchy) mb.Activate();
                }
            }
            return (T)map[original];
        }

        private static GameObject CloneObject(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            if (!src.activeSelf) dst.SetActive(false);
            dst.layer = src.layer;
            dst.tag = src.tag;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            if (src.transform is RectTransform rs) ((RectTransform)dst.transform).sizeDelta = rs.sizeDelta;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component copy;
                if (c.GetType().Assembly == typeof(Component).Assembly)
                {
                    copy = (Component)c.CloneShallow();
                    if (copy is MonoBehaviour mb) mb.ResetEngineState();
                }
                else
                {
                    copy = (Component)Activator.CreateInstance(c.GetType(), true);
                }
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
                dst.AddComponentInstance(copy);
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject childCopy = CloneObject(child.gameObject, map, pairs);
                childCopy.transform.SetParent(dst.transform, false);
            }
            return dst;
        }

        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool builtIn = src.GetType().Assembly == typeof(Component).Assembly;
            for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly) continue;
                    if (!builtIn && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    // A field that holds a Dictionary, or any class that is not a generic list or
                    // an array, is copied by reference, so the clone and the original share it.
                    // Unity's Instantiate copies only serializable values: it deep-copies
                    // [Serializable] classes and leaves a Dictionary field as its initializer made
                    // it.
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                Object mapped;
                if (map.TryGetValue(o, out mapped)) return mapped;
                // Unity's Instantiate keeps pointing at the same Material, whereas this stub gives
                // the clone its own copy.
                if (o is Material m) return new Material(m);
                return o;
            }
            if (value is Events.UnityEventBase e) return e.CloneRemapped(map);
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
