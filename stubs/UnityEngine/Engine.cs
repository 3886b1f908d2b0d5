// Stand-in for the Unity engine: the player loop (host API for the Player), object registry, lifecycle, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly Stack<List<Component>> deferred = new Stack<List<Component>>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Tuple<string, bool, AsyncOperation>> loads = new List<Tuple<string, bool, AsyncOperation>>();

        /// Seconds of game time per frame (unscaled); FixedUpdate runs every Time.fixedDeltaTime within it.
        public static float FrameStep = 1f / 30f;
        /// When true, Run keeps pace with the wall clock (so network replies can arrive between frames).
        public static bool RealTime;
        /// Set by Application.Quit.
        public static bool QuitRequested { get; set; }

        // ---- scenes (host API) ----
        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }
        /// A scene whose roots are one object per behaviour type, named after the type.
        public static void RegisterScene(string name, params Type[] rootBehaviours)
        {
            RegisterScene(name, () => { foreach (Type t in rootBehaviours) new GameObject(t.Name).AddComponent(t); });
        }

        /// Loads a registered scene now: destroys what DontDestroyOnLoad does not keep (unless additive),
        /// builds the scene, fills placeholders, then Awake/OnEnable.
        public static bool LoadScene(string name, bool additive = false)
        {
            Action build;
            if (name == null || !scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            if (!additive)
                foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
            var before = new HashSet<GameObject>(objects);
            BeginDefer();
            try { build(); } catch (Exception e) { Debug.LogException(e); }
            var made = objects.Where(g => !before.Contains(g)).ToList();
            foreach (GameObject g in made) g.placeholder = true;
            foreach (GameObject g in made) if (g.transform.parent == null || before.Contains(g.transform.parent.gameObject)) Placeholders.Fill(g);
            if (!additive) { Application.loadedLevelName = name; Time.levelLoadTime = Time.time; }
            EndDefer();
            return true;
        }
        internal static AsyncOperation QueueLoad(string name, bool additive)
        {
            var op = new AsyncOperation();
            loads.Add(Tuple.Create(name, additive, op));
            return op;
        }

        // ---- frames (host API) ----
        /// One frame in Unity's order: Start, FixedUpdate and physics per fixed step, Update, coroutines,
        /// Invoke timers, animation/particle time, LateUpdate, due Destroy calls, queued scene loads.
        public static void Step()
        {
            Time.BeginFrame(FrameStep);
            Input.BeginFrame();
            RunStarts();
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f && Time.fixedDeltaTime > 0)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                ForEach("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }
            RunStarts();
            ForEach("Update");
            Coroutines.Run();
            Invokes.Run();
            foreach (GameObject g in objects.ToList())
                if (g.activeInHierarchy) foreach (Component c in g.components.ToList()) (c as ITick)?.Tick(Time.deltaTime);
            ForEach("LateUpdate");
            RunDestroyQueue();
            foreach (var l in loads.ToList())
            {
                loads.Remove(l);
                LoadScene(l.Item1, l.Item2);
                l.Item3.isDone = true;
            }
        }
        /// Runs frames for the given game time; with RealTime, at the wall clock's pace.
        public static void Run(float seconds)
        {
            var clock = Stopwatch.StartNew();
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameStep - 1e-4));
            for (int i = 1; i <= frames && !QuitRequested; i++)
            {
                Step();
                int ahead = (int)(i * FrameStep * 1000 - clock.ElapsedMilliseconds);
                if (RealTime && ahead > 0) Thread.Sleep(ahead);
            }
        }

        // ---- registry and lifecycle ----
        internal static void Register(GameObject g) { if (!g.isAsset) objects.Add(g); }
        internal static GameObject[] SceneObjects() { return objects.ToArray(); }

        internal static void BeginDefer() { deferred.Push(new List<Component>()); }
        internal static void EndDefer() { foreach (Component c in deferred.Pop()) Wake(c); }

        internal static void ComponentAdded(Component c)
        {
            if (c.go.isAsset) return;
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (deferred.Count > 0) deferred.Peek().Add(c);
            else Wake(c);
        }
        static void Wake(Component c)
        {
            if (c.destroyed || c.awoken || !c.go.activeInHierarchy) return;
            c.awoken = true;
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnEnable");
        }
        static bool Pending(Component c) { return deferred.Any(l => l.Contains(c)); }

        internal static void ActivationChanged(GameObject root)
        {
            bool active = root.activeInHierarchy;
            foreach (Transform t in Subtree(root.transform).ToList())
                foreach (Component c in t.gameObject.components.ToList())
                {
                    if (c.destroyed) continue;
                    var mb = c as MonoBehaviour;
                    if (active)
                    {
                        if (!c.awoken) { if (!Pending(c)) Wake(c); }
                        else if (mb != null && mb.enabled) Call(mb, "OnEnable");
                    }
                    else if (mb != null && mb.awoken)
                    {
                        if (mb.enabled) Call(mb, "OnDisable");
                        mb.StopAllCoroutines();
                    }
                }
        }
        // The root and the descendants whose own active flags let the change reach them.
        static IEnumerable<Transform> Subtree(Transform t)
        {
            yield return t;
            foreach (Transform c in t.children.ToList())
                if (c.gameObject.activeSelf) foreach (Transform d in Subtree(c)) yield return d;
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.started && mb.awoken && mb.enabled && !mb.destroyed && mb.go.activeInHierarchy)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
        }
        static void ForEach(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.started && mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, message);
        }
        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToList()) if (!mb.destroyed && mb.awoken) Call(mb, message, args);
        }

        /// Calls a message method (any access level) if the behaviour has it; exceptions are logged.
        /// A message that returns IEnumerator runs as a coroutine.
        internal static object Call(MonoBehaviour mb, string message, params object[] args)
        {
            var m = Messages.Find(mb.GetType(), message, args.Length);
            if (m == null) return null;
            try
            {
                object r = m.Invoke(mb, args.Length == 0 ? null : args);
                // Any message that returns IEnumerator becomes a coroutine here, Update included,
                // while Unity rejects an Update that is a coroutine with a script error.
                if (r is IEnumerator e) Coroutines.Start(mb, e, null);
                return r;
            }
            catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        /// SendMessage: every behaviour of the object that has the method; true if any had it.
        internal static bool Send(GameObject g, string message, object value)
        {
            if (g == null || !g.activeInHierarchy) return false;
            bool any = false;
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed) continue;
                var m = Messages.Find(mb.GetType(), message, value != null ? 1 : 0) ?? Messages.Find(mb.GetType(), message, value != null ? 0 : 1);
                if (m == null) continue;
                any = true;
                int n = m.GetParameters().Length;
                object arg = value ?? (n == 1 && m.GetParameters()[0].ParameterType.IsValueType ? Activator.CreateInstance(m.GetParameters()[0].ParameterType) : null);
                Call(mb, message, n == 0 ? new object[0] : new[] { arg });
            }
            return any;
        }

        // ---- destruction ----
        internal static void QueueDestroy(Object o, float at) { destroyQueue.Add(new KeyValuePair<Object, float>(o, at)); }
        static void RunDestroyQueue()
        {
            foreach (var e in destroyQueue.ToList())
                if (e.Value <= Time.time) { destroyQueue.Remove(e); DestroyNow(e.Key); }
        }
        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject g) DestroyObject(g);
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c) DestroyComponent(c, c.go != null && c.go.activeInHierarchy);
            else o.destroyed = true;
        }
        static void DestroyObject(GameObject g)
        {
            bool active = g.activeInHierarchy;
            foreach (Component c in g.components.ToList()) if (!(c is Transform)) DestroyComponent(c, active);
            foreach (Transform child in g.transform.children.ToList()) DestroyObject(child.gameObject);
            g.transform.Unlink();
            g.transform.destroyed = true;
            g.destroyed = true;
            objects.Remove(g);
        }
        static void DestroyComponent(Component c, bool active)
        {
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.awoken && active && mb.enabled) Call(mb, "OnDisable");
                if (mb.awoken) Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
                Invokes.Cancel(mb, null);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            c.go?.components.Remove(c);
        }

    }

    internal interface ITick { void Tick(float deltaTime); }
}
