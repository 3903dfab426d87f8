// Stand-in for the Unity engine (UnityEngine): the player loop, MonoBehaviour lifecycle, coroutines, Invoke and scene loading.
//
// Host API (what the start and the tests call; Unity itself has no such class):
//   EngineLoop.RunFrame(deltaTime)             runs one frame: Time advances by deltaTime (scaled by Time.timeScale); then
//                                              pending level loads, Start (once, before the first Update), Update, coroutines
//                                              and due Invokes, LateUpdate, WaitForEndOfFrame coroutines, due Destroys.
//   EngineLoop.RunFrame()                      the same with the real time elapsed since the previous frame (at most 0.25 s).
//   EngineLoop.RegisterScene(name, typeof(C))  a scene whose content is a GameObject named `name` holding component C,
//                                              its serialized fields filled with blank placeholders; when the game loads it
//                                              (Application.LoadLevelAdditiveAsync) it also holds a UI Root with an Anchor.
//   EngineLoop.RegisterScene(name, Action)     a scene built by the action.
//   EngineLoop.Declare(file, path, types)      what the scene or prefab file (a registered scene's name, or a Resources path)
//   EngineLoop.Declare(file, path, length)     holds at a field path ("Type.Field.Field") that a blank can't guess: an array
//                                              of one placeholder component of each type, in order, or of that many elements.
//   EngineLoop.LoadScene(name)                 loads a registered scene now (additively, as the boot scene comes in).
//   Resources.RootPath                         the folder Resources.Load reads text assets from.
//   Application.platform / dataPath / persistentDataPath / streamingAssetsPath are settable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (go == null || !go.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive.");
                return null;
            }
            var c = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(c);
            c.Step();
            return c;
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = EngineLoop.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }));
        }

        // By name: the coroutines whose iterator method has that name.
        public void StopCoroutine(string methodName) { foreach (var c in Mine()) if (c.method == methodName) c.Stop(); }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Mine()) if (c.root == routine) c.Stop(); }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.Stop(); }
        public void StopAllCoroutines() { foreach (var c in Mine()) c.Stop(); }
        IEnumerable<Coroutine> Mine() => EngineLoop.coroutines.Where(c => c.owner == this).ToArray();

        public void Invoke(string methodName, float time) => EngineLoop.invokes.Add(new EngineLoop.Invocation { owner = this, method = methodName, due = Time.time + time });
        public void CancelInvoke() => EngineLoop.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string methodName) => EngineLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> doneCheck;
        public bool isDone => doneCheck == null || doneCheck();
        public float progress => isDone ? 1f : 0f;
        public int priority;
        public bool allowSceneActivation = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string method;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, atEndOfFrame;
        object wait; float until; int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner; root = routine; stack.Push(routine);
            var n = routine.GetType().Name; // compiler-made iterator classes are named <Method>d__N
            method = n.StartsWith("<") && n.IndexOf('>') > 1 ? n.Substring(1, n.IndexOf('>') - 1) : n;
        }

        internal void Stop() { done = true; EngineLoop.coroutines.Remove(this); }

        internal bool Ready
        {
            get
            {
                switch (wait)
                {
                    case WaitForSeconds _: return Time.time >= until && Time.frameCount > frame;
                    case WWW w: return w.isDone;
                    case AsyncOperation a: return a.isDone;
                    case Coroutine c: return c.done;
                    default: return Time.frameCount > frame;
                }
            }
        }

        internal void Step()
        {
            while (!done)
            {
                var top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return;
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count > 0) continue;
                    Stop();
                    // A coroutine waiting on this one resumes at once, as in Unity.
                    foreach (var w in EngineLoop.coroutines.ToArray()) if (w.wait == this && !w.done) w.Step();
                    return;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                wait = y; frame = Time.frameCount; atEndOfFrame = y is WaitForEndOfFrame && EngineLoop.inFrame;
                if (y is WaitForSeconds s) until = Time.time + s.seconds;
                return;
            }
        }
    }

    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<Action> pendingLoads = new List<Action>();
        internal static bool inFrame, levelLoad;

        internal class Invocation { public MonoBehaviour owner; public string method; public float due; }

        public static void RegisterScene(string name, Type sceneComponent) => scenes[name] = () =>
        {
            var go = new GameObject(name) { file = name };
            go.SetActive(false);
            Placeholders.Fill(go.AddComponent(sceneComponent), 0);
            // A scene the game moves to holds its NGUI root beside the content (the boot scene makes its own):
            // a UI Root on the project's scene UI layer with an Anchor.
            if (levelLoad)
            {
                var ui = new GameObject("UI Root") { layer = LayerMask.NameToLayer("SceneUI") };
                ui.AddComponent<UIRoot>();
                ui.transform.SetParent(go.transform, false);
                new GameObject("Anchor").AddComponent<UIAnchor>().transform.SetParent(ui.transform, false);
            }
            go.SetActive(true);
        };
        public static void RegisterScene(string name, Action setup) => scenes[name] = setup;

        // What a scene or prefab file holds that a blank can't guess, by file name and field path (Type.Field...): component types, a length, or an object's active state.
        internal static readonly Dictionary<(string file, string path), object> declared = new Dictionary<(string, string), object>();
        public static void Declare(string file, string fieldPath, params Type[] componentTypes) => declared[(file, fieldPath)] = componentTypes;
        public static void Declare(string file, string fieldPath, int length) => declared[(file, fieldPath)] = length;
        public static void Declare(string file, string fieldPath, bool active) => declared[(file, fieldPath)] = active;
        public static bool IsSceneRegistered(string name) => name != null && scenes.ContainsKey(name);

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var setup)) { Debug.LogError($"Level '{name}' couldn't be loaded: it is not registered."); return; }
            Application.loadedLevelName = name;
            setup();
        }

        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        static double lastFrame;

        // One frame advancing time by the real time elapsed since the previous frame.
        public static void RunFrame()
        {
            double now = clock.Elapsed.TotalSeconds;
            RunFrame((float)Math.Min(now - lastFrame, 0.25));
        }

        public static void RunFrame(float deltaTime)
        {
            lastFrame = clock.Elapsed.TotalSeconds;
            inFrame = true;
            try
            {
                Time.frameCount++;
                Time.deltaTime = deltaTime * Time.timeScale;
                Time.time += Time.deltaTime;
                Time.realtimeSinceStartup += deltaTime;

                foreach (var load in pendingLoads.ToArray()) { pendingLoads.Remove(load); load(); }

                foreach (var b in behaviours.ToArray()) StartNow(b);
                foreach (var b in behaviours.ToArray()) if (b.started && Runs(b)) Call(b, "Update");
                foreach (var c in coroutines.ToArray()) if (!c.done && !c.atEndOfFrame && Live(c) && c.Ready) c.Step();
                foreach (var i in invokes.ToArray())
                {
                    if (i.due > Time.time) continue;
                    invokes.Remove(i);
                    if (i.owner != null && i.owner.go.activeInHierarchy) Call(i.owner, i.method);
                }
                foreach (var b in behaviours.ToArray()) if (b.started && Runs(b)) Call(b, "LateUpdate");
                foreach (var c in coroutines.ToArray()) if (!c.done && c.atEndOfFrame && Live(c)) c.Step();
                foreach (var d in destroyQueue.ToArray())
                    if (d.at <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            }
            finally { inFrame = false; }
        }

        internal static void StartNow(MonoBehaviour b)
        {
            if (!b.started && Runs(b)) { b.started = true; if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e); }
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabledSelf && b.go.activeInHierarchy;
        static bool Live(Coroutine c)
        {
            if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.Stop(); return false; }
            return true;
        }

        // Lifecycle methods are found as Unity finds them: by name, public or not, anywhere in the class chain.
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
            return methods[key] = m;
        }

        internal static object Call(MonoBehaviour b, string name)
        {
            var m = FindMethod(b.GetType(), name, 0);
            if (m == null) return null;
            try { return m.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // A message goes to the method taking the value if there is one (or if no value was sent and none takes nothing).
        internal static bool CallMessage(MonoBehaviour b, string name, object value)
        {
            var m0 = FindMethod(b.GetType(), name, 0);
            var m1 = FindMethod(b.GetType(), name, 1);
            if (m1 != null && (value == null ? m0 == null : m1.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
            {
                try { m1.Invoke(b, new[] { value }); } catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return true;
            }
            if (m0 == null) return false;
            Call(b, name);
            return true;
        }

        // Awake once, then OnEnable when enabled, for a behaviour whose GameObject just became active.
        internal static void Activate(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabledSelf && !b.destroyed && b.go.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            foreach (var g in Subtree(go).ToArray())
                if (g == go || g.activeSelfFlag)
                    foreach (var c in g.components.ToArray())
                    {
                        if (!(c is MonoBehaviour b) || b.destroyed) continue;
                        if (now) Activate(b);
                        else
                        {
                            foreach (var co in coroutines.ToArray()) if (co.owner == b) co.Stop();
                            if (b.awoken && b.enabledSelf) Call(b, "OnDisable");
                        }
                    }
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (var t in go.transform.children.ToArray())
                if (t.go.activeSelfFlag) foreach (var g in Subtree(t.go)) yield return g;
        }

        internal static void QueueDestroy(Object obj, float t) => destroyQueue.Add((obj, Time.time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var all = go.SelfAndDescendants(true).ToList();
                if (go.activeInHierarchy)
                    foreach (var g in all) foreach (var c in g.components) if (c is MonoBehaviour b && b.enabledSelf && b.awoken && g.activeInHierarchy) Call(b, "OnDisable");
                foreach (var g in all) foreach (var c in g.components) if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.parentT = null;
                foreach (var g in all) { Forget(g); foreach (var c in g.components) Forget(c); }
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    if (b.enabledSelf && b.go.activeInHierarchy) Call(b, "OnDisable");
                    Call(b, "OnDestroy");
                }
                c.go.components.Remove(c);
                Forget(c);
            }
            else if (!(obj is Transform)) obj.destroyed = true;
        }

        static void Forget(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g) objects.Remove(g);
            if (o is MonoBehaviour b)
            {
                behaviours.Remove(b);
                foreach (var co in coroutines.ToArray()) if (co.owner == b) co.Stop();
                invokes.RemoveAll(i => i.owner == b);
            }
        }

        // Live objects of a type: GameObjects, or components, on active GameObjects (all of them when includeAll).
        internal static IEnumerable<Object> Find(Type type, bool includeAll)
        {
            foreach (var g in objects.ToArray())
            {
                if (!includeAll && !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (var c in g.components.ToArray()) if (type.IsInstanceOfType(c)) yield return c;
            }
        }
    }
}
