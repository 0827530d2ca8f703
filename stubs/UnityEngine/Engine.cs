// Plain stand-in for the Unity player loop and the host's side of it: scene loading, frames of
// 1/60 s, messages found by name, coroutines, Invoke, delayed destruction, a plain 2D overlap test,
// and the host's input (tap, drag, swipe). The example and the tests drive it; src/ never calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        static readonly List<Func<bool>> tickers = new List<Func<bool>>();
        static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        static readonly HashSet<string> contacts = new HashSet<string>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int pendingLoad = -1;
        static float fixedTime;

        /// <summary>Every line the game and the stand-ins printed since the last Reset.</summary>
        public static readonly List<string> Output = new List<string>();
        /// <summary>Exceptions thrown by scripts; the loop logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool Echo = true;

        public static void Print(string line)
        {
            Output.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        // ---------------------------------------------------------------- host side
        public static void RegisterScene(int index, Action build) { scenes[index] = build; }
        internal static void RequestLoad(int index) { pendingLoad = index; }

        public static void LoadScene(int index)
        {
            foreach (GameObject go in roots.ToArray())
                if (!go.keepOnLoad) DestroyNow(go);
            Application.loadedLevel = index;
            scenes[index]();
        }

        /// <summary>Destroys every object, kept ones included, and clears the loop's state.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); behaviours.Clear(); coroutines.Clear(); timers.Clear(); tickers.Clear();
            destroys.Clear(); contacts.Clear(); Output.Clear(); Errors.Clear();
            Time.time = 0; Time.frameCount = 0; fixedTime = 0; pendingLoad = -1; Time.timeScale = 1;
            Input.Clear();
        }

        public static void Run(float seconds)
        {
            int frames = Mathf.CeilToInt(seconds / FrameTime - 0.001f);
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            Time.frameCount++;
            // Every frame advances scaled game time by exactly 1/60 s, whatever real time has
            // passed, unlike Unity, which measures each frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.started && b.awoken && b.isActiveAndEnabled)
                {
                    b.started = true;
                    object r = Call(b, "Start");
                    if (r is IEnumerator e) StartCoroutine(b, e);
                }
            // The fixed step is a hard-coded 0.02 s of scaled time, and each rigidbody moves right
            // after each FixedUpdate pass. At 1/60 s a frame, frame 1 (0.0167 s) runs no step and
            // frame 2 (0.0333 s) runs one, so about five frames in six run one step.
            while (fixedTime + 0.02f <= Time.time)
            {
                fixedTime += 0.02f;
                Broadcast("FixedUpdate");
                foreach (Rigidbody body in Components<Rigidbody>()) body.Step(0.02f);
            }
            // Trigger overlaps are tested once a frame, after all fixed steps, not inside each
            // physics step as in Unity.
            Triggers();
            Broadcast("Update");
            RunCoroutines(false);
            foreach (var t in timers.ToArray())
                if (t.Key <= Time.time) { timers.Remove(t); Guard(t.Value); }
            foreach (Func<bool> tick in tickers.ToArray())
                if (!tick()) tickers.Remove(tick);
            Broadcast("LateUpdate");
            RunCoroutines(true);
            foreach (var d in destroys.ToArray())
                if (d.Key <= Time.time) { destroys.Remove(d); DestroyNow(d.Value); }
            if (pendingLoad >= 0) { int level = pendingLoad; pendingLoad = -1; LoadScene(level); }
            Input.EndFrame();
        }

        /// <summary>Taps the first active object of that name that takes a tap.</summary>
        public static bool Tap(string name)
        {
            foreach (GameObject go in AllObjects().Where(g => g.name == name && g.activeInHierarchy).ToList())
            {
                UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>();
                Collider2D col = go.GetComponent<Collider2D>();
                bool clicked = button != null && button.interactable && button.enabled;
                bool mouse = col != null && col.enabled;
                if (!clicked && !mouse) continue;
                Input.Press();
                if (mouse)
                    foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
                        foreach (Component c in go.components.ToArray())
                            if (c is MonoBehaviour mb && mb.isActiveAndEnabled) Call(mb, m);
                if (clicked) Guard(() => button.onClick.Invoke());
                return true;
            }
            return false;
        }

        /// <summary>Holds the mouse and moves it dx pixels over the given seconds.</summary>
        public static void Drag(float dx, float seconds)
        {
            int frames = Math.Max(1, Mathf.CeilToInt(seconds / FrameTime));
            Input.Hold(true);
            for (int i = 0; i < frames; i++) { Input.Move(dx / frames); Step(); }
            Input.Hold(false);
            Step();
        }

        /// <summary>A one-finger swipe of dx pixels, seen by both the touch and the mouse input.</summary>
        public static void Swipe(float dx)
        {
            Input.Hold(true, true);
            Step();
            Input.Swipe(dx);
            Step();
            Input.Hold(false);
            Step();
        }

        public static GameObject Find(string name)
        {
            GameObject found = null;
            foreach (GameObject go in AllObjects())
                if (go.name == name) { if (go.activeInHierarchy) return go; if (found == null) found = go; }
            return found;
        }

        /// <summary>Every active Text and TextMesh with its object's name.</summary>
        public static List<KeyValuePair<string, string>> Texts()
        {
            var list = new List<KeyValuePair<string, string>>();
            foreach (GameObject go in AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is UnityEngine.UI.Text t) list.Add(new KeyValuePair<string, string>(go.name, t.text));
                    if (c is TextMesh m) list.Add(new KeyValuePair<string, string>(go.name, m.text));
                }
            }
            return list;
        }

        /// <summary>Runs the action on a later frame; the stand-ins answer this way.</summary>
        public static void Later(Action action, float seconds = 0)
        {
            timers.Add(new KeyValuePair<float, Action>(Time.time + Math.Max(seconds, FrameTime / 2), action));
        }

        public static void AddTicker(Func<bool> tick) { tickers.Add(tick); }

        // ---------------------------------------------------------------- objects
        public static IEnumerable<GameObject> AllObjects()
        {
            var stack = new Stack<Transform>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        public static IEnumerable<T> Components<T>() where T : Component
        {
            foreach (GameObject go in AllObjects().ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is T t) yield return t;
        }

        internal static void Activate(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                if (b is MonoBehaviour mb) Call(mb, "Awake");
            }
            if (b.enabledFlag && !b.enabledCalled && b.gameObject.activeInHierarchy)
            {
                b.enabledCalled = true;
                if (b is MonoBehaviour mb) Call(mb, "OnEnable");
            }
        }

        internal static void Deactivate(Behaviour b, bool objectOff = false)
        {
            if (!b.enabledCalled) return;
            b.enabledCalled = false;
            if (b is MonoBehaviour mb)
            {
                Call(mb, "OnDisable");
                if (objectOff) StopCoroutines(mb);
            }
        }

        internal static void ActivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Activate(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelfFlag) ActivateTree(child.gameObject);
        }

        internal static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b) Deactivate(b, true);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelfFlag) DeactivateTree(child.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is Behaviour b) Deactivate(b, true);
                c.gameObject.components.Remove(c);
                Forget(c);
                return;
            }
            if (go.activeInHierarchy) DeactivateTree(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform); else roots.Remove(go);
            var stack = new Stack<GameObject>();
            stack.Push(go);
            while (stack.Count > 0)
            {
                GameObject g = stack.Pop();
                g.destroyed = true;
                foreach (Component c in g.components) Forget(c);
                foreach (Transform child in g.transform.children) stack.Push(child.gameObject);
            }
        }

        static void Forget(Component c)
        {
            if (c is MonoBehaviour dying && dying.awoken) Call(dying, "OnDestroy");
            c.destroyed = true;
            if (c is MonoBehaviour mb) { behaviours.Remove(mb); StopCoroutines(mb); }
        }

        /// <summary>Copies a tree with its components and field values; references inside it point at the copy.</summary>
        internal static GameObject Clone(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(source, parent, map, true);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            return root;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, bool isRoot)
        {
            GameObject copy = new GameObject(source.name);
            // The copy's root starts inactive and Clone calls no Awake or OnEnable. This differs
            // from Unity's Instantiate, whose copy keeps the source's active state and awakes at
            // once. Children keep their own flags.
            copy.activeSelfFlag = isRoot ? false : source.activeSelfFlag;
            copy.tag = source.tag;
            if (parent != null) copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                if (n is MonoBehaviour mb) behaviours.Add(mb);
                if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
                map[c] = n;
            }
            foreach (Transform child in source.transform.children.ToArray())
                CloneTree(child.gameObject, copy.transform, map, false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Every instance field is copied, private ones too, and values stay shared, so a List
            // field ends up as the same list in both objects. Unity's Instantiate copies only
            // serialized fields and gives the copy its own lists.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
                    f.SetValue(to, v);
                }
        }

        // ---------------------------------------------------------------- messages
        internal static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (messages.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (name == "OnTriggerEnter2D" || name == "OnCollisionEnter" ? 1 : 0));
            messages[key] = m;
            return m;
        }

        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = mb.Message(name);
            if (m == null) return null;
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
        }

        static void Broadcast(string name)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled) Call(b, name);
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
            catch (Exception e) { Fail(e); }
        }

        static void Fail(Exception e)
        {
            Errors.Add(e);
            Print("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---------------------------------------------------------------- coroutines and Invoke
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Coroutine only = null)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == (object)owner && (only == null || c == only)) { c.done = true; coroutines.Remove(c); }
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Fail(e); more = false; }
            if (!more) { c.done = true; coroutines.Remove(c); return; }
            c.waitFor = c.routine.Current;
            c.resumeFrame = Time.frameCount + 1;
            if (c.waitFor is WaitForSeconds w) c.resumeTime = Time.time + w.seconds;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            // A frame takes real time on a device; a request in flight gets a little of it.
            if (coroutines.Any(c => c.waitFor is AsyncOperation op && !op.isDone)) System.Threading.Thread.Sleep(1);
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || !coroutines.Contains(c)) continue;
                object w = c.waitFor;
                bool ready;
                if (w is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame) ready = false;
                else if (w is WaitForSeconds) ready = Time.time >= c.resumeTime - 0.0001f;
                else if (w is Coroutine other) ready = other.done;
                else if (w is AsyncOperation op) ready = op.isDone;
                else ready = Time.frameCount >= c.resumeFrame;
                if (ready) Advance(c);
            }
        }

        internal static void Invoke(MonoBehaviour mb, string method, float time)
        {
            Later(() => { if (mb) { MethodInfo m = FindMessage(mb.GetType(), method); m.Invoke(mb, null); } }, time);
        }

        // ---------------------------------------------------------------- 2D overlaps
        static void Triggers()
        {
            List<Collider2D> all = Components<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<string>();
            foreach (Collider2D a in all)
            {
                MonoBehaviour[] listeners = a.gameObject.components.OfType<MonoBehaviour>()
                    .Where(m => m.isActiveAndEnabled && m.Message("OnTriggerEnter2D") != null).ToArray();
                if (listeners.Length == 0) continue;
                foreach (Collider2D b in all)
                {
                    if (b.gameObject == a.gameObject || !a.Overlaps(b)) continue;
                    // Only the scripts on a's object hear of the overlap, and neither isTrigger
                    // nor rigidbodies are checked. There is no stay or exit message. A pair keyed
                    // by hash codes gets one enter per unbroken overlap, and separating for one
                    // frame lets it enter again.
                    string key = a.GetHashCode() + ":" + b.GetHashCode();
                    now.Add(key);
                    if (contacts.Contains(key)) continue;
                    foreach (MonoBehaviour m in listeners)
                        if (a.enabled && b.enabled && b.gameObject.activeInHierarchy) Call(m, "OnTriggerEnter2D", b);
                }
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }
    }
}
