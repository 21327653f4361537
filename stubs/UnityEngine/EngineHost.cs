// Stand-in for the Unity engine's player loop (host side, not Unity API): it keeps the objects,
// calls the scripts' messages by name, runs frames (FixedUpdate, Update, Invoke, coroutines,
// LateUpdate, end-of-frame destroys and scene loads) and lets the host press keys, load scenes
// from a build list with registered scene builders, and make prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float repeat; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static List<MonoBehaviour> pendingAwake;
        static object pendingLoad;
        static AsyncOperation pendingOperation;
        static double fixedAccumulator;

        public static readonly List<string> buildList = new List<string>();
        public static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
        public static readonly List<string> openedUrls = new List<string>();
        public static readonly List<Exception> exceptions = new List<Exception>();
        public static int frameCount { get; private set; }
        public static Scene activeScene;

        /// <summary>Destroys every object and returns the engine, PlayerPrefs and the libraries to a new run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); nextFrame.Clear();
            sceneBuilders.Clear(); buildList.Clear(); openedUrls.Clear(); exceptions.Clear();
            pendingAwake = null; pendingLoad = null; pendingOperation = null; fixedAccumulator = 0;
            frameCount = 0; activeScene = new Scene(-1, "");
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Physics2D.ignored.Clear();
            Screen.width = 1280; Screen.height = 720;
            layers.Clear();
            layers["Default"] = 0; layers["UI"] = 5; layers["Player"] = 8; layers["Ground"] = 9; layers["Bottom"] = 10;
            Social.Active = null;
            LibraryState.Reset();
        }

        public static void RegisterScene(string name, Action builder) { sceneBuilders[name] = builder; }

        /// <summary>Loads a scene at once (the host's first scene); scripts' loads wait for the frame's end.</summary>
        public static void LoadScene(object scene) { pendingLoad = scene; LoadPending(); }

        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        public static void Press(KeyCode key) { Input.Press(key); }
        public static void Release(KeyCode key) { Input.Release(key); }

        public static void Run(float seconds)
        {
            int frames = Mathf.RoundToInt(seconds / Time.frameStep);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Runs frames until the condition holds or the seconds of game time pass; waits a little for the network between frames.</summary>
        public static bool RunUntil(Func<bool> condition, float seconds = 10f)
        {
            for (int i = 0; i < seconds / Time.frameStep; i++)
            {
                if (condition()) return true;
                Frame();
                if (WWW.pending > 0) System.Threading.Thread.Sleep(2);
            }
            return condition();
        }

        public static void Frame()
        {
            frameCount++;
            Time.BeginFrame();
            foreach (Action a in nextFrame.ToList()) { nextFrame.Remove(a); Guard(a); }
            StartPending();
            fixedAccumulator += Time.frameStep * Time.timeScale;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Broadcast("FixedUpdate");
                Time.inFixedStep = false;
            }
            StartPending();
            Broadcast("Update");
            RunInvokes();
            RunCoroutines();
            Broadcast("LateUpdate");
            Input.EndFrame();
            foreach (var d in destroys.ToList())
            {
                if (d.Value > Time.timeAsDouble + 1e-6) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            if (pendingLoad != null) LoadPending();
        }

        internal static void Later(Action action) { nextFrame.Add(action); }

        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed); }

        static void Broadcast(string message)
        {
            foreach (GameObject go in objects.ToList())
            {
                if (!go.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.started && mb.enabledFlag && !mb.destroyed && go.activeInHierarchy) Call(mb, message);
            }
        }

        static void StartPending()
        {
            while (true)
            {
                List<MonoBehaviour> due = objects.Where(g => g.activeInHierarchy)
                    .SelectMany(g => g.components.OfType<MonoBehaviour>())
                    .Where(m => m.awoken && !m.started && m.enabledFlag).ToList();
                if (due.Count == 0) return;
                foreach (MonoBehaviour mb in due)
                {
                    if (mb.started || !mb.isActiveAndEnabled) continue;
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        // ---- messages ----
        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            string key = type.FullName + "." + name + "/" + argc;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && !m.IsGenericMethod)
                    .OrderBy(m => m.GetParameters().Length == argc ? 0 : 1)
                    .FirstOrDefault(m => m.GetParameters().Length <= argc);
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a message on a script by name, whatever its access, as the engine does; an exception is logged, not thrown.</summary>
        public static bool Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return false;
            object result = null;
            Guard(() => result = m.Invoke(mb, args.Take(m.GetParameters().Length).ToArray()));
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
            return true;
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                exceptions.Add(e);
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        // ---- lifecycle ----
        internal static bool IsRunning(Behaviour b) { return b.enabledFlag && b.gameObject.activeInHierarchy && !b.destroyed; }

        internal static List<Behaviour> Running(GameObject go)
        {
            return Hierarchy(go).SelectMany(g => g.components.OfType<Behaviour>()).Where(IsRunning).ToList();
        }

        static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Hierarchy(child.gameObject)) yield return g;
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(new List<MonoBehaviour> { mb });
        }

        internal static void ActiveChanged(GameObject go, List<Behaviour> before)
        {
            List<Behaviour> after = Running(go);
            foreach (MonoBehaviour mb in before.Except(after).OfType<MonoBehaviour>())
                if (mb.awoken) Call(mb, "OnDisable");
            if (!go.activeInHierarchy)
                coroutines.RemoveAll(c => Hierarchy(go).Contains(c.owner.gameObject));
            Wake(Hierarchy(go).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(m => !m.awoken || after.Except(before).Contains(m)).ToList());
        }

        internal static void EnabledChanged(Behaviour b, bool was)
        {
            if (!(b is MonoBehaviour mb) || !mb.awoken || was == IsRunning(b)) return;
            Call(mb, was ? "OnDisable" : "OnEnable");
        }

        /// <summary>Awake (once) then OnEnable (when enabled), deferred while a scene or a clone is being built.</summary>
        static void Wake(List<MonoBehaviour> list)
        {
            if (pendingAwake != null) { pendingAwake.AddRange(list); return; }
            foreach (MonoBehaviour mb in list)
            {
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                if (mb.enabledFlag && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
            }
        }

        static void Build(Action builder)
        {
            List<MonoBehaviour> outer = pendingAwake;
            pendingAwake = new List<MonoBehaviour>();
            List<MonoBehaviour> built;
            try { builder(); }
            finally { built = pendingAwake; pendingAwake = outer; }
            Wake(built.Distinct().Where(m => !m.awoken).ToList());
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            destroys.Add(new KeyValuePair<Object, double>(obj, Time.timeAsDouble + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.Where(c => !(c is Transform)).ToList()) DestroyNow(c);
                go.transform.parent = null;
                go.destroyed = go.transform.destroyed = true;
                objects.Remove(go);
                return;
            }
            Component comp = (Component)obj;
            if (comp is Transform) { DestroyNow(comp.gameObject); return; }
            if (comp is MonoBehaviour mb && mb.awoken)
            {
                if (IsRunning(mb)) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
            }
            comp.destroyed = true;
            comp.gameObject.components.Remove(comp);
            coroutines.RemoveAll(c => c.owner == comp);
            invokes.RemoveAll(i => i.owner == comp);
        }

        // ---- scenes ----
        internal static AsyncOperation RequestLoad(object scene)
        {
            pendingLoad = scene;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        static void LoadPending()
        {
            object scene = pendingLoad;
            AsyncOperation op = pendingOperation;
            pendingLoad = null; pendingOperation = null;
            // A scene not found in buildList still destroys every root object that is neither
            // persistent nor an asset, and it still makes a new active scene. That scene is empty
            // unless a builder is registered under its name. Unity instead logs an error and keeps
            // the current scene.
            int index = scene is int i ? i : buildList.IndexOf((string)scene);
            string name = scene is string s ? s : (index >= 0 && index < buildList.Count ? buildList[index] : "");
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.persistent && !g.asset).ToList())
                DestroyNow(go);
            destroys.RemoveAll(d => d.Key.destroyed);
            activeScene = new Scene(index, name);
            Action builder;
            if (sceneBuilders.TryGetValue(name, out builder)) Build(builder);
            if (op != null) op.isDone = true;
        }

        // ---- clones ----
        internal static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Build(() =>
            {
                copy = CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            });
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.active = source.active;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = go.AddComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform);
            return go;
        }

        /// <summary>Copies what the engine serializes: public fields of scripts, all state of engine components; references inside the clone point into it.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                // Unlike Unity's serialization, private fields marked SerializeField are not
                // copied here and public fields marked NonSerialized are. A list or array held in
                // a field is shared by the original and the clone instead of being rebuilt as a
                // new instance for the clone. Only references to engine Objects inside the cloned
                // tree are pointed at their copies.
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (engine ? BindingFlags.NonPublic : 0);
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (f.IsInitOnly) continue;
                    object value = f.GetValue(from);
                    Object mapped;
                    if (value is Object o && map.TryGetValue(o, out mapped)) value = mapped;
                    f.SetValue(to, value);
                }
            }
        }

        // ---- Invoke and coroutines ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.timeAsDouble + time, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in invokes.OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(inv) || inv.due > Time.timeAsDouble + 1e-6 || inv.owner.destroyed) continue;
                if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
                Call(inv.owner, inv.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) { c.done = true; coroutines.Remove(c); return; }
            object wait = c.routine.Current;
            c.frame = frameCount;
            c.wait = wait;
            if (wait is WaitForSeconds w) c.resumeAt = Time.timeAsDouble + w.seconds;
            else if (wait is IEnumerator nested) c.wait = StartCoroutine(c.owner, nested);
        }

        static bool Ready(Coroutine c)
        {
            if (c.frame == frameCount) return false;
            switch (c.wait)
            {
                case WaitForSeconds _: return Time.timeAsDouble + 1e-6 >= c.resumeAt;
                case CustomYieldInstruction y: return !y.keepWaiting;
                case AsyncOperation op: return op.isDone;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!coroutines.Contains(c)) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (Ready(c)) Step(c);
            }
        }
    }
}
