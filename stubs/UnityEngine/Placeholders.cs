// Stand-in for the Unity engine: placeholders for the scene and prefab content that is not here (host API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Placeholders
    {
        /// How many elements a null or empty serialized array (or list) of objects gets: enough for
        /// the fixed rows of cells the code indexes up to a constant (six cards a garage page).
        public static int ArrayLength = 6;
        /// The prefabs' rows that hold more: the head chooser's page of twelve (HeadIcon's STEP), the
        /// ten-draw reveal of the treasure, the mall's three pages of six (shop_moveCommon's BIGSTEP).
        static readonly Dictionary<string, int> Rows = new Dictionary<string, int> { { "HeadIcon.heads", 12 }, { "KartTreasureOpen.items", 10 }, { "KartShopCommon.ornamentItems", 18 } };
        /// The rows that are prefabs of their own, deeper than Depth reaches (the partner list's cells,
        /// under the map's checkpoint panel): their fields are filled as a window's are.
        static readonly HashSet<string> Cells = new HashSet<string> { "ChoosePartner.cells" };
        const int Depth = 4;
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// Gives every null serialized GameObject/Component field of the behaviours under root a child
        /// named after the field, holding that component; nulls of other serialized types get Unity's
        /// empty values ("" , empty arrays and lists, new [Serializable] objects).
        public static void Fill(GameObject root)
        {
            foreach (Transform t in root.transform.SelfAndDescendants().ToList())
                foreach (Component c in t.gameObject.components.ToList()) Fill(c, Depth);
        }
        /// Marks an object as a placeholder: GetComponent adds what it lacks, Find makes missing children.
        public static void Mark(GameObject go) { go.placeholder = true; }
        public static bool IsPlaceholder(GameObject go) { return go.placeholder; }
        public static bool IsHolder(GameObject go) { return go.holder; }

        static void Fill(Component c, int depth)
        {
            if (c is Transform) return;
            for (Type t = c.GetType(); t != null && !Cloner.IsStandIn(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!Cloner.IsSerialized(f) || f.IsDefined(typeof(HideInInspector), true)) continue;
                    object v = f.GetValue(c);
                    Type ft = f.FieldType, et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType ? ft.GetGenericArguments()[0] : null;
                    if (typeof(Object).IsAssignableFrom(ft))
                    {
                        if ((Object)v == null) f.SetValue(c, Make(c, f.Name, ft, depth));
                    }
                    else if (et != null && (v == null || ((IList)v).Count == 0 || typeof(Object).IsAssignableFrom(et)))
                    {
                        var list = (IList)v;
                        bool objects = typeof(Object).IsAssignableFrom(et);
                        int n = list == null || list.Count == 0 ? (objects ? (Rows.TryGetValue(t.Name + "." + f.Name, out int rows) ? rows : ArrayLength) : 0) : list.Count;
                        if (ft.IsArray && (list == null || list.Count != n)) list = Array.CreateInstance(et, n);
                        else if (list == null) { list = (IList)Activator.CreateInstance(ft); for (int i = 0; i < n; i++) list.Add(null); }
                        else if (list.Count == 0) for (int i = 0; i < n; i++) list.Add(null);
                        if (objects)
                            for (int i = 0; i < n; i++) if ((Object)list[i] == null) list[i] = Make(c, f.Name + i, et, Cells.Contains(t.Name + "." + f.Name) ? Depth : depth);
                        f.SetValue(c, list);
                    }
                    else if (v == null && ft == typeof(string)) f.SetValue(c, "");
                    else if (v == null && !ft.IsValueType && ft.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(ft));
                }
        }

        // In a scene a field's object sits in a group of its own (a badge, a row), so code hiding
        // "x.transform.parent" hides that group, not the owner: the child goes in a holder, which
        // Find and the Player's paths look through.
        static Transform MakeHeld(Transform owner, string name)
        {
            Transform holder = MakeChild(owner, name);
            holder.gameObject.holder = true;
            return MakeChild(holder, name);
        }

        static Object Make(Component owner, string name, Type t, int depth)
        {
            if (t == typeof(GameObject)) return MakeHeld(owner.transform, name).gameObject;
            Type ct = GameObject.ConcreteType(t);
            if (ct.IsAbstract || ct.IsInterface || t == typeof(Object)) return null;
            if (!typeof(Component).IsAssignableFrom(ct)) return (Object)Activator.CreateInstance(ct, true);
            // A field naming a game behaviour that an object above holds (a page's window) means that one.
            for (Transform up = owner.transform.parent; up != null && !Cloner.IsStandIn(ct); up = up.parent)
                foreach (Component c in up.gameObject.components) if (t.IsInstanceOfType(c)) return c;
            Transform child = MakeHeld(owner.transform, name);
            if (ct == typeof(Transform)) return child;
            Component added = child.gameObject.AddComponent(ct);
            if (depth > 0) Fill(added, depth - 1);
            return added;
        }

        internal static Transform MakeChild(Transform parent, string name)
        {
            var g = new GameObject(name, parent.gameObject.isAsset) { placeholder = true, layer = parent.gameObject.layer };
            g.transform.SetParent(parent, false);
            return g.transform;
        }

        // GetComponent on a placeholder: the component it lacks, with its own fields filled, then Awake.
        internal static Component Add(GameObject go, Type t)
        {
            Engine.BeginDefer();
            Component c = go.AddComponent(GameObject.ConcreteType(t));
            Fill(c, Depth - 1);
            Engine.EndDefer();
            return c;
        }
    }
}
