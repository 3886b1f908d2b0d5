// Stand-in for the Unity engine: message lookup by reflection, the coroutine scheduler and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> cache = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // The most derived method of that name and parameter count, at any access level.
        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            var key = Tuple.Create(type, name, parameters);
            MethodInfo m;
            if (cache.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(Flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters && !x.IsGenericMethodDefinition);
            return cache[key] = m;
        }
        internal static MethodInfo Find(Type type, string name, bool withArgument)
        {
            return Find(type, name, withArgument ? 1 : 0) ?? Find(type, name, withArgument ? 0 : 1);
        }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = name };
            all.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            c.steppedFrame = Time.frameCount;
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { Debug.LogException(e); c.done = true; return; }
            object y = c.routine.Current;
            c.waitingFor = y is IEnumerator inner ? Start(c.owner, inner, null) : y;
            if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
        }

        // After Update: null and other values wait one frame; the rest until their condition holds.
        static bool Ready(Coroutine c)
        {
            object y = c.waitingFor;
            if (c.steppedFrame == Time.frameCount) return false;
            if (y is WaitForSeconds) return Time.time >= c.resumeAt;
            if (y is Coroutine n) return n.done;
            if (y is AsyncOperation a) return a.isDone;
            if (y is WWW www) return www.isDone;
            // Any other yielded value resumes after one frame; in Unity, WaitForEndOfFrame resumes
            // later in the same frame and WaitForFixedUpdate after the next fixed update.
            return true;
        }

        internal static void Run()
        {
            foreach (Coroutine c in all.ToList())
            {
                if (c.done) continue;
                if (c.owner.destroyed) { c.done = true; continue; }
                if (Ready(c)) Advance(c);
            }
            all.RemoveAll(c => c.done);
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in all) if (c.owner == (object)owner && which(c)) c.done = true;
        }
    }

    internal static class Invokes
    {
        class Entry { public MonoBehaviour owner; public string name; public float at, rate; public bool cancelled; }
        static readonly List<Entry> all = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string name, float delay, float rate)
        {
            all.Add(new Entry { owner = owner, name = name, at = Time.time + delay, rate = rate });
        }
        internal static void Cancel(MonoBehaviour owner, string name)
        {
            foreach (Entry e in all) if (e.owner == (object)owner && (name == null || e.name == name)) e.cancelled = true;
        }
        internal static bool Any(MonoBehaviour owner, string name)
        {
            return all.Any(e => !e.cancelled && e.owner == (object)owner && (name == null || e.name == name));
        }
        internal static void Run()
        {
            foreach (Entry e in all.ToList())
            {
                if (e.cancelled || e.owner.destroyed) { e.cancelled = true; continue; }
                if (Time.time < e.at) continue;
                if (e.rate < 0) e.cancelled = true;
                else e.at = Math.Max(e.at + e.rate, e.rate > 0 ? 0 : Time.time + 1e-4f);
                if (Messages.Find(e.owner.GetType(), e.name, 0) == null)
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
                else Engine.Call(e.owner, e.name);
            }
            all.RemoveAll(e => e.cancelled);
        }
    }
}
