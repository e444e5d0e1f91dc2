// Stand-in for the engine's player loop (not the engine itself): the host program registers a builder
// for each scene and the prefabs, then runs frames with Step. Only this class is the stand-in's own
// API; everything else in stubs/ follows the engine's names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        public static int FrameCount;
        public static bool QuitRequested;
        /// <summary>Lines printed by audio and analytics, in order; the host drains it.</summary>
        public static List<string> Output = new List<string>();
        /// <summary>Every Debug.LogError message since the last Reset.</summary>
        public static List<string> Errors = new List<string>();
        public static string ResourcesFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>The engine's script execution order: lower runs its Update first.</summary>
        public static Dictionary<string, int> ExecutionOrder = new Dictionary<string, int> { { "csInputs", -100 } };

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static int building;
        static string pendingScene;
        internal static string activeScene = "";

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        public static void RegisterPrefab(string path, Func<GameObject> make)
        {
            building++;
            GameObject go;
            try { go = make(); }
            finally { building--; }
            foreach (Transform t in go.transform.Tree())
            {
                t.gameObject.isAsset = true;
                objects.Remove(t.gameObject);
                t.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => behaviours.Remove(b));
            }
            prefabs[path] = go;
        }

        public static void LoadScene(string name) { pendingScene = name; }

        public static void Press(KeyCode k) { Input.next.Add(k); }
        public static void Release(KeyCode k) { Input.next.Remove(k); }
        public static void PressButton(string name) { Input.nextButtons.Add(name); }
        public static void ReleaseButton(string name) { Input.nextButtons.Remove(name); }

        public static List<GameObject> RootObjects()
        {
            return objects.Where(o => !o.destroyed && o.transform.parent == null).ToList();
        }

        public static T FindObject<T>() where T : Object { return (T)FindObject(typeof(T)); }
        public static Object FindObject(Type t)
        {
            foreach (GameObject go in objects.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Component c = go.GetComponent(t);
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>Destroys every object, clears input, output and time (scenes and prefabs stay).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go, false);
            Compact();
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
            Output.Clear(); Errors.Clear();
            Input.Clear();
            pendingScene = null; activeScene = "";
            FrameCount = 0; Time.time = 0; QuitRequested = false;
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Step()
        {
            // Every frame lasts exactly FrameTime, unlike Unity's measured frames: the first Step
            // runs at time 0, the second at 1/30 s, the fourth at 0.1 s.
            Time.time = FrameCount * FrameTime;
            FrameCount++;
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                DoLoadScene(name);
            }
            Input.NextFrame();
            // Re-sorted every frame by the class names in ExecutionOrder; OrderBy is stable, so
            // scripts of equal order keep the order they were added in, where Unity gives no such
            // order.
            List<MonoBehaviour> list = behaviours.OrderBy(b => Order(b)).ToList();
            foreach (MonoBehaviour b in list)
                if (!b.started && b.awoken && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in list)
                if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            RunCoroutines();
            foreach (MonoBehaviour b in list)
                if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList()) DestroyNow(d.obj, false);
            destroyQueue.RemoveAll(d => d.at <= Time.time);
            Compact();
        }

        static int Order(MonoBehaviour b)
        {
            int o;
            return ExecutionOrder.TryGetValue(b.GetType().Name, out o) ? o : 0;
        }

        static void DoLoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: no builder is registered.");
                return;
            }
            foreach (GameObject go in RootObjects().Where(r => !r.keepOnLoad)) DestroyNow(go, false);
            Compact();
            activeScene = name;
            int first = objects.Count;
            building++;
            try { build(); }
            finally { building--; }
            foreach (GameObject go in objects.Skip(first).ToList())
                if (!go.destroyed && go.activeInHierarchy) AwakeObject(go);
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || c.gameObject.isAsset) return;
            behaviours.Add(b);
            if (building == 0 && c.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
        }

        static void AwakeObject(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken || b.destroyed || !go.activeInHierarchy) continue;
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        internal static void AwakeTree(GameObject root)
        {
            if (building > 0 || root.isAsset) return;
            foreach (Transform t in root.transform.Tree().ToList())
                if (t.gameObject.activeInHierarchy) AwakeObject(t.gameObject);
        }

        internal static void StopTreeCoroutines(GameObject root)
        {
            HashSet<GameObject> tree = new HashSet<GameObject>(root.transform.Tree().Select(t => t.gameObject));
            StopCoroutines(c => tree.Contains(c.owner.gameObject));
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Method(Type type, string name)
        {
            MethodInfo m;
            if (!methods.TryGetValue((type, name), out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = m;
            }
            return m;
        }

        internal static void Call(Component c, string name)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (m == null) return;
            try
            {
                object r = m.Invoke(c, null);
                // Any message found that returns an IEnumerator starts as a coroutine, Awake and
                // Update included, whereas Unity does this for Start but not for Awake or Update.
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(which).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        /// <summary>Runs the coroutine to its next yield and notes when it resumes.</summary>
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    more = false;
                    c.stack.Clear();
                }
                if (c.done) return;
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                else if (y is Coroutine other) c.stack.Push(WaitFor(other));
                else c.resumeAt = Time.time + FrameTime / 2;
                return;
            }
        }

        static IEnumerator WaitFor(Coroutine other)
        {
            while (!other.done) yield return null;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (Time.time >= c.resumeAt) Advance(c);
            }
        }

        // ---- destroying ----

        internal static void QueueDestroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            destroyQueue.Add((obj, Time.time + t));
        }

        static readonly HashSet<Transform> parentsToTidy = new HashSet<Transform>();

        /// <summary>Destroys at once; compact false leaves the lists to be tidied by one Compact
        /// after a batch, so a large board is cleared in one pass.</summary>
        internal static void DestroyNow(Object obj, bool compact = true)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            // Destroying a Transform takes its whole GameObject with it, where Unity refuses to
            // destroy a Transform and logs an error; all of this happens at once, OnDestroy
            // included, as with DestroyImmediate rather than Destroy.
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.Tree().ToList())
                {
                    foreach (Component c in t.gameObject.components) Kill(c);
                    t.gameObject.destroyed = true;
                }
                if (go.transform.parent != null) parentsToTidy.Add(go.transform.parent);
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject, compact);
            else if (obj is Component c) { Kill(c); c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
            if (compact) Compact();
        }

        static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            StopCoroutines(c => c.owner.destroyed);
            foreach (Transform p in parentsToTidy) p.children.RemoveAll(t => t.gameObject.destroyed);
            parentsToTidy.Clear();
        }

        static void Kill(Component c)
        {
            if (c is MonoBehaviour b && b.awoken && !c.destroyed) Call(b, "OnDestroy");
            c.destroyed = true;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) throw new ArgumentException("Instantiate: nothing to copy");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try
            {
                copy = CopyTree(src, parent, map);
                copy.name = src.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            }
            finally { building--; }
            if (parent == null)
            {
                copy.transform.localPosition = src.transform.position;
                copy.transform.localRotation = src.transform.rotation;
            }
            foreach (Transform t in copy.transform.Tree().ToList())
                if (t.gameObject.activeInHierarchy) AwakeObject(t.gameObject);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.SetActive(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            ((RectTransform)go.transform).sizeDelta = ((RectTransform)src.transform).sizeDelta;
            foreach (Component c in src.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType());
                    n.gameObject = go;
                    go.components.Add(n);
                    if (n is MonoBehaviour) behaviours.Add((MonoBehaviour)n);
                    map[c] = n;
                }
            foreach (Transform child in src.transform.children.ToList())
                if (!child.gameObject.destroyed) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            // Every instance field is copied, private and non-serialized ones included, whereas
            // Unity's Instantiate copies only serialized fields and leaves the rest at their
            // defaults.
            for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
            if (dst is MonoBehaviour b) { b.awoken = false; b.started = false; }
            dst.OnCloned();
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            if (v is Events.UnityEventBase e) return e.Copy();
            if (v is Array a)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in l) n.Add(CopyValue(x, map));
                return n;
            }
            // Any other reference, such as a dictionary or an instance of a plain class, ends up
            // shared by original and copy; Unity deep-copies a serializable class and does not
            // copy a dictionary at all.
            return v;
        }
    }
}
