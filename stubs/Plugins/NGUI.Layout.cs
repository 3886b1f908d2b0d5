// Stand-in for NGUI: layout (UIGrid, UIScrollView, UIDragScrollView, UIDragObject, SpringPanel) and the NGUITools helper the code calls.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its active children out in cells, in child order (by name when sorted), row by row.</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted;
    /// <summary>Set to lay out again on the next frame.</summary>
    public bool repositionNow;

    void Start() { Reposition(); }
    void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        foreach (Transform t in transform) if (t.gameObject.activeSelf) children.Add(t);
        if (sorted) children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < children.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0, cell = maxPerLine > 0 ? i % maxPerLine : i;
            int x = arrangement == Arrangement.Horizontal ? cell : line, y = arrangement == Arrangement.Horizontal ? line : cell;
            float z = children[i].localPosition.z;
            children[i].localPosition = new Vector3(x * cellWidth, -y * cellHeight, z);
        }
    }
}

/// <summary>Moves its own object (and the clip of its UIPanel) over the content.</summary>
public class UIScrollView : MonoBehaviour
{
    public UIScrollBar verticalScrollBar;
    public Action onDragFinished;
    /// <summary>The game's own additions: a drag starts; the scrolling has come to rest.</summary>
    public Action onDragBegin, onScollfinished;
    Vector3 mStart;
    bool mStartKept;

    void Awake()
    {
        Keep();
        if (verticalScrollBar == null) verticalScrollBar = StandIn.Child<UIScrollBar>(this, "verticalScrollBar");
    }
    void Keep() { if (!mStartKept) { mStart = transform.localPosition; mStartKept = true; } }

    public void MoveRelative(Vector3 relative)
    {
        Keep();
        transform.localPosition += relative;
        UIPanel panel = this.Own<UIPanel>();
        if (panel != null) { Vector4 c = panel.clipRange; c.x -= relative.x; c.y -= relative.y; panel.clipRange = c; }
    }

    /// <summary>Back to where the content starts (the top), the scroll bar too.</summary>
    public void ResetPosition()
    {
        Keep();
        MoveRelative(mStart - transform.localPosition);
        if (verticalScrollBar != null) verticalScrollBar.value = 0f;
    }
}

public class UIDragScrollView : MonoBehaviour
{
    [NonSerialized] public UIScrollView scrollView;
}

public class UIDragObject : MonoBehaviour
{
    public Transform target;
    void Awake() { if (target == null) { UIWidget w = StandIn.Child<UIWidget>(this, "target"); if (w != null) target = w.transform; } }
}

/// <summary>The spring that eases a dragged panel into place; headless a drag ends at rest, so it has nothing to move.</summary>
public class SpringPanel : MonoBehaviour { }

public static class NGUITools
{
    /// <summary>The nearest T on the object or above it; a placeholder lacking one stands for a prefab that had it.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        T found = go.GetComponentInParent<T>();
        return found != null || !Placeholders.IsPlaceholder(go) ? found : go.GetComponent<T>();
    }
}

/// <summary>Lookups of the stand-ins themselves: unlike GetComponent, they add nothing to a placeholder.</summary>
internal static class StandIn
{
    internal static T Own<T>(this GameObject go) where T : class
    {
        T[] all = go.GetComponents<T>();
        return all.Length > 0 ? all[0] : null;
    }

    internal static T Own<T>(this Component c) where T : class { return c.gameObject.Own<T>(); }

    /// <summary>For a reference the prefab would have set: on a placeholder, a child named after it holding a T.</summary>
    internal static T Child<T>(Component owner, string name) where T : Component
    {
        if (!Placeholders.IsPlaceholder(owner.gameObject)) return null;
        GameObject child = new GameObject(name);
        Placeholders.Mark(child);
        child.transform.SetParent(owner.transform, false);
        return child.AddComponent<T>();
    }
}
