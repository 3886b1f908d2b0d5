// Stand-in for the Unity engine: Instantiate's deep copy, following Unity's serialization rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Engine and plugin stand-ins keep their state in plain fields: those are copied whole.
        internal static bool IsStandIn(Type t) { return t.Assembly == typeof(Object).Assembly || t.Assembly.GetName().Name == "Plugins"; }

        // Unity serializes public fields and [SerializeField] ones, not [NonSerialized]/static/readonly.
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType);
        }
        internal static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(t.GetGenericArguments()[0]);
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);
        }

        internal static Object Instantiate(Object original)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object o = original.ShallowCopy();
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            Engine.BeginDefer();
            GameObject copy = CopyTree(src, null, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            copy.name = src.name + "(Clone)";
            if (src.isAsset) Placeholders.Fill(copy);
            Engine.EndDefer();
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, placeholder = src.placeholder, holder = src.holder };
            g.activeSelfValue = src.activeSelfValue;
            map[src] = g;
            map[src.transform] = g.transform;
            Transform t = g.transform, s = src.transform;
            t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
            if (parent != null) t.SetParent(parent, false);
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
                Engine.ComponentAdded(n);
            }
            foreach (Transform child in s.children) CopyTree(child.gameObject, t, map, pairs);
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth = 0)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool standIn = IsStandIn(t);
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.DeclaringType == typeof(MonoBehaviour)) continue;
                    if (!standIn && !IsSerialized(f)) continue;
                    f.SetValue(to, Copy(f.GetValue(from), map, depth));
                }
            }
        }

        // Unity objects are remapped into the copy; arrays, lists and [Serializable] values are copied.
        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            // Structs come back unchanged, so an array, list or class object inside a serializable
            // struct stays shared with the original, and a null array, list or [Serializable]
            // field stays null; Unity's serializer copies struct contents deeply and gives such
            // null fields an empty or new value instead.
            if (v == null || v is string || v.GetType().IsValueType && !(v is IEnumerable)) return v;
            object m;
            if (v is Object) return map.TryGetValue(v, out m) ? m : v;
            if (v is Array a)
            {
                var c = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) c.SetValue(Copy(a.GetValue(i), map, depth), i);
                return c;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) l.Add(Copy(e, map, depth));
                return l;
            }
            // From depth seven on, a nested [Serializable] object is no longer copied but shared
            // with the original, whereas Unity's serializer keeps copying deeper, down to its own
            // depth limit.
            if (depth < 7 && IsSerializable(t) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object n = Activator.CreateInstance(t);
                CopyFields(v, n, map, depth + 1);
                return n;
            }
            return v;
        }
    }
}
