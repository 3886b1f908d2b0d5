// Stand-in for the Unity engine: Transform (the object tree and local/world placement).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT || p == this) return;
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (was != gameObject.activeInHierarchy) Engine.ActivationChanged(gameObject);
        }
        internal void Unlink() { parentT?.children.Remove(this); parentT = null; }

        public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount { get { return children.Count; } }
        // On a placeholder a missing child is made, as Find makes a missing path.
        public Transform GetChild(int index)
        {
            while (index >= children.Count && gameObject.placeholder && !gameObject.destroyed) Placeholders.MakeChild(this, "child" + children.Count);
            // An index past the end throws ArgumentOutOfRangeException here, where Unity throws a
            // UnityException.
            return children[index];
        }
        /// <summary>
        /// Iterates a copy of the child list, so every child present at the start is visited even
        /// if children are reparented inside the loop; Unity's enumerator reads the live children
        /// by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform c in children.ToList()) foreach (Transform d in c.SelfAndDescendants()) yield return d;
        }

        // Find by name or path "a/b"; inactive children count. On a placeholder a missing path is made.
        public Transform Find(string name)
        {
            Transform found = FindExisting(name);
            if (found != null || !gameObject.placeholder || gameObject.destroyed) return found;
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = t.Named(part);
                if (next == null) next = Placeholders.MakeChild(t, part);
                t = next;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }
        // A child by name, looking through placeholder groups (holders) as if they were not there.
        Transform Named(string name)
        {
            foreach (Transform c in children)
            {
                Transform found = c.gameObject.holder ? c.Named(name) : c.name == name ? c : null;
                if (found != null) return found;
            }
            return null;
        }
        internal Transform FindExisting(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.Named(part);
                if (t == null) return null;
            }
            return t;
        }

        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        // As Unity: the rotation that turns the world up onto the given direction (yaw is not kept).
        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set
            {
                Vector3 axis = Vector3.Cross(Vector3.up, value);
                float angle = Vector3.Angle(Vector3.up, value);
                rotation = Quaternion.AngleAxis(angle, axis.sqrMagnitude < 1e-12f ? Vector3.right : axis);
            }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return parentT == null ? local : parentT.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = Quaternion.Inverse(localRotation) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - localPosition);
            return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.Self ? rotation * translation : translation);
        }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
        public void Rotate(Vector3 eulerAngles, Space relativeTo) { Turn(Quaternion.Euler(eulerAngles), relativeTo); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo) { Turn(Quaternion.AngleAxis(angle, axis), relativeTo); }
        void Turn(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        // Unity 4's RotateAroundLocal takes radians.
        public void RotateAroundLocal(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis); }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
        }
    }
}
